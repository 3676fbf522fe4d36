using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Fenvito.Globalization;

namespace WindowsControlLibrary
{
	/// <summary>
	/// ListView, deren Einträge vom Benutzer hinzugefügt, bearbeitet und gelöscht werden können.
	/// </summary>
	[System.ComponentModel.DesignerCategory("Form")]
	public class EditableListView : FenvitoListView, ICommandableControl
	{
		#region UI Components

		private System.ComponentModel.IContainer components;

		#endregion

		/// <summary>
		/// Fired from the ListView when user try to delete an Item
		/// </summary>
		public event ListViewEditEventHandler ItemLöschen
		{
			add
			{
				deleteItem += value;
			}
			remove
			{
				deleteItem -= value;
			}
		}

		/// <summary>
		/// Fired from the ListView when user want to add an new Item
		/// </summary>
		public event ListViewEditEventHandler ItemHinzufügen
		{
			add
			{
				newItem += value;
				// The new row appears only once somebody handles ItemHinzufügen and the control is
				// not protected.
				if(NeuItem.ListView == null && !Protected)
				{
					Items.Insert(0, NeuItem);
					UpdateCheckBoxVerdecker();
				}
			}
			remove
			{
				newItem -= value;
				RemoveNeuItem();
			}
		}

		private bool allowNew = true;
		/// <summary>
		/// Sets or returns wether user is allowed to add new items manually.
		/// In default true.
		/// </summary>
		[System.ComponentModel.DefaultValue(true)]
		public bool AllowNew
		{
			get
			{
				return allowNew;
			}
			set
			{
				allowNew = value;
				if(allowNew)
				{
					if(NeuItem.ListView == null && !Protected)
					{
						Items.Insert(0,NeuItem);
						UpdateCheckBoxVerdecker();
					}
				}
				else RemoveNeuItem();
			}
		}

		private Panel checkBoxVerdecker;
		private void UpdateCheckBoxVerdecker()
		{
			// The cover is shown only while the new row is in the list and check boxes are on.
			// Otherwise it is hidden.
			if(NeuItem.ListView != null && CheckBoxes)
			{
				if(checkBoxVerdecker == null)
				{
					checkBoxVerdecker = new Panel();
					// The panel covers the check box of the new row at index 0, one row height
					// plus two pixels down. For example, with ItemHeight 16 it sits at (0,18) and
					// is 16x16.
					checkBoxVerdecker.Location = new Point(0, ItemHeight + 2);
					checkBoxVerdecker.Size = new Size(ItemHeight, ItemHeight);
					checkBoxVerdecker.BackColor = BackColor;
					Controls.Add(checkBoxVerdecker);
				}
				checkBoxVerdecker.Show();
			}
			else if(checkBoxVerdecker != null) checkBoxVerdecker.Hide();
		}
		
		/// <summary>
		/// Gets or Sets if the User could se an checkbox at every item.
		/// </summary>
		public new bool CheckBoxes
		{
			set
			{
				base.CheckBoxes = value;
				UpdateCheckBoxVerdecker();
			}
			get
			{
				return base.CheckBoxes;
			}
		}

		/// <summary>
		/// Gets or sets the state of this control.
		/// A protected listview does not fire events and its member are
		/// writeprotected.
		/// </summary>
		public override bool Protected
		{
			set
			{
				base.Protected = value;
				// The same checks as the "new" command decide here: not protected, AllowNew, and a
				// handler for ItemHinzufügen.
				if(CanExecuteCommand(ControlCommand.Neu))
				{
					if(NeuItem.ListView == null)
					{
						Items.Insert(0, NeuItem);
						UpdateCheckBoxVerdecker();
					}
				}
				else RemoveNeuItem();
			}
			get
			{
				return base.Protected;
			}
		}

		/// <summary>
		/// Returns the "new" menu item in the context menu of this control.
		/// </summary>
		public MenuItem MiNeu
		{
			get
			{
				return menuNeu;
			}
		}
		/// <summary>
		/// Returns the "delete" menu item in the context menu of this control.
		/// </summary>
		public MenuItem MiLöschen
		{
			get
			{
				return menuLöschen;
			}
		}
		/// <summary>
		/// Returns the "Edit" menu item in the context menu of this control.
		/// </summary>
		public MenuItem MiBearbeiten
		{
			get
			{
				return menuBearbeiten;
			}
		}


		private MenuItem menuNeu;
		private MenuItem menuLöschen;
		private MenuItem menuBearbeiten;

		/// <summary>
		/// To add a new item like on this ListView by user manually its possible to use the NeuItem property.
		/// This property returns an empty listview item. Every time this item is activated one
		/// ItemHinzufügen event is fired.
		/// </summary>
		public readonly ListViewItem NeuItem;
		/// <summary>
		/// Adds a new entry.
		/// </summary>
		public void Neu()
		{
			OnNeu(this,new EventArgs());
		}
		/// <summary>
		/// Edits the selected entry.
		/// </summary>
		public void Bearbeiten()
		{
			OnBearbeiten(this,new EventArgs());
		}
		/// <summary>
		/// Deltes the selected entry.
		/// </summary>
		public void Löschen()
		{
			OnLöschen(this,new EventArgs());
		}	
		
		
		private void OnNeu(object sender, System.EventArgs e)
		{
			if(CanExecuteCommand(ControlCommand.Neu))
			{
				ListViewEditEventArgs e2 = new ListViewEditEventArgs();
				newItem(this,e2);
				// Set after the handler returns, whatever it did. Nothing here resets it, so it
				// stays true once any command has run.
				changedByUser = true;
			}
		}

		private void OnLöschen(object sender, System.EventArgs e)
		{
			if(CanExecuteCommand(ControlCommand.Löschen))
			{
				// Copy the selection first, because ItemLöschen handlers may remove items from the
				// list while this loop is still running.
				ArrayList list = new ArrayList(SelectedItems);
			
				foreach(ListViewItem lvi in list) 
				{
					// The new row is never reported for deletion, even when it is selected.
					if(lvi != NeuItem) 
					{
						ListViewEditEventArgs e2 = new ListViewEditEventArgs(lvi);
						deleteItem(this,e2);
						changedByUser = true;
						// A handler sets Fertig to stop the loop, so the remaining selected items
						// are not reported.
						if(e2.Fertig) break;
					}
				}
			}
		}

		
		private void OnBearbeiten(object sender, System.EventArgs e)
		{
			// When editing is not possible for the selection, the request turns into a "new"
			// request.
			if(editItem != null && SelectedItems.Count != 0)
			{
				if(CanExecuteCommand(ControlCommand.Bearbeiten))
				{
					ListViewEditEventArgs e2 = new ListViewEditEventArgs(SelectedItems[0]);
					editItem(this,e2);
					changedByUser = true;
				}
				else Neu();
			}
		}


		void contextMenu_Popup(object sender, System.EventArgs e)
		{
			// Recomputed on every popup, so the menu follows the current selection and protection
			// state.
			menuNeu.Visible = CanExecuteCommand(ControlCommand.Neu);
			menuLöschen.Visible = CanExecuteCommand(ControlCommand.Löschen);
			menuBearbeiten.Visible = CanExecuteCommand(ControlCommand.Bearbeiten);
		}


		protected virtual void OnStateChanged()
		{
			if (StateChanged != null)
				StateChanged(this, EventArgs.Empty);
		}

		
		private ListViewEditEventHandler deleteItem;
		private ListViewEditEventHandler newItem;
		private bool changedByUser;
		private ListViewEditEventHandler editItem;

		/// <summary>
		/// Constructor for the EditableListView
		/// </summary>
		public EditableListView()
		{
			// Pflichtaufruf für Windows.Forms-Klassendesigner
			InitializeComponent();

			menuNeu = new MenuItem(Sprachtools.Translate("Neu\tF7"),new EventHandler(OnNeu));
			menuLöschen = new MenuItem(Sprachtools.Translate("Löschen\tEntf."),new EventHandler(OnLöschen));
			menuBearbeiten = new MenuItem(Sprachtools.Translate("Bearbeiten\tF4"),new EventHandler(OnBearbeiten));

			contextMenu.MenuItems.Add(menuNeu);
			contextMenu.MenuItems.Add(menuBearbeiten);
			contextMenu.MenuItems.Add(menuLöschen);

			// An already assigned context menu keeps its items and gets these merged in.
			if(ContextMenu == null) ContextMenu = contextMenu;
			else if(!ContextMenu.Equals(contextMenu))
			{
				ContextMenu.MergeMenu(contextMenu);
			}
			this.ContextMenu.Popup +=new EventHandler(contextMenu_Popup);

			NeuItem = new ListViewItem(Sprachtools.Translate("Neu"));
			NeuItem.ForeColor = Color.Blue;

			itemActivateAktion = ItemActivateAktion.Beabeiten;

			changedByUser = false;
		}

		private bool neuItemLoaded = false;
		protected override void OnVisibleChanged(EventArgs e)
		{
			if(!neuItemLoaded && Visible)
			{
				// Pad the new row with empty subitems so every column has a cell. This runs once,
				// on the first time the control becomes visible.
				while(NeuItem.SubItems.Count < Columns.Count)
				{
					NeuItem.SubItems.Add("");
				}

				neuItemLoaded = true;
			}
			
			base.OnVisibleChanged (e);
		}

		private void RemoveNeuItem()
		{
			if(NeuItem.Index != -1)
			{
				// Removal runs with check boxes switched on. The caller's setting is restored
				// afterwards and the cover panel is synced again.
				bool checkBoxes = CheckBoxes;
				CheckBoxes = true;
				NeuItem.Remove();
				CheckBoxes = checkBoxes;
				UpdateCheckBoxVerdecker();
			}
		}

		/// <summary>
		/// Fired from the ListView when user want to edit an Item
		/// </summary>
		public event ListViewEditEventHandler ItemBearbeiten
		{
			add
			{
				editItem += value;
			}
			remove
			{
				editItem -= value;
			}
		}

		/// <summary>
		/// Is called when the order of the visible columns changes.
		/// Wir reordern das NeuItem entsprechend
		/// </summary>
		protected override void OnColumnOrderChanged()
		{
			while(NeuItem.SubItems.Count < Columns.Count)
			{
				NeuItem.SubItems.Add("");
			}

			// Moves the first non-empty subitem text of the new row into the first visible column
			// in display order, then stops. For example, with order [2,0,1] and column 2 visible,
			// the label moves into subitem 2.
			int[] spalten = GetColumnOrder();
			if(NeuItem != null)
			{
				foreach(ListViewItem.ListViewSubItem sl in NeuItem.SubItems)
				{
					if(sl.Text != "")
					{
						for(int i = 0; i < Columns.Count; i++)
						{
							if((bool)GetColumnVisibilities()[spalten[i]])
							{
								if(NeuItem.SubItems[spalten[i]] != sl)
								{
									NeuItem.SubItems[spalten[i]].Text = sl.Text;
									sl.Text = "";
								}
								return;
							}
						}
					}
				}
			}
		}

		#region ItemActivateAktion
		private ItemActivateAktion itemActivateAktion;
		/// <summary>
		/// Gibt an welche Aktion ausgeführt werden soll,
		/// wenn auf einen Eintrag in diesem Taskpad
		/// geklickt wird.
		/// </summary>
		public ItemActivateAktion ItemActivateAktion
		{
			get
			{
				return itemActivateAktion;
			}
			set
			{
				itemActivateAktion = value;
			}
		}
		#endregion


		/// <summary>
		/// Gibt die benutzten Resourcen frei.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Removes all items from the collection; the new item is added again
		/// if adding is allowed.
		/// </summary>
		public override void Empty()
		{
			Items.Clear();
			if(CanExecuteCommand(ControlCommand.Neu))
				Items.Add(NeuItem);
		}

		public override void SortBy(int column, bool ascend)
		{
			// Take the new row out before sorting and put it back at index 0 afterwards, so it
			// stays on top whatever the sort order.
			if(CanExecuteCommand(ControlCommand.Neu) && NeuItem != null)
				Items.Remove(NeuItem);
			base.SortBy (column, ascend);
			if(CanExecuteCommand(ControlCommand.Neu) && NeuItem != null)
				Items.Insert(0,NeuItem);
		}

		protected override void OnItemActivate(EventArgs e)
		{
			if(!Protected && SelectedItems.Count != 0)
			{
				// Activating an item whose Tag is null counts as activating the new row and fires
				// ItemHinzufügen.
				if(SelectedItems[0] == NeuItem || SelectedItems[0].Tag == null)
				{
					Neu();
				}
				else
				{
					if(itemActivateAktion == ItemActivateAktion.Beabeiten) Bearbeiten();
				}
			}

			base.OnItemActivate (e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// The base class sees the key first. Keys it has already handled are not turned into
			// commands here.
			base.OnKeyDown (e);
			if(e.Handled) return;

			if(!Protected)
			{
				// KeyData must be exactly Delete, so Delete with a modifier does nothing here.
				if(e.KeyData == Keys.Delete && CanExecuteCommand(ControlCommand.Löschen))
				{
					Löschen();
					e.Handled = true;
					return;
				}
				if(e.KeyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.EinfügeModus) ||
					e.KeyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Neu))
				{
					Neu();
					e.Handled = true;
					return;
				}
				if(e.KeyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Bearbeiten) )
				{
					Bearbeiten();
					e.Handled = true;
					return;
				}
			}
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged (e);
			OnStateChanged();
		}

		
		#region ICommandableControl Member

		public bool CanExecuteCommand(ControlCommand cmd)
		{
			if(Protected) return false;

			switch(cmd)
			{
				case ControlCommand.Neu:
					return (AllowNew && (newItem != null));
				case ControlCommand.Bearbeiten:
					// Editing needs exactly one selected item, which must not be the new row and
					// must carry a Tag.
					return (editItem != null && SelectedItems.Count == 1 && SelectedItems[0] != NeuItem && SelectedItems[0].Tag != null);
				case ControlCommand.Löschen:
					// Deleting is refused whenever the new row is part of the selection. Only the
					// first selected item's Tag is checked.
					return (deleteItem != null && SelectedItems.Count != 0 && !new ArrayList(SelectedItems).Contains(NeuItem) && SelectedItems[0].Tag != null);
				default:
					return false;
			}
		}

		public void ExecuteCommand(ControlCommand cmd)
		{
			switch(cmd)
			{
				case ControlCommand.Neu:
					Neu();
					break;
				case ControlCommand.Bearbeiten:
					Bearbeiten();
					break;
				case ControlCommand.Löschen:
					Löschen();
					break;
			}
		}

		public event EventHandler StateChanged;
		
		public bool IsChangedByUser()
		{
			return changedByUser;
		}
		#endregion
	}
}

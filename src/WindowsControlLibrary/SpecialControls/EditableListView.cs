using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.BaseControls.ListViewControl;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;

namespace WindowsControlLibrary.SpecialControls
{
	#region ListViewEditEvendHandler
	/// <summary>
	/// Halte alle für ein Editieren nötigen Eigenschaften
	/// </summary>
	public class ListViewEditEventArgs : EventArgs
	{	
		/// <summary>
		/// Item, auf das sich das Event bezieht
		/// </summary>
		public ListViewItem Item;		
		/// <summary>
		/// Mit "true" kann der Handler das aufrufende Event abbrechen.
		/// Bsp.: wenn das Einfügen des Items durch ein höheres Event verboten ist, 
		/// dann muss dieses Flag auf "true" gesetzt werden.
		/// </summary>
		public bool Fertig;		
		/// <summary>
		/// Tag, das im aufrufenden Event gesetzt wurde (Bsp.: Benutzer)
		/// </summary>
		public Object Tag;

		/// <summary>
		/// Bereitet den Erhalt von Eventargumenten vor.
		/// <seealso cref="WindowsControlLibrary.SpecialControls.ListViewEditEventArgs"/>
		/// </summary>
		public ListViewEditEventArgs() : this(null, null)
		{}
		/// <summary>
		/// Bereitet den Erhalt von Eventargumenten vor.
		/// <seealso cref="WindowsControlLibrary.SpecialControls.ListViewEditEventArgs"/>
		/// </summary>
		/// <param name="Item"></param>
		public ListViewEditEventArgs(ListViewItem Item) : this(Item, null)
		{}
		/// <summary>
		/// Bereitet den Erhalt von Eventargumenten vor.
		/// <seealso cref="WindowsControlLibrary.SpecialControls.ListViewEditEventArgs"/>
		/// </summary>
		/// <param name="Item"></param>
		/// <param name="Tag"></param>
		public ListViewEditEventArgs(ListViewItem Item, Object Tag)
		{
			this.Item = Item;
			this.Tag = Tag;

			this.Fertig = false;
		}
	}
	#endregion

	/// <summary>
	/// Summary description for EditableListViews.
	/// </summary>
	[DesignerCategory("Form")]
	public class EditableListView : FenvitoListView, ICommandableControl
	{
		#region Datenfelder

		/// <summary>
		/// Erlaubt es festzulegen, wie im Dialogmodus mit einem Klick auf ein Item umgegangen wird.
		/// </summary>
		public ItemActivateAktion ItemActivateAktion { get; set; }

		private ListViewEditEventHandler newItem;
		/// <summary>
		/// Ereignis für Löschen von Einträgen. Kann die Löschung verhindern, indem sie <c>e.fertig = true;</c> setzt.
		/// </summary>
		public event ListViewEditEventHandler ItemLöschen;
		/// <summary>
		/// Ereignis für Bearbeiten von Einträgen. Kann die Bearbeitung verhinden, indem sie <c>e.fertig = true;</c> setzt.
		/// </summary>
		public event ListViewEditEventHandler ItemBearbeiten;
		/// <summary>
		/// Ereignis für das Übernehmen einer Einstellung für alle.
		/// </summary>
		public event ListViewEditEventHandler ItemFürAlleÜbernehmen;

		/// <summary>
		/// Ereignis für das Ändern des Status (Auswahl von Elementen) der Elemente.
		/// </summary>
		public event EventHandler StateChanged;
		
		/// <summary>
		/// Verdeckt die CheckBox des "Neu"-Items.
		/// </summary>
		private System.Windows.Forms.Panel checkBoxVerdecker;
		/// <summary>
		/// Gibt an ob ein Neu-Item einbezogen werden soll.
		/// </summary>
		private bool allowNew= true;

		private MenuItem menuBearbeiten, menuDuplizieren, menuLöschen, menuFürAlleÜbernehmen, menuNeu, miSeparator;
		/// <summary>
		/// True, gibt an dass über eine Aktion des Benutzers etwas geändert wurde.
		/// </summary>
		private bool changedByUser = false;
		/// <summary>
		/// Gibt an ob der Menüeintrag duplizieren sichtbar sein soll.
		/// </summary>
		private bool menuDuplizierenVisible;
		/// <summary>
		/// Gibt an ob eine Löschabrage angezeigt werden soll.
		/// </summary>
		public bool Löschabfrage = true;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion

		#region Konstruktor
		/// <summary>
		/// Constructor. Initialisiert alles.
		/// </summary>
		public EditableListView()
		{
			// Erforderlich zur Unterstützung des Windows Forms-Designer
			this.InitializeComponent();

			// Without a logged-in user the context menu entries are never created, so every later
			// access to the menu fields assumes this check passed.
			if (User.Current == null) return;
			this.menuNeu = new MenuItem(Sprachtools.Translate("Neu\tF7"), new EventHandler(this.OnNeu));
			this.menuLöschen = new MenuItem(Sprachtools.Translate("Löschen\tEntf"), new EventHandler(this.OnLöschen));
			this.menuBearbeiten = new MenuItem(Sprachtools.Translate("Bearbeiten\tF4"), new EventHandler(this.OnBearbeiten));
			this.menuDuplizieren = new MenuItem(Sprachtools.Translate("Kopieren\tUmschalttaste+F5"), new EventHandler(this.OnDuplizieren));
			this.miSeparator = new MenuItem("-");
			this.menuFürAlleÜbernehmen = new MenuItem(Sprachtools.Translate("Für alle übernehmen\tUmschalttaste+F6"), new EventHandler(this.OnFürAlleÜbernehmen));

			// Fixed indices keep Neu, Bearbeiten, Löschen, Kopieren, separator and Für alle
			// übernehmen at the top in this order, ahead of any entries the base menu already
			// holds.
			this.contextMenu.MenuItems.Add(0, this.menuNeu);
			this.contextMenu.MenuItems.Add(1, this.menuBearbeiten);
			this.contextMenu.MenuItems.Add(2, this.menuLöschen);
			this.contextMenu.MenuItems.Add(3, this.menuDuplizieren);
			this.contextMenu.MenuItems.Add(4, this.miSeparator);
			this.contextMenu.MenuItems.Add(5, this.menuFürAlleÜbernehmen);			

			// If the base class already attached a different menu, the edit entries are merged
			// into it rather than replacing it.
			if (this.ContextMenu == null) this.ContextMenu = this.contextMenu;
			else if (!this.ContextMenu.Equals(this.contextMenu))	// falls schon oben verknüpft
				this.ContextMenu.MergeMenu(this.contextMenu);

			// werden hinzugefügt wenn dieses Menu angezeigt wird
			this.ContextMenu.Popup += new System.EventHandler(this.MainContextMenu_Popup);
			this.ItemActivateAktion = ItemActivateAktion.Beabeiten;
			this.changedByUser = false;
		}
		#endregion Konstruktor

		#region Eigenschaften

		/// <summary>
		/// Gibt den "Bearbeiten"-Menüeintrag zurück.
		/// </summary>
		public MenuItem MiBearbeiten => menuBearbeiten;
		/// <summary>
		/// Gibt den "Löschen"-Menüeintrag zurück.
		/// </summary>
		public MenuItem MiLöschen => menuLöschen;
		/// <summary>
		/// Gibt den "Neu"-Menüeintrag zurück.
		/// </summary>
		public MenuItem MiNeu => menuNeu;

		/// <summary>
		/// Gibt den "Für alle Übernehmen"-Menüeintrag zurück.
		/// </summary>
		public MenuItem MiFürAlleÜbernehmen => menuFürAlleÜbernehmen;
		/// <summary>
		/// Legt fest, ob das "Neu"-Item angezeigt werden soll.
		/// </summary>
		[DefaultValue(true)]
		public bool AllowNew
		{
			get => allowNew;
			set
			{
				allowNew = value;
				if (allowNew)
				{
					// The "Neu" row is inserted only when it is not already in a list and the
					// control is writable, so repeated sets never add it twice.
					if (NeuItem.ListView == null && !Protected)
					{
						this.Items.Insert(0, NeuItem);
						this.UpdateCheckBoxVerdecker();
					}
				}
				else
					RemoveNeuItem();
			}
		}
		/// <summary>
		/// Legt fest, ob die CheckPoints angezeigt werden sollen oder nicht.
		/// </summary>
		public new bool CheckBoxes
		{
			get => base.CheckBoxes;
			set
			{
				base.CheckBoxes = value;
				this.UpdateCheckBoxVerdecker();
			}
		}
		/// <summary>
		/// Steuert den ausschlißlich lesenden Zugriff auf das Control
		/// </summary>
		public override bool Protected
		{
			get { return base.Protected; }
			set
			{
				base.Protected = value;
				if (User.Current == null) return;
                // Neu is possible only with AllowNew, a registered ItemHinzufügen handler and no
                // protection, so the row follows all three conditions at once.
                if (this.CanExecuteCommand(ControlCommand.Neu))
                {
                    if(NeuItem.ListView == null ){
                        this.Items.Insert(0, NeuItem);
                        this.UpdateCheckBoxVerdecker();
                    }
                }
                else
                    this.RemoveNeuItem();
            }
		}
		#endregion

		#region Methoden
		/// <summary>
		/// Schaltet den Eintrag Duplizieren je nach Bedarf sichtbar bzw. unsichtbar.
		/// </summary>
		/// <param name="Visible"></param>
		public void AddDuplizieren(bool Visible)
		{
			this.menuDuplizierenVisible = Visible;
		}
		/// <summary>
		/// Löst das Bearbeiten-Ereignis von außen aus.
		/// </summary>
		public void Bearbeiten()
		{
			this.OnBearbeiten(this, new EventArgs());
		}
		/// <summary>
		/// Prüft ob der mitgesendeten Befehl ausgeführt werden kann.
		/// </summary>
		/// <param name="Cmd"></param>
		/// <returns></returns>
		public bool CanExecuteCommand(ControlCommand Cmd)
		{
			// Protection overrides every command, including Neu, so a protected control offers no
			// menu entries and ignores the shortcuts.
			if (this.Protected) return false;

			switch (Cmd)
			{
				case ControlCommand.Neu:
					return this.AllowNew && this.newItem != null;
				case ControlCommand.Bearbeiten:
					// Edit, copy and apply-to-all need exactly one real entry; the "Neu" row and
					// rows without a Tag are excluded.
					return ItemBearbeiten != null && this.SelectedItems.Count == 1
						&& SelectedItems[0] != NeuItem
						&& SelectedItems[0].Tag != null;
				case ControlCommand.Löschen:
					// The selection is copied into an ArrayList so Contains can check for the
					// "Neu" row; only the first selected item's Tag is tested.
					return this.ItemLöschen != null
						&& this.SelectedItems.Count > 0
						&& !new ArrayList(this.SelectedItems).Contains(NeuItem)
						&& SelectedItems[0].Tag != null;
				case ControlCommand.ItemFürAlleÜbernehmen:
					return ItemFürAlleÜbernehmen != null && this.SelectedItems.Count == 1
						&& this.SelectedItems[0] != NeuItem
						&& SelectedItems[0].Tag != null;
				case ControlCommand.Duplizieren:
					return this.ItemBearbeiten != null
						&& this.menuDuplizierenVisible
						&& this.SelectedItems.Count == 1
						&& SelectedItems[0] != NeuItem
						&& SelectedItems[0].Tag != null;
				default:
					return false;
			}
		}
		/// <summary>
		/// Löscht alle Items aus dem Control.
		/// </summary>
		public override void Empty()
		{
			this.Items.Clear();
			// After clearing, the "Neu" row is re-added only if adding is currently allowed, and
			// it is appended, which puts it first in the empty list.
			if (this.CanExecuteCommand(ControlCommand.Neu))
				this.Items.Add(NeuItem);
		}
		/// <summary>
		/// EMpfängt eine Anweisung von einem benachbarten Control.
		/// </summary>
		/// <param name="Cmd"></param>
		public void ExecuteCommand(ControlCommand Cmd)
		{
			switch (Cmd)
			{
				case ControlCommand.Neu:
					this.Neu();
					break;
				case ControlCommand.Bearbeiten:
					this.Bearbeiten();
					break;
				case ControlCommand.Löschen:
					this.Löschen();
					break;
				case ControlCommand.Duplizieren:
					this.OnDuplizieren(this, EventArgs.Empty);
					break;
			}
		}
		/// <summary>
		/// Zeigt ob der Benutzer über eine Aktion etwas geändert hat.
		/// </summary>
		/// <returns></returns>
		public bool IsChangedByUser() => changedByUser;
		/// <summary>
		/// Löst das Löschen-Ereignis von außen aus.
		/// </summary>
		public void Löschen()
		{
			this.OnLöschen(this, new EventArgs());
		}
		/// <summary>
		/// Löst das Neu-Ereignis von außen aus.
		/// </summary>
		public void Neu()
		{
			this.OnNeu(this, new EventArgs());
		}
		/// <summary>
		/// Stellt die Neu-Position des NeuItems wieder her. Bsp.: nach einer Ansichtsänderung.
		/// </summary>
		protected override void OnColumnOrderChanged()
		{
			while(NeuItem.SubItems.Count < Columns.Count) NeuItem.SubItems.Add("");
			// This moves the first non-empty text of the "Neu" row into the first visible column
			// in display order. For example, with order {2,0,1} and all columns visible, text in
			// column 0 moves to column 2 and column 0 is cleared. The method returns after the
			// first move.
			int[] columnOrder = GetColumnOrder();
			if (NeuItem != null)
				foreach (ListViewItem.ListViewSubItem subitem in NeuItem.SubItems)
					if (subitem.Text != "")
						for (int j=0; j<Columns.Count; j++)
							if (this.GetColumnVisibilities()[columnOrder[j]])
							{
								if (NeuItem.SubItems[columnOrder[j]] != subitem)
								{
									NeuItem.SubItems[columnOrder[j]].Text = subitem.Text; // nach hinten schaufeln
									subitem.Text = "";
								}
								return;
							}
		}

		/// <summary>
		///   Löst das State-Changed-Ereignis aus.
		/// </summary>
		protected virtual void OnStateChanged()
		{
			StateChanged?.Invoke(this, EventArgs.Empty);
		}
		/// <summary>
		///   Löscht The Neu item.
		/// </summary>
		private void RemoveNeuItem()
		{
			// Index is -1 when the row is not in the list, so removing twice does nothing.
			if (NeuItem.Index != - 1)
			{
				bool changed = this.CheckBoxes;
				// Checkboxes are switched on for the removal and then restored before the cover
				// panel is updated.
				CheckBoxes = true;	// brauchen wir wegen dem Verdecker
				NeuItem.Remove();
				this.CheckBoxes = changed;
				this.UpdateCheckBoxVerdecker();
			}
		}
		/// <summary>
		///   Sortiert nach Spalten.
		/// </summary>
		/// <param name = "Column">   Spalte, nach der sortiert werden soll </param>
		/// <param name = "Direction">Sortierrichtung(-1 ist absteigend sonst aufsteigend)</param>
		public override void SortBy(int Column, sbyte Direction)
		{
			// The "Neu" row is taken out before sorting and put back at index 0 afterwards, so it
			// always stays at the top and is never compared with real entries.
			if (this.CanExecuteCommand(ControlCommand.Neu) && NeuItem != null)
				Items.Remove(NeuItem);

			base.SortBy(Column, Direction);

			if (this.CanExecuteCommand(ControlCommand.Neu) && NeuItem != null)
				Items.Insert(0, NeuItem);
		}
		/// <summary>
		/// Blendet den "checkBoxVerdecker" ein bzw. aus. Er verdeckt die CheckBox des "Neu"-Items im oberen linken Eck.
		/// </summary>
		protected void UpdateCheckBoxVerdecker()
		{
			// The panel is shown only while the "Neu" row is in the list and checkboxes are
			// visible, and it is created lazily only once.
			if (NeuItem.ListView == null || !this.CheckBoxes)
			{
				if (checkBoxVerdecker != null)
					checkBoxVerdecker.Hide();
			}
			else
			{
				if (checkBoxVerdecker == null)
				{
					checkBoxVerdecker = new Panel();
					// It sits one item height plus 2 pixels down, over the first row's checkbox
					// below the header, and is square with the item height. For ItemHeight 17 it
					// is placed at (0,19) with size 17x17.
					checkBoxVerdecker.Location = new Point(0, this.ItemHeight+2);
					checkBoxVerdecker.Size = new Size(ItemHeight, ItemHeight);
					checkBoxVerdecker.BackColor = this.BackColor;
					this.Controls.Add(checkBoxVerdecker);
				}
				checkBoxVerdecker.Show();
			}
		}
		#endregion

		#region Eventbehandlung
		/// <summary>
		/// Legt den Ereignisbehandler fest, der zum Hinzufügen von Einträgen aufgerufen wird.
		/// </summary>
		public event ListViewEditEventHandler ItemHinzufügen
			{
				add
				{
					this.newItem += value;
					// Registering the first add handler makes the "Neu" row appear unless the
					// control is protected.
					if (NeuItem.ListView == null && !this.Protected){
						this.Items.Insert(0, NeuItem);
						this.UpdateCheckBoxVerdecker();}
				}
				remove
				{
					this.newItem -= value;
					// Removing any one handler removes the "Neu" row even if other handlers
					// remain.
					RemoveNeuItem();
				}
			}

		/// <summary>
		/// Behandelt das Ereignis des Bearbeitungs des Items. Löst das entsprechende Ereignis aus.
		/// </summary>
		private void OnBearbeiten(object sender, EventArgs e)
		{
			if(this.ItemBearbeiten != null && SelectedItems.Count > 0){
				// If the selection cannot be edited, for example the "Neu" row, this falls back to
				// Neu, which itself runs only if adding is allowed.
				if (CanExecuteCommand(ControlCommand.Bearbeiten)){
					ListViewEditEventArgs args = new ListViewEditEventArgs(this.SelectedItems[0]);
					this.ItemBearbeiten(this, args);
					this.changedByUser = true;
				} else {
					this.Neu();}
			}
		}
		/// <summary>
		/// Löst das Ereignis des Übernehmens für alle aus.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnFürAlleÜbernehmen(object sender, EventArgs e)
		{
			if (this.ItemFürAlleÜbernehmen != null && SelectedItems.Count > 0)
			{
				// If the selection does not qualify, this falls back to Neu, in the same way as
				// OnBearbeiten.
				if (CanExecuteCommand(ControlCommand.ItemFürAlleÜbernehmen))
				{
					ListViewEditEventArgs eventArgs = new ListViewEditEventArgs(this.SelectedItems[0]);
					this.ItemFürAlleÜbernehmen(this, eventArgs);
					this.changedByUser = true;
				}
				else
					this.Neu();
			}
		}

		/// <summary>
		/// Löst das Ereignis des Duplizierens des Items aus.
		/// Dupliziert ein selektiertes Item.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnDuplizieren(object sender, EventArgs e)
		{
			if (!this.CanExecuteCommand(ControlCommand.Duplizieren)) return;
			// The copy row is added with empty subitems and the text "<Copy>", then selected. The
			// edit handler receives the new row and the source row's Tag so it can fill the row.
			ListViewItem copyItem = SelectedItems[0];
			string[] subItemStrings = new string[Columns.Count];
			ListViewItem newItem = new ListViewItem(subItemStrings);
			newItem.Text = "<Copy>";
			Items.Add(newItem);
			copyItem.Selected = false;
			newItem.Selected = true;
			ListViewEditEventArgs args = new ListViewEditEventArgs(newItem, copyItem.Tag);
			this.ItemBearbeiten(this, args);
		}

		/// <summary>
		/// Behandelt das Ereignis des Aufrufens des Items. Ruft entweder "Bearbeiten" oder "Neu" auf.
		/// Derzeit nur ein Wrapper.
		/// </summary>
		protected override void OnItemActivate(System.EventArgs e)
		{
			// The "Neu" row and rows without a Tag always start adding; real rows are edited only
			// when ItemActivateAktion is Beabeiten. The base handler runs in every case.
			if (!Protected && SelectedItems.Count>0)
				if (this.SelectedItems[0] == NeuItem || this.SelectedItems[0].Tag == null)
					this.Neu();
				else if (this.ItemActivateAktion == ItemActivateAktion.Beabeiten)
					this.Bearbeiten();
			
			base.OnItemActivate(e);
		}
		/// <summary>
		/// Überprüft die Anwendereingabe auf Del,Ins und Edit.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// A key already handled by the base class or a subscriber is not reinterpreted here.
			if (e.Handled) return;
			if (!this.Protected)
			{
				if (e.KeyData == Keys.Delete && this.CanExecuteCommand(ControlCommand.Löschen))
				{
					this.Löschen();
					e.Handled = true;
				} 
				else if (e.KeyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.EinfügeModus) || e.KeyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Neu))
				{
					this.Neu();
					e.Handled = true;
				}
				else if (e.KeyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Bearbeiten))
				{
					this.Bearbeiten();
					e.Handled = true;
				}
			}
		}
		/// <summary>
		/// Löst das Löschen-Ereignis aus.
		/// </summary>
		private void OnLöschen(object sender, EventArgs e)
		{
			if (this.CanExecuteCommand(ControlCommand.Löschen))
			{
				// The selection is copied first because delete handlers may remove items from
				// SelectedItems. Löschabfrage is false after the first item, so only the first
				// deletion asks for confirmation, and it is restored afterwards. Fertig = true
				// stops the remaining deletions.
				foreach (ListViewItem item in new ArrayList(this.SelectedItems))
					if (item != NeuItem)
					{
						ListViewEditEventArgs args = new ListViewEditEventArgs(item);
						this.ItemLöschen(this, args);
						this.changedByUser = true;
						Löschabfrage = false;
						if (args.Fertig)
							break;
					}
				Löschabfrage = true;
			}
		}

		/// <summary>
		/// Löst das Neu-Ereignis aus.
		/// </summary>
		private void OnNeu(object sender, EventArgs e)
		{
			if (this.CanExecuteCommand(ControlCommand.Neu))
			{
				ListViewEditEventArgs args = new ListViewEditEventArgs();
				// CanExecuteCommand has already ensured newItem is not null.
				newItem(this, args);
				this.changedByUser = true;
			} 
		}

		/// <summary>
		/// Benachrichtigt die anderen Controls über ein Statechanged.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			this.OnStateChanged();
		}


		/// <summary>
		/// Ergänzt beim ersten Anzeigen die fehlenden Unterelemente des "Neu"-Items.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnVisibleChanged(EventArgs e)
		{
			// Subitems are padded only on the first showing, when the columns exist, so the "Neu"
			// row has one cell per column.
			if (!neuItemLoaded && this.Visible)
			{
			  while (NeuItem.SubItems.Count < Columns.Count)
				  NeuItem.SubItems.Add("");
			  neuItemLoaded = true;
			}
			base.OnVisibleChanged(e);
		}

		/// <summary>
		/// Tastaturkürtzel für die Bearbeiten und Löschenfunktion.
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// These fixed keys are handled before OnKeyDown sees them, so Delete and F7 reach
			// their handlers here even when the control is protected. The handlers check the
			// command conditions themselves.
			if (keyData == Keys.F4)
			{
				OnBearbeiten(this, EventArgs.Empty);
				return true;
			} 
			else if (keyData == (Keys.F5 | Keys.Shift))
			{
				OnDuplizieren(this, EventArgs.Empty);
				return true;
			}
			else if (keyData == Keys.F7)
			{
				OnNeu(this, EventArgs.Empty);
				return true;
			}
			else if (keyData == Keys.Delete)
			{
				OnLöschen(this, EventArgs.Empty);
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		#endregion

		#region Dispose
		/// <summary>
		/// Bereinigung aller verwendeten Ressourcen.
		/// </summary>
		[SuppressMessage("Microsoft", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = "<Ausstehend>")]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Vom System generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung - ändern Sie
        /// den Inhalt der Methode nicht mit der Quelltextbearbeitung.
        /// </summary>
        private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// EditableListView
			// 
			this.ResumeLayout(false);

		}

		/// <summary>
        /// Behandelt das ContextMenu. Blendet die Buttons entspechend ein. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void MainContextMenu_Popup(object sender, System.EventArgs e)
		{	
			// Entries are hidden rather than disabled, based on the same rules the keyboard uses.
			this.menuNeu.Visible = this.CanExecuteCommand(ControlCommand.Neu);
			this.menuLöschen.Visible = this.CanExecuteCommand(ControlCommand.Löschen);
			this.menuBearbeiten.Visible = this.CanExecuteCommand(ControlCommand.Bearbeiten);
			this.menuDuplizieren.Visible = this.CanExecuteCommand(ControlCommand.Duplizieren);
			this.menuFürAlleÜbernehmen.Visible = this.CanExecuteCommand(ControlCommand.ItemFürAlleÜbernehmen);
		}
		#endregion
	}
}

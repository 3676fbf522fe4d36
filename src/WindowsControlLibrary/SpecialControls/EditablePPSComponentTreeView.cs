using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using WindowsControlLibrary.SpecialControls.TreeListView;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;

namespace WindowsControlLibrary.SpecialControls
{
	/// <summary>
	/// A PPS-Eigener Treeview.
	/// Mit seinen Funktionen läst es sich flexibel z.b für die PPS-Gruppierten einsetzen.
	/// </summary>
	[DesignerCategory("Form")]
	public class EditablePPSComponentTreeView : PPSComponentTreeView
	{
		#region Datafields
		/// <summary>
		/// Hält die Menüeinträge des Kontextmenüs
		/// </summary>
		private MenuItem menuBearbeiten, menuLöschen, menuNeu, miSeparator;
		/// <summary>
		/// Enthält Nodes, die nicht bearbeitet werden dürfen.
		/// </summary>
		private ArrayList notEditableNodes;
		/// <summary>
		/// Hält den "Neu"-Item.
		/// </summary>
		public readonly TreeListViewItem NeuItem;

		/// <summary>
		/// True, gibt an dass über eine Aktion des Benutzers etwas geändert wurde.
		/// </summary>
		private bool changedByUser;
		/// <summary>
		/// Zeigt ob der Neu-Item angezeigt werden soll.
		/// </summary>
		private bool neuItemActivated;
		/// <summary>
		/// Hält das Tag für den "Neu-Eintrag".
		/// </summary>
		public object NeuItemTag;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion

		#region Konstruktor
		/// <summary>
		/// Initialisiert die wichtigen Variaben und fügt die "HilfsItems" hinzu.
		/// </summary>
		public EditablePPSComponentTreeView() :base()
		{
			// initialisiert den Neu-TreeListViewItem
			this.NeuItem = new TreeListViewItem(Sprachtools.Translate("Neu"));
			// Initialize returns early without a user; notEditableNodes then stays null and the
			// menu entries stay unset.
			this.Initialize();
			this.changedByUser = false;
		} 
		#endregion

		#region Eigenschaften
		/// <summary>
		/// Setzt NeuItemActivated und zeigt den Neu-Item an bzw blendet ihn aus.
		/// </summary>
		public bool NeuItemActivated
		{
			get => neuItemActivated;
			set => AllowNeuItem(value);
		}
		#endregion

		#region Methoden
		/// <summary>
		/// Fügt ein "Path" in die "NotEditableNodes"-Liste ein. Dieses Path wird bei Bearbeiten, Entfernen usw. berücksichtigt.
		/// </summary>
		public void AddNotEditableNodes(string Path) => notEditableNodes.Add(Path);
		/// <summary>
		/// Im der Regel sollte als Argument true übergeben werden, damit der Neu-Item angezeigt wird.
		/// </summary>
		/// <param name="Allow"></param>
		private void AllowNeuItem(bool Allow)
		{
			neuItemActivated = Allow;
			// Turning the row on only sets the flag; it appears after the next Empty or SortBy.
			if (!Allow)
				Items.Remove(NeuItem);
		}
		/// <summary>
		/// Liste der nicht zu Änderten Nodes leeren
		/// </summary>
		public void ClearNotEditableNodes() => notEditableNodes.Clear();
		/// <summary>
		/// Löscht alles und fügt das Neu-Item wieder hinzu, wenn "NeuItemActivated" true ist.
		/// </summary>
		public override void Empty()
		{
			Items.Clear();
			if (NeuItemActivated)
				Items.Add(NeuItem);
		}

		/// <summary>
		/// Initialisiert die Menüeinträge
		/// </summary>
		private void Initialize()
		{
			// Erforderlich zur Unterstützung des Windows Forms-Designer
			this.InitializeComponent();

			if (User.Current == null) return;
			this.notEditableNodes = new ArrayList();
			menuNeu = new MenuItem(Sprachtools.Translate("Neu\tF7"), new EventHandler(OnNeu));
			menuLöschen = new MenuItem(Sprachtools.Translate("Löschen\tEntf"), new EventHandler(OnLöschen));
			menuBearbeiten = new MenuItem(Sprachtools.Translate("Bearbeiten\tF4"), new EventHandler(OnBearbeiten));
			miSeparator = new MenuItem("-");

			IsSortable = false;
			neuItemActivated = true;

			NeuItem.ForeColor = System.Drawing.Color.Blue;
			// This copies NeuItemTag as it is during construction, which is null. The tree
			// identifies the "Neu" row by reference, not by its Tag.
			NeuItem.Tag = this.NeuItemTag;
			
			ContextMenu.MenuItems.Add(0, menuNeu);
			ContextMenu.MenuItems.Add(1, menuLöschen);
			ContextMenu.MenuItems.Add(2, menuBearbeiten);
			ContextMenu.MenuItems.Add(3, miSeparator);

			ContextMenu.Popup += new EventHandler(ContextMenu_Popup);
		}

		/// <summary>
		/// Zeigt an ob der Benutzer über eine Aktion etwas geändert hat.
		/// </summary>
		/// <returns></returns>
		public bool IsChangedByUser() => changedByUser;
		/// <summary>
		/// Prüft, ob das mitgegebene Argument Teil einer nicht bearbeitbaren Node ist.
		/// </summary>
		/// <param name="T"></param>
		/// <returns></returns>
		protected bool IsInNotEditableNodes(TreeListViewItem T)
		{
			foreach (string strNode in notEditableNodes)
				try
				{
					// Any exception while building or comparing a path counts as "not in this
					// path", and the search moves on to the next entry.
					if (IsInPath(GetPath(T), strNode))
						return true;
				}
				catch (Exception)
				{
				}
			return false;
		}

		/// <summary>
		/// Sortiert nach Spalten.
		/// </summary>
		/// <param name="Column">   Spalte, nach der sortiert werden soll </param>
		/// <param name="Direction">Sortierrichtung(-1 ist absteigend sonst aufsteigend)</param>
		public override void SortBy(int Column, sbyte Direction)
		{
			if (NeuItemActivated && NeuItem != null)
				Items.Remove(NeuItem);

			base.SortBy(Column, Direction);

			if (NeuItemActivated)
			{
				// The row is put back at the head of the list, or appended if the list is empty
				// after sorting.
				if (NeuItem != null && Items.Count > 0)
					Items.InsertBefore(Items[0], NeuItem);
				if (NeuItem != null && Items.Count <= 0)
					Items.Add(NeuItem);
			}
		}
		#endregion

		#region Eventbehandlung
		/// <summary>
		/// Behandelt das ContextMenu. Blendet die Buttons entspechend ein. 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ContextMenu_Popup(object sender, EventArgs e)
		{
			// Only the first selected node is checked against the protected paths. A match
			// disables all three entries, including Neu.
			if (SelectedItems.Count > 0)
				if (IsInNotEditableNodes(SelectedItems[0]))
				{
					menuNeu.Enabled = false;
					menuLöschen.Enabled = false;
					menuBearbeiten.Enabled = false;
					return;
				}
			if (this.Protected)
			{
				menuNeu.Enabled = false;
				menuLöschen.Enabled = false;
				menuBearbeiten.Enabled = false;
				return;
			}
			menuNeu.Enabled = ItemHinzufügen != null;
			menuLöschen.Enabled = ItemLöschen != null && SelectedItems.Count > 0 && SelectedItems[0] != NeuItem;
			menuBearbeiten.Enabled = ItemBearbeiten != null && SelectedItems.Count > 0 && SelectedItems[0] != NeuItem;
		}

		/// <summary>
		/// Löst das Ereignis des Bearbeitungs des Items aus.
		/// </summary>
		private void OnBearbeiten(object sender, EventArgs e)
		{
			if (ItemBearbeiten != null)
			{
				if (SelectedItems.Count == 0)	// wenn keine Node ausgewählt ist
					return;
				if (SelectedItems[0] == NeuItem)
					return;
				ListViewEditEventArgs args = new ListViewEditEventArgs(SelectedItems[0]);
				ItemBearbeiten(this, args);
				this.changedByUser = true;
			}
		}
		/// <summary>
		/// Behandelt das DoubleClick des Items. Ruft beim "Neu"-Item OnNeu auf.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDoubleClick(EventArgs e)
		{
			if (SelectedIndices.Count>0)
			{
				if(base.SelectedItems[0] == NeuItem && !this.Protected)
					this.OnNeu(this, new EventArgs());
				else
					base.OnDoubleClick(e);
			}
			else
				base.OnDoubleClick(e);
		}

		/// <summary>
		/// Behandelt das Ereignis des Aufrufens des Items. Ruft entweder "OnBearbeiten" oder "OnNeu" auf.
		/// Derzeit nur ein Wrapper.
		/// </summary>
		protected override void OnItemActivate(EventArgs e)
		{
			if (Protected == false && SelectedItems.Count > 0)
				if (this.SelectedItems[0] == NeuItem)
					this.OnNeu(this, new EventArgs());
				else
					OnBearbeiten(this, new EventArgs());
			else
				base.OnItemActivate(e);
		}
		/// <summary>
		/// Löst das Ereignis des Löschens des Items aus.
		/// </summary>
		private void OnLöschen(object sender, EventArgs e)
		{
			if (ItemLöschen != null)
			{
				// There is no check for an empty selection here. Callers in this file ensure one
				// exists except the context menu, whose entry is disabled when nothing is
				// selected.
				if (SelectedItems[0] == NeuItem)
					return;
				ListViewEditEventArgs args = new ListViewEditEventArgs(SelectedItems[0]);
				ItemLöschen(this, args);
				this.changedByUser = true;
			}
		}
		/// <summary>
		/// Löst das Ereignis des Hinzufügens eines Items aus.
		/// </summary>
		private void OnNeu(object sender, EventArgs e)
		{
			if (ItemHinzufügen != null)
			{
				ListViewEditEventArgs args = new ListViewEditEventArgs();
				this.ItemHinzufügen(this, args);
				this.changedByUser = true;
			}
		}
		/// <summary>
		/// Überprüft Eingaben über die Tastatur ab.
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (!this.Protected)
			{
				if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Löschen) && SelectedItems.Count > 0 && SelectedItems[0] != NeuItem
					&& (notEditableNodes == null || !IsInNotEditableNodes(SelectedItems[0])))
				{
					this.OnLöschen(this, new EventArgs());
					return true;
				}
				// The insert-mode key matches this test first, so it always means Neu, and the
				// same key in the Bearbeiten test below is never reached.
				if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.EinfügeModus) ||
					keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Neu))
				{
					this.OnNeu(this, new EventArgs());
					return true;
				}

				if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.EinfügeModus) ||
					keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Bearbeiten))
				{
					this.OnBearbeiten(this, new EventArgs());
					return true;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
		#endregion

		#region Eventhandler-Eigenschaften
		/// <summary>
		/// Legt den Ereignisbehandler fest, der zum Bearbeiten von Einträgen aufgerufen wird.
		/// </summary>
		public event ListViewEditEventHandler ItemBearbeiten;
		/// <summary>
		/// Legt den Ereignisbehandler fest, der zum Hinzufügen von Einträgen aufgerufen wird.
		/// </summary>
		public event ListViewEditEventHandler ItemHinzufügen;
		/// <summary>
		/// Legt den Ereignisbehandler fest, der zum Löschen von Einträgen aufgerufen wird.
		/// </summary>
		public event ListViewEditEventHandler ItemLöschen;
		#endregion
		#region Dispose
		/// <summary>
		/// Bereinigt alle verwendeten Ressourcen.
		/// </summary>
		[SuppressMessage("Microsoft", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = "<Ausstehend>")]
		protected override void Dispose(bool disposing)
		{
			if(disposing)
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
			// EditablePPSComponentTreeView
			// 
			this.ResumeLayout(false);
		}
		#endregion
	}
}

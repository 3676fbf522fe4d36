/*
 * A virtual list view that turns the list into an editor by raising events: ItemHinzufügen for a
 * new entry, ItemBearbeiten for editing or copying the selected entry, and ItemLöschen for
 * deleting the selection. Commands arrive through the context menu, function keys, the configured
 * key map, item activation and the ICommandableControl methods. Each one is gated by
 * CanExecuteCommand, which depends on Protected, AllowNew, the attached handlers and the current
 * selection. A placeholder row, NeuItem, is put back at the top after sorting while adding is
 * possible and is not passed to edit or delete handlers. The handlers change the data; this class
 * decides when to ask and records changedByUser.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace WindowsControlLibrary.SpecialControls
{
    [DesignerCategory("Form")]
    public class EditableVirtualListView : FenvitoVirtualListView, WindowsControlLibrary.BaseControls.ICommandableControl
    {
        /// <summary>
        /// Raised once per selected row during a delete, with that row as Item; a handler can set
        /// Fertig to stop the loop for the remaining rows.
        /// </summary>
        public event VirtualListViewEditEventHandler ItemLöschen;
        /// <summary>
        /// Raised to edit the selected row, and also by duplication with a freshly added row as
        /// Item and the source row's Tag as Tag.
        /// </summary>
        public event VirtualListViewEditEventHandler ItemBearbeiten;
        /// <summary>
        /// Delegate behind the ItemHinzufügen event; CanExecuteCommand treats adding as possible
        /// only while it is non-null.
        /// </summary>
        private VirtualListViewEditEventHandler newItem;
        /// <summary>
        /// Panel that covers the check box area at the start of the first row while NeuItem is in
        /// the list and check boxes are on; created lazily in UpdateCheckBoxVerdecker.
        /// </summary>
        private Panel checkBoxVerdecker;
        private MenuItem menuBearbeiten;
        private MenuItem menuDuplizieren;
        private MenuItem menuLöschen;
        private MenuItem menuNeu;
        /// <summary>
        /// Raised on every selection change so listeners can re-query CanExecuteCommand.
        /// </summary>
        public event System.EventHandler StateChanged;

        /// <summary>
        /// Chooses whether activating an ordinary row opens it for editing; activating NeuItem or a
        /// row without Tag starts adding regardless of this value.
        /// </summary>
        public VirtualItemActivateAktion VirtualItemActivateAktion { get; set; }

        private MenuItem miSeparator;
        /// <summary>
        /// Set after an add, edit or delete handler has been raised; nothing in this class resets
        /// it after construction.
        /// </summary>
        bool changedByUser;

        bool allowNew = true;
        /// <summary>
        /// Changed only through AddDuplizieren; duplication stays unavailable while it is false,
        /// which is the default.
        /// </summary>
        bool menuDuplizierenVisible;
        /// <summary>
        /// designer member.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// EditableVirtualListView.
        /// </summary>
        public EditableVirtualListView()
        {
            // When the early return below fires, the menu item fields stay null, so MiNeu,
            // MiBearbeiten and MiLöschen then return null and no Popup handler is attached.
            this.InitializeComponent();

            //if there is no user logged in, no menu is created.
            if (WindowsControlLibrary.Benutzerverwaltung.User.Current == null)
                return;

            // The text after the tab is the shortcut shown at the right of each entry; it matches
            // the keys handled in ProcessCmdKey.
            this.menuNeu = new MenuItem(WindowsControlLibrary.Globalization.Sprachtools.Translate("Neu\tF7"), new EventHandler(this.OnNeu));
            this.menuLöschen = new MenuItem(WindowsControlLibrary.Globalization.Sprachtools.Translate("Löschen\tEntf"), new EventHandler(this.OnLöschen));
            this.menuBearbeiten = new MenuItem(WindowsControlLibrary.Globalization.Sprachtools.Translate("Bearbeiten\tF4"), new EventHandler(this.OnBearbeiten));
            this.menuDuplizieren = new MenuItem(
                WindowsControlLibrary.Globalization.Sprachtools.Translate("Kopieren\tUmschalttaste+F5"), new EventHandler(OnDuplizieren));
            this.miSeparator = new MenuItem("-");
            // Positions 0 to 4 place these entries and a separator ahead of any items contextMenu
            // already holds.
            this.contextMenu.MenuItems.Add(0, this.menuNeu);
            this.contextMenu.MenuItems.Add(1, this.menuBearbeiten);
            this.contextMenu.MenuItems.Add(2, this.menuLöschen);
            this.contextMenu.MenuItems.Add(3, this.menuDuplizieren);
            this.contextMenu.MenuItems.Add(4, this.miSeparator);

            // If a different context menu is already assigned, these entries are merged into it
            // instead of replacing it, so the Popup handler below lands on whichever menu is
            // actually shown.
            if (ContextMenu == null)
                ContextMenu = this.contextMenu;
            else
                if (!ContextMenu.Equals(this.contextMenu))
                    ContextMenu.MergeMenu(this.contextMenu);

            // Just before the menu opens, each entry's visibility is recomputed from
            // CanExecuteCommand.
            ContextMenu.Popup += contextMenu_Popup;

            this.changedByUser = false;
            this.VirtualItemActivateAktion = VirtualItemActivateAktion.Beabeiten;
        }//New

        /// <summary>
        /// MenuItem Bearbeiten.
        /// </summary>
        public MenuItem MiBearbeiten
        {
            get { return this.menuBearbeiten; }
        }//MiBearbeiten

        /// <summary>
        /// MenuItem Löschen.
        /// </summary>
        public MenuItem MiLöschen
        {
            get { return this.menuLöschen; }
        }//MiLöschen

        /// <summary>
        /// MenuItem Neu.
        /// </summary>
        public MenuItem MiNeu
        {
            get { return this.menuNeu; }
        }//MiNeu

        /// <summary>
        /// NeuErlaubt.
        /// </summary>
        [DefaultValue(true)]
        public bool AllowNew
        {
            get { return this.allowNew; }
            // Enabling refreshes the panel only when NeuItem is not in the list, which hides it;
            // disabling takes NeuItem out of the list.
            set
            {
                allowNew = value;
                if (allowNew) {
                    if (NeuItem.ListView == null && !Protected) {
                        UpdateCheckBoxVerdecker();
                    }
                } else {
                    RemoveNeuItem();
                }
            }
        }//AllowNew

        /// <summary>
        /// Declared with the same name as the base property instead of overriding it, so the panel
        /// refresh runs only when the value is set through this type.
        /// </summary>
        public bool CheckBoxes
        {
            get { return base.CheckBoxes; }
            set
            {
                base.CheckBoxes = value;
                UpdateCheckBoxVerdecker();
            }
        }//CheckBoxes

        /// <summary>
        /// Geschützt.
        /// </summary>
        public override bool Protected
        {
            get { return base.Protected; }
            // After the base value changes, NeuItem leaves the list whenever adding is no longer
            // possible, for example as soon as Protected becomes true, since CanExecuteCommand
            // then returns false.
            set
            {
                base.Protected = value;
                if (CanExecuteCommand(WindowsControlLibrary.BaseControls.ControlCommand.Neu)) {
                    if (NeuItem.ListView == null) {
                        UpdateCheckBoxVerdecker();
                    }
                } else {
                    RemoveNeuItem();
                }
            }//set
        }//Protected

        /// <summary>
        /// MenuItem "Duplizieren" hinzufügen.
        /// </summary>
        /// <param name="Visible"></param>
        public void AddDuplizieren(bool Visible)
        {
            // Only records the flag; the menu entry and Shift+F5 follow it through
            // CanExecuteCommand.
            this.menuDuplizierenVisible = Visible;
        }//AddDuplizieren

        /// <summary>
        /// Bearbeiten Command.
        /// </summary>
        public void Bearbeiten()
        {
            this.OnBearbeiten(this, new System.EventArgs());
        }//Bearbeiten

        /// <summary>
        /// Kann Command ausgeführt werden?
        /// </summary>
        /// <param name="Cmd">ControlCommand</param>
        /// <returns>true/false</returns>
        public bool CanExecuteCommand(WindowsControlLibrary.BaseControls.ControlCommand Cmd)
        {
            // Protected takes precedence over every command.
            if (this.Protected)
                return false;

            switch (Cmd) {
                case WindowsControlLibrary.BaseControls.ControlCommand.Neu:
                    // Adding needs AllowNew and at least one ItemHinzufügen handler.
                    return this.AllowNew && newItem != null;
                case WindowsControlLibrary.BaseControls.ControlCommand.Bearbeiten:
                    // Editing needs a handler and exactly one selected row that is neither NeuItem
                    // nor without a Tag; with two rows selected it returns false.
                    return this.ItemBearbeiten != null &&
                        this.SelectedItems.Count == 1 && this.SelectedItems[0] != this.NeuItem && this.SelectedItems[0].Tag != null;
                case WindowsControlLibrary.BaseControls.ControlCommand.Löschen:
                    // Deleting allows several selected rows, but none may be NeuItem; the Tag test
                    // looks at the first selected row only.
                    return this.ItemLöschen != null && this.SelectedItems.Count != 0 &&
                        !(new System.Collections.ArrayList(this.SelectedItems).Contains(this.NeuItem)) && this.SelectedItems[0].Tag != null;
                case WindowsControlLibrary.BaseControls.ControlCommand.Duplizieren:
                    // Same rules as editing, plus the flag set through AddDuplizieren.
                    return this.ItemBearbeiten != null && this.menuDuplizierenVisible &&
                        this.SelectedItems.Count == 1 && this.SelectedItems[0] != this.NeuItem && this.SelectedItems[0].Tag != null;
            }//switch

            // Any other command value is reported as not executable.
            return false;
        }//CanExecuteCommand

        /// <summary>
        /// Leert die Liste.
        /// </summary>
        public override void Empty()
        {
            // Items.Clear also removes NeuItem from the list.
            this.Items.Clear();
        }//Empty

        /// <summary>
        /// Befehl ausführen.
        /// </summary>
        /// <param name="Cmd">ControlCommand</param>
        public void ExecuteCommand(WindowsControlLibrary.BaseControls.ControlCommand Cmd)
        {
            // Each target checks CanExecuteCommand itself, so a command that is not allowed does
            // nothing, except that Bearbeiten may fall back to adding.
            switch (Cmd) {
                case WindowsControlLibrary.BaseControls.ControlCommand.Neu:
                    this.Neu();
                    break;
                case WindowsControlLibrary.BaseControls.ControlCommand.Bearbeiten:
                    this.Bearbeiten();
                    break;
                case WindowsControlLibrary.BaseControls.ControlCommand.Löschen:
                    this.Löschen();
                    break;
                case WindowsControlLibrary.BaseControls.ControlCommand.Duplizieren:
                    this.OnDuplizieren(this, System.EventArgs.Empty);
                    break;
            }//switch
        }//ExecuteCommand

        /// <summary>
        /// Wurde der Eintrag vom Benutzer bearbeitet?
        /// </summary>
        /// <returns>true/false</returns>
        public bool IsChangedByUser()
        {
            // Duplication alone does not set this flag.
            return changedByUser;
        }//IsChangedByUser

        /// <summary>
        /// Löschen Command.
        /// </summary>
        public void Löschen()
        {
            this.OnLöschen(this, new System.EventArgs());
        }//Löschen

        /// <summary>
        /// Neu Command.
        /// </summary>
        public void Neu()
        {
            this.OnNeu(this, new System.EventArgs());
        }//Neu

        protected override void OnColumnOrderChanged()
        {
            // NeuItem first gets one sub-item per column so any index taken from GetColumnOrder
            // can be addressed.
            while (NeuItem.SubItems.Count < this.Columns.Count)
                NeuItem.SubItems.Add("");

            int[] order = GetColumnOrder();
            if (NeuItem != null) {
                // Moves the first non-empty cell of NeuItem to the first visible column in display
                // order, then returns. Example: order [2,0,1], all columns visible, cells
                // ["Neu","",""]: the first non-empty cell is index 0, order[0] is 2, so "Neu"
                // moves to cell 2 and cell 0 is cleared.
                foreach (ListViewItem.ListViewSubItem item in NeuItem.SubItems)
                    if (item.Text != "")
                        for (int i = 0; i < this.Columns.Count; i++)
                            if (GetColumnVisibilities()[order[i]]) {
                                if (NeuItem.SubItems[order[i]] != item) {
                                    NeuItem.SubItems[order[i]].Text = item.Text;
                                    item.Text = "";
                                }
                                return;
                            }
            }
        }//OnColumnOrderChanged

        protected virtual void OnStateChanged()
        {
            if (StateChanged != null) {
                StateChanged(this, System.EventArgs.Empty);
            }
        }//OnStateChanged

        private void RemoveNeuItem()
        {
            // An Index of -1 means NeuItem is not in the list, so repeated calls do nothing.
            if (NeuItem.Index != -1) {
                // CheckBoxes is forced on during Remove and restored afterwards; each set
                // refreshes the panel, and the final refresh hides it because NeuItem has left the
                // list.
                bool bak = CheckBoxes;
                CheckBoxes = true;
                NeuItem.Remove();
                CheckBoxes = bak;
                UpdateCheckBoxVerdecker();
            }
        }//RemoveNeuItem

        public override void SortBy(int Column, sbyte Direction)
        {
            // NeuItem is taken out so it is not sorted with the data rows, then re-inserted at
            // index 0 so it stays first in either direction.
            if (CanExecuteCommand(WindowsControlLibrary.BaseControls.ControlCommand.Neu) && NeuItem != null)
                Items.Remove(NeuItem);
            base.SortBy(Column, Direction);
            if (CanExecuteCommand(WindowsControlLibrary.BaseControls.ControlCommand.Neu) && NeuItem != null)
                Items.Insert(0, NeuItem);
        }//SortBy

        /// <summary>
        /// The panel is shown only while NeuItem is in a list and check boxes are on, and is hidden
        /// otherwise. It is created once as a square of ItemHeight pixels at x 0, y ItemHeight + 2
        /// in the list's BackColor, e.g. 16 by 16 at (0, 18) for an ItemHeight of 16. Later changes
        /// to ItemHeight or BackColor do not move or recolor it.
        /// </summary>
        protected void UpdateCheckBoxVerdecker()
        {
            if (NeuItem.ListView == null || !CheckBoxes) {
                if (checkBoxVerdecker != null)
                    checkBoxVerdecker.Hide();
            } else {
                if (checkBoxVerdecker == null) {
                    checkBoxVerdecker = new Panel();
                    checkBoxVerdecker.Location = new Point(0, ItemHeight + 2);
                    checkBoxVerdecker.Size = new Size(ItemHeight, ItemHeight);
                    checkBoxVerdecker.BackColor = BackColor;
                    Controls.Add(checkBoxVerdecker);
                }//if
                checkBoxVerdecker.Show();
            }
        }//UpdateCheckBoxVerdecker

        private void contextMenu_Popup(object sender, System.EventArgs e)
        {
            this.menuNeu.Visible = this.CanExecuteCommand(WindowsControlLibrary.BaseControls.ControlCommand.Neu);
            this.menuLöschen.Visible = this.CanExecuteCommand(WindowsControlLibrary.BaseControls.ControlCommand.Löschen);
            this.menuBearbeiten.Visible = this.CanExecuteCommand(WindowsControlLibrary.BaseControls.ControlCommand.Bearbeiten);
            this.menuDuplizieren.Visible = this.CanExecuteCommand(WindowsControlLibrary.BaseControls.ControlCommand.Duplizieren);
        }

        /// <summary>
        /// Event ItemHinzufügen wurde gefeuert.
        /// </summary>
        public event VirtualListViewEditEventHandler ItemHinzufügen
        {
            // A new handler can make adding possible, so the panel is refreshed when NeuItem is
            // not shown and the control is unprotected.
            add
            {
                this.newItem += value;
                if (NeuItem.ListView == null && !Protected)
                    UpdateCheckBoxVerdecker();
            }
            remove
            {
                // Removing any handler takes NeuItem out of the list, even if other handlers are
                // still attached.
                this.newItem -= value;
                RemoveNeuItem();
            }
        }//EventItemHinzufügen

        private void OnBearbeiten(object sender, System.EventArgs e)
        {
            // When a handler and a selection exist but editing is not allowed, for example because
            // NeuItem or a row without Tag is selected, the request turns into adding, and Neu
            // checks its own conditions.
            if (this.ItemBearbeiten != null && this.SelectedItems.Count != 0) {
                if (this.CanExecuteCommand(WindowsControlLibrary.BaseControls.ControlCommand.Bearbeiten)) {
                    VirtualListViewEditEventArgs vle = new VirtualListViewEditEventArgs(this.SelectedItems[0]);
                    this.ItemBearbeiten(this, vle);
                    this.changedByUser = true;
                } else {
                    this.Neu();
                }
            }
        }//OnBearbeiten

        private void OnDuplizieren(object sender, System.EventArgs e)
        {
            if (!this.CanExecuteCommand(WindowsControlLibrary.BaseControls.ControlCommand.Duplizieren))
                return;

            // Builds a row with one blank cell per column, labels it <Copy>, appends it and moves
            // the selection to it before the handler runs.
            ListViewItem SelectedItem = this.SelectedItems[0];
            ListViewItem NewItem = new ListViewItem(new string[this.Columns.Count]);
            NewItem.Text = "<Copy>";
            this.Items.Add(NewItem);
            SelectedItem.Selected = false;
            NewItem.Selected = true;

            // füge neuen eintrag hinzu - der wird dann normalerweise im ItemBearbeiten geholt
            VirtualListViewEditEventArgs vle = new VirtualListViewEditEventArgs(NewItem, SelectedItem.Tag);
            // changedByUser is not set on this path.
            this.ItemBearbeiten(this, vle);
        }//OnDuplizieren

        protected override void OnItemActivate(System.EventArgs e)
        {
            if (!Protected) {
                if (SelectedItems.Count != 0) {
                    // NeuItem or a row without Tag starts adding; other rows are edited only when
                    // VirtualItemActivateAktion asks for it. The base handler runs in every case.
                    if (SelectedItems[0] == NeuItem || SelectedItems[0].Tag == null) {
                        Neu();
                    } else if (this.VirtualItemActivateAktion == VirtualItemActivateAktion.Beabeiten) {
                        Bearbeiten();
                    }
                }//if
            }
            base.OnItemActivate(e);
        }//OnItemActivate

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // ProcessCmdKey runs earlier during message preprocessing and returns true for F4,
            // Shift+F5, F7 and Delete, so the branches here serve mainly the keys configured in
            // FenvitoTastenBelegung.
            base.OnKeyDown(e);
            if (e.Handled)
                return;
            if (!Protected) {

                if (e.KeyData == Keys.Delete && this.CanExecuteCommand(WindowsControlLibrary.BaseControls.ControlCommand.Löschen)) {
                    Löschen();
                    e.Handled = true;
                } else if (e.KeyData == Misc.FenvitoTastenBelegung.GetKey(Misc.FenvitoKeyActions.EinfügeModus)
                    || e.KeyData == Misc.FenvitoTastenBelegung.GetKey(Misc.FenvitoKeyActions.Neu)) {
                    Neu();
                    e.Handled = true;
                } else if (e.KeyData == Misc.FenvitoTastenBelegung.GetKey(Misc.FenvitoKeyActions.Bearbeiten)) {
                    Bearbeiten();
                    e.Handled = true;
                }//if
            }
        }//OnKeyDown

        private void OnLöschen(object sender, System.EventArgs e)
        {
            if (this.CanExecuteCommand(WindowsControlLibrary.BaseControls.ControlCommand.Löschen)) {
                // Kopie der Liste, um das Löschen von Items während des Vorgangs möglich zu machen
                ArrayList selectedIndices = new ArrayList(SelectedItems);

                foreach (ListViewItem lvi in selectedIndices) {
                    // NeuItem is skipped; a handler that dealt with the whole selection at once
                    // can set Fertig to end the loop.
                    if (lvi != NeuItem) {
                        VirtualListViewEditEventArgs vle = new VirtualListViewEditEventArgs(lvi);
                        this.ItemLöschen(this, vle);
                        this.changedByUser = true;

                        if (vle.Fertig) break;
                    }//if
                }//foreach
            }//if
        }//OnLöschen

        private void OnNeu(object sender, System.EventArgs e)
        {
            if (this.CanExecuteCommand(WindowsControlLibrary.BaseControls.ControlCommand.Neu)) {
                // Adding passes one args object with Item and Tag null to the attached
                // ItemHinzufügen handlers.
                VirtualListViewEditEventArgs vle = new VirtualListViewEditEventArgs();
                this.newItem(this, vle);
                this.changedByUser = true;
            }//if
        }//OnNeu

        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            // StateChanged is raised after the base so listeners see the new selection.
            OnStateChanged();
        }//OnSelectedIndexChanged

        protected override void OnVisibleChanged(System.EventArgs e)
        {
            // Padding happens once, the first time the list becomes visible; e.g. with 3 columns
            // and 1 sub-item, two empty sub-items are added.
            if (!neuItemLoaded && this.Visible) {
                while (NeuItem.SubItems.Count < this.Columns.Count)
                    NeuItem.SubItems.Add("");
                neuItemLoaded = true;
            }
            base.OnVisibleChanged(e);
        }//OnVisibleChanged

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // These fixed shortcuts go straight to the guarded handlers and return true, so the
            // key is consumed even when the command is not allowed.
            if (keyData == System.Windows.Forms.Keys.F4) {
                this.OnBearbeiten(this, System.EventArgs.Empty);
                return true;
            } else if (keyData == (System.Windows.Forms.Keys.F5 | System.Windows.Forms.Keys.Shift)) {
                this.OnDuplizieren(this, System.EventArgs.Empty);
                return true;
            } else if (keyData == System.Windows.Forms.Keys.F7) {
                this.OnNeu(this, System.EventArgs.Empty);
                return true;
            } else if (keyData == System.Windows.Forms.Keys.Delete) {
                this.OnLöschen(this, System.EventArgs.Empty);
                return true;
            } else {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }//ProcessCmdKey

        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EditableVirtualListView
            // 
            this.ResumeLayout(false);

        }
        #endregion
    }//class EditableVirtualListView

    /// <summary>
    /// Carries one edit request from the list to a handler; Fertig is read back after a delete
    /// handler returns.
    /// </summary>
    public class VirtualListViewEditEventArgs : System.EventArgs
    {
        /// <summary>
        /// Creates new VirtualListViewEditEventArgs.
        /// </summary>
        public VirtualListViewEditEventArgs() : this(null, null) { }//New

        /// <summary>
        /// Creates new VirtualListViewEditEventArgs.
        /// </summary>
        /// <param name="Item">ListViewItem</param>
        public VirtualListViewEditEventArgs(System.Windows.Forms.ListViewItem Item) : this(Item, null) { }//New

        /// <summary>
        /// Creates new VirtualListViewEditEventArgs.
        /// </summary>
        /// <param name="Item">ListViewItem</param>
        /// <param name="Tag">Wert, der dem Tag-Property des ListViewItems zugewiesen werden soll</param>
        public VirtualListViewEditEventArgs(System.Windows.Forms.ListViewItem Item, object Tag)
        {
            this.Item = Item;
            this.Tag = Tag;
            this.Fertig = false;
        }//New

        public System.Windows.Forms.ListViewItem Item;
        public bool Fertig;
        /// <summary>
        /// Extra value for the handler; duplication fills it with the source row's Tag.
        /// </summary>
        public object Tag;
    }//VirtualListViewEditEventArgs
}//Namspace

/*
 * Shows a category tree (Kategorie) or a structure tree (Struktur) in a TreeView and lets the user
 * create, rename and delete its entries through a context menu, keys or a double click, writing
 * each change to the database at once. The mode depends on the public struktur field: if it is
 * non-null, every action goes through Struktur, otherwise through Kategorie. User must be set
 * before Init, because Init loads a flat, level-ordered list with it and the recursive Füllen
 * overloads nest that list into nodes whose Tag holds the record ID. After each change,
 * UpdateDialog refreshes the attached edit dialog or editor so they stay in step with the tree.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Misc;

using WindowsControlLibrary.Strukturen;
using WindowsControlLibrary.Globalization;
using System.Collections;

using System.Collections.Generic;
using DatabaseLibrary;
using DatabaseLibrary.Base;

#endregion

namespace WindowsControlLibrary.KategorienControls
{
    /// <summary>
    /// Zeigt eine Baumansicht von den Kategorien an.
    /// Ist als Ersatz für Strukturen und Kategorienscontrols gedacht.
    /// </summary>
    public class KategorienTreeView : TreeView
    {
        /// <summary>
        /// Message number of a left-button double click; DefWndProc keeps it away from the native
        /// default handling.
        /// </summary>
        private const int WM_LBUTTONDBLCLK = 0x0203;

        private DB_Connection dbConn;
        /// <summary>
        /// Its numeric value is used as the ID of the type's root entry: Füllen skips the entry
        /// with that ID, NodePK returns it when nothing is selected, and InsertNode treats it as
        /// the parent ID meaning "add at top level".
        /// </summary>
        private KategorienTyp kategorienTyp;
        /// <summary>
        /// While this is non-null the control works in structure mode, and every rename, insert and
        /// delete goes through Struktur instead of Kategorie.
        /// </summary>
        public Struktur struktur;
        private KategorienEditDialog editDlg = null;
        private KategorienEditor editorDlg = null;
        public event EventHandler ItemActivate;
        private User user = null;
        /// <summary>
        /// Supplier number passed to Kategorie.AddChild whenever a new category is created.
        /// </summary>
        private int lieferantID;

        private readonly MenuItem menuNeuerStamm;
        private readonly MenuItem menuNeu;
        private readonly MenuItem menuLöschen;
        private readonly MenuItem menuUmbenennen;
        private readonly MenuItem menuAllesAufklappen;
        private readonly MenuItem menuAktivieren;
        private readonly MenuItem menuAllesZuklappen;
        private readonly ContextMenu contextMenu1;
        private System.ComponentModel.IContainer components;
        private ImageList imageList1;

        /// <summary>
        /// Der Benutzer unter dem alle Aktionen ausgeführt werden
        /// </summary>
        public User User { get { return this.user; } set { this.user = value; if( value != null) this.dbConn = this.user.Datenbankverbindung; } }
        /// <summary>
        /// Fallback node set from outside: New, DeleteSelected, RenameSelected and OnDoubleClick
        /// select it when SelectedNode is null, then clear it so it is used only once.
        /// </summary>
        public TreeNode selectednode;
        /// <summary>
        /// Initialisiert die Instanz
        /// </summary>
        public KategorienTreeView()
        {
            // The image list and LabelEdit are set up first; BeginEdit calls elsewhere need
            // LabelEdit to be true.
            InitializeComponent();

            menuNeuerStamm = new MenuItem(Kategorie.NeuerStamm, new EventHandler(this.TreeItemContext_NewRoot));
            menuNeu = new MenuItem(WindowsControlLibrary.Globalization.Sprachtools.Translate("Neu"), new EventHandler(TreeItemContext_New));
            menuLöschen = new MenuItem(WindowsControlLibrary.Globalization.Sprachtools.Translate("Löschen"), new EventHandler(TreeItemContext_Löschen));
            menuUmbenennen = new MenuItem(WindowsControlLibrary.Globalization.Sprachtools.Translate("Umbenennen"), new EventHandler(TreeItemContext_Umbenennen));
            menuAllesAufklappen = new MenuItem(WindowsControlLibrary.Globalization.Sprachtools.Translate("Alles aufklappen"), new EventHandler(this.Expand));
            menuAllesZuklappen = new MenuItem(WindowsControlLibrary.Globalization.Sprachtools.Translate("Alles zuklappen"), new EventHandler(this.Collapse));
            // The sender passed on to ItemActivate is this menu item when activated from the menu
            // and the tree itself when activated by a double click.
            menuAktivieren = new MenuItem(WindowsControlLibrary.Globalization.Sprachtools.Translate("Zuordnen"), new EventHandler(OnItemActivate));

            contextMenu1 = new ContextMenu();
            contextMenu1.MenuItems.Add(menuNeuerStamm);
            contextMenu1.MenuItems.Add(menuNeu);
            contextMenu1.MenuItems.Add(menuLöschen);
            contextMenu1.MenuItems.Add(menuUmbenennen);
            contextMenu1.MenuItems.Add(new MenuItem("-"));
            contextMenu1.MenuItems.Add(menuAllesAufklappen);
            contextMenu1.MenuItems.Add(menuAllesZuklappen);
            // Adding the text "-" creates a separator, the same as the MenuItem("-") above.
            contextMenu1.MenuItems.Add("-");
            contextMenu1.MenuItems.Add(menuAktivieren);

            this.ContextMenu = contextMenu1;

            // Popup runs WillPopUp before the menu is shown, so the node under the mouse is
            // selected and the menu items are enabled to match it.
            this.ContextMenu.Popup += new EventHandler(WillPopUp);
            this.AfterLabelEdit += new NodeLabelEditEventHandler(AfterEdit);
            this.KeyDown += new KeyEventHandler(KeyWasPressed);
            // With sorting on, siblings are shown in text order, not in the order of the loaded
            // list.
            this.Sorted = true;
        }

        /// <summary>
        /// Initialisiert das Control mit Daten
        /// </summary>
        /// <param name="kategorienTyp">Die Kategorie für die es erstellt wird</param>
        /// <param name="lieferantID">Die Lieferantennr.</param>
        public void Init(KategorienTyp kategorienTyp, int lieferantID)
        {
            this.lieferantID = lieferantID;
            this.kategorienTyp = kategorienTyp;

            // Clears the old nodes first; without this a second Init would add the whole tree
            // again next to the old one.
            this.Nodes.Clear();

            // Starts at index 0 with level 2, so entries on level 2 become top-level nodes and
            // deeper levels nest below them.
            this.Füllen(Kategorie.GetListe(this.user, this.kategorienTyp, lieferantID), this.Nodes, 0, 2);

            this.ExpandAll();

            // Selects the first root when nothing is selected, so NodePK and Path give a real node
            // right after loading.
            if (SelectedNode == null && Nodes.Count != 0)
            {
                SelectedNode = Nodes[0];
            }
        }

        /// <summary>
        /// Initialisiert das Control mit Daten einer Struktur
        /// </summary>
        /// <param name="struktur">Struktur</param>
        /// <param name="lieferantID">ID des Lieferanten</param>
        public void Init(Struktur struktur, int lieferantID)
        {
            this.lieferantID = lieferantID;
            // Setting struktur switches all later actions to structure mode.
            this.struktur = struktur;

            this.Nodes.Clear();
            this.Füllen((IList)Struktur.GetListe(this.user, this.struktur.StrukturID), this.Nodes, 0, 2 ,true);
            this.ExpandAll();
            if (SelectedNode == null && Nodes.Count != 0)
            {
                SelectedNode = Nodes[0];
            }
        }

        /// <summary>
        /// Füllt das Control mit Daten
        /// </summary>
        /// <param name="strukturen">Strukturen</param>
        /// <param name="tnc">TreeNode in dem gefüllt wird</param>
        /// <param name="id">ID des Knotens</param>
        /// <param name="level">Level der Ebene</param>
        /// <param name="zumfüllen">Bool für befüllen</param>
        private int Füllen(IList strukturen, TreeNodeCollection tnc, Int32 id , int level , bool zumfüllen)
        {
            // Walks the level-ordered list from index id and adds entries of the current level to
            // tnc; a deeper entry recurses into the children of the node added last, and a
            // shallower one (above level 1) returns i - 1 so that the caller's i++ looks at it
            // again. Entries on level 1 are never added as nodes. Example for levels [1,2,3,2]: 1
            // is skipped, 2 becomes root A, 3 recurses and becomes a child of A, then the inner
            // call returns 2, the outer loop moves on to index 3 and adds a second root.
            var aktTN = tnc;

            for (var i = id; i < strukturen.Count; i++)
            {
                Struktur pos = (Struktur)strukturen[i];

                if (pos.Level > level)
                { 
                    // The returned index is that of the last entry handled inside, so the loop's
                    // i++ goes on with the first entry not yet placed.
                    i=(Füllen(strukturen, aktTN, i, (int)(level + 1),true));
                }
                else if (pos.Level < level && pos.Level > 1)
                {
                    // Hands the shallower entry back to a caller higher up; the condition Level >
                    // 1 keeps level-1 entries from ending a recursion.
                    return (int)(i - 1); 
                }
                else
                if (pos.Level != 1)
                {
                    TreeNode curNode = new TreeNode(pos.Bezeichnung);
                    curNode.Tag = pos.StrukturID;  
                    // Later deeper entries nest under this new node.
                    aktTN = curNode.Nodes;
                    tnc.Add(curNode);
                }
            }

            // At the end of the list this returns Count - 1, so after the caller's i++ the loop
            // stops there as well.
            return (strukturen.Count - 1);
        }
        
        /// <summary>
        /// Füllt die TreeNodeCollection mit dem Inhalt der Liste rekursiv.
        /// </summary>
        /// <param name="kategorien">Daten die mit einzufügen sind.</param>
        /// <param name="tnc">Die TreeNodeCollection</param>
        private int Füllen(IList kategorien, TreeNodeCollection tnc, Int32 id, int level)
        {
            // Same nesting as the structure overload, but the recursion returns the index of the
            // first shallower entry, and the caller takes one off so that its i++ looks at that
            // entry again. Example for levels [2,3,3,2]: index 0 becomes root A; index 1 recurses,
            // and 1 and 2 become children of A; index 3 (level 2) returns 3, the caller sets i =
            // 2, and i++ adds index 3 as a second root. If a level is skipped, the entry nests
            // under the nearest node already added, because aktTN only changes when a node is
            // added.
            TreeNodeCollection aktTN = tnc;

            for (int i = id; i < kategorien.Count; i++)
            {
                Kategorie pos = (Kategorie)kategorien[i];
                
                if (pos.Level > level)
                    i = Füllen(kategorien, aktTN, i, (int)(level + 1))-1;
                else if (pos.Level < level && pos.Level > 1)
                    return i;
                else
                {
                    // Leaves out the entry whose ID equals the category type's value, so that
                    // entry does not show up as a node of its own.
                    if (pos.KategorienID != (int)(EnumWrapper)kategorienTyp)
                    {
                        TreeNode curNode = new TreeNode(pos.Bezeichnung);
                        
                        curNode.Tag = pos.KategorienID;
                        aktTN = curNode.Nodes;
                        tnc.Add(curNode);
                    }
                }
            }
            // Returning Count makes the caller's "- 1" and i++ end its loop as well.
            return kategorien.Count;
        }

        /// <summary>
        /// Das Dialog, welcher im Zuammenspiel mit dem Control verwendet wird
        /// </summary>
        public KategorienEditDialog KategorienEditDialog
        {
            set { this.editDlg = value; }
        }

        /// <summary>
        /// Der UserControl, welcher im Zuammenspiel mit dem Control verwendet wird
        /// </summary>
        public KategorienEditor KategorienEditor
        {
            set { this.editorDlg = value; }
        }

        /// <summary>
        /// Gibt den vollständigen Pfad als string zurück.
        /// </summary>
        public string Path
        {
            get
            {
                // FullPath joins the labels from the root down with the tree's PathSeparator; with
                // nothing selected this is an empty string.
                return this.SelectedNode != null ? SelectedNode.FullPath : "";
            }
        }

        /// <summary>
        /// Gibt den Primarykey des markierten KNotens zurück.
        /// </summary>
        public int NodePK
        {
            get
            {
                // Tag always holds an int record ID for nodes made here. With no selection this
                // returns the type value, which InsertNode reads as "top level".
                return this.SelectedNode != null ? (int)SelectedNode.Tag : (int)(EnumWrapper)kategorienTyp;
            }
        }

        void Expand(Object sender, EventArgs e)
        {
            this.ExpandAll();
        }

        void Collapse(Object sender, EventArgs e)
        {
            this.CollapseAll();
        }

        /// <summary>
        /// Upadt die Anzeige
        /// </summary>
        /// <param name="m">Nachricht welche gesendet wurde</param>
        protected override void DefWndProc(ref Message m)
        {
            // Listen for operating system messages.
            switch (m.Msg)
            {
                // Doppelklicks werden nicht an das Standardverhalten weitergegeben.
                case WM_LBUTTONDBLCLK:
                    // The message is dropped so the native control's default double-click handling
                    // does not run; OnDoubleClick below still starts the label edit and raises
                    // activation.
                    break;
                default :
                    base.DefWndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// Wird bei Doppelklick gefeuert
        /// </summary>
        /// <param name="e">Argunment</param>
        protected override void OnDoubleClick(EventArgs e)
        {
            // Uses the fallback node when there is no selection, for example after WillPopUp
            // cleared it on empty space.
            if (SelectedNode == null && selectednode != null)
            {
                SelectedNode = selectednode;
                selectednode = null;
            }

            base.OnDoubleClick(e);
            if (SelectedNode != null)
            {
                // Starts label editing and also raises ItemActivate; the rename is stored later in
                // AfterEdit.
                SelectedNode.BeginEdit();
                OnItemActivate(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Wird bei Aktivierung gefeuert
        /// </summary>
        /// <param name="sender">benachrichtigter</param>
        /// <param name="e">Argumente</param>
        private void OnItemActivate(Object sender, EventArgs e)
        {
            if (ItemActivate != null) ItemActivate(sender, e);
        }

        /// <summary>
        /// Verarbeitet Tastatureingaben
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Argument mit den Informationen über die gedrückten Tasten</param>
        private void KeyWasPressed(Object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F2:
                case Keys.F4:
                    // Marks the key as handled so it is not processed further.
                    e.Handled = true;
                    RenameSelected();

                    break;
                case Keys.Delete:
                    e.Handled = true;
                    // Deletes using the current kategorienTyp field; the confirmation prompt comes
                    // from DeleteSelected.
                    DeleteSelected(this.kategorienTyp);

                    break;
                case Keys.Insert:
                case Keys.F7:
                    e.Handled = true;
                    New();
                    break;
            }
        }

        /// <summary>
        /// Bei Rechtsklick muss das ContextMenu angepasst werden.
        /// NICHT: Item zuerst selektieren, da sonst ein RootNode selektiert wird!
        /// </summary>
        /// <param name="sender">Wird aufgerufen</param>
        /// <param name="e">Argumente</param>
        private void WillPopUp(Object sender, EventArgs e)
        {
            // Selects the node under the mouse pointer; a click on empty space sets SelectedNode
            // to null, and then the node-bound items below are disabled.
            this.SelectedNode = this.GetNodeAt(this.PointToClient(Control.MousePosition));

            if (SelectedNode == null)
            {
                menuNeu.Enabled = false;
                menuLöschen.Enabled = false;
                menuUmbenennen.Enabled = false;
            }
            else
            {
                menuNeu.Enabled = true;
                // Nodes with Tag 0 cannot be deleted; DeleteSelected also refuses them.
                menuLöschen.Enabled = (int)this.SelectedNode.Tag != 0;
                menuUmbenennen.Enabled = true;
            }
            // Expand all and collapse all are offered only when there are at least two top-level
            // nodes; "New root" and "Assign" stay enabled in every case.
            if (this.Nodes.Count < 2)
            {
                this.menuAllesAufklappen.Enabled = false;
                this.menuAllesZuklappen.Enabled = false;
            }
            else
            {
                this.menuAllesAufklappen.Enabled = true;
                this.menuAllesZuklappen.Enabled = true;
            }
        }

        /// <summary>
        /// Gibt den KategorienTyp aus Kategorien.KategorienTypEnum weiter
        /// </summary>
        public KategorienTyp KategorienTyp
        {
          set
          {
              this.kategorienTyp = value;
          }
        }

        /// <summary>
        /// Nach dem Benennen wird hier geprüft ob der Name erlaubt ist
        /// Außerdem wird der KategorienName und FullPath geupdated.
        /// </summary>
        /// <param name="sender">Sender der Notification</param>
        /// <param name="e">Nachricht</param>
        private void AfterEdit(Object sender, NodeLabelEditEventArgs e)
        {
            // Label is null when the edit ended without a change; nothing is stored then.
            if (e.CancelEdit || e.Label == null) return;

            if (struktur != null)
            {
                try
                {
                    // Loads the structure entry by the node's ID, renames it in the database and
                    // then copies the new name and full path into the matching entries of the
                    // editor's list.
                    Struktur k = new Struktur(user, (int)e.Node.Tag);
                    k.Rename(e.Label == null ? e.Node.Text : e.Label);

                    if (editorDlg != null && editorDlg.strukturListe != null)
                    {
                        foreach (Struktur kat in editorDlg.strukturListe.Items)
                            if (kat.StrukturID == k.StrukturID)
                            {
                                kat.Bezeichnung = k.Bezeichnung;
                                kat.FullPath = k.FullPath;
                            }
                    }

                    UpdateDialog();
                }
                catch (ApplicationException ex)
                {
                    // After a rejected name the user is told why, and editing starts again on the
                    // same node so a new name can be tried.
                    WindowsControlLibrary.FenvitoEvents.Notification(ex);
                    e.Node.BeginEdit();
                }
            }
            else
            {

                // The category is loaded outside the try, so a failure while loading is not caught
                // by the handler below.
                Kategorie k = new Kategorie(user, (int)e.Node.Tag);
                try
                {  k.Rename(e.Label == null ? e.Node.Text : e.Label);               
                    
                    if (editorDlg != null && editorDlg.kategorienListe != null)
                    {
                        foreach (Kategorie kat in editorDlg.kategorienListe.Items)
                            if (kat.ID == k.ID) { kat.Bezeichnung = k.Bezeichnung; kat.FullPath = k.FullPath; }
                    }
                    UpdateDialog();
                }
                catch (ApplicationException ex)
                {
                    WindowsControlLibrary.FenvitoEvents.Notification(ex);
                    // Cancels the typed label and puts back the stored name before editing starts
                    // again.
                    e.CancelEdit = true;

                    e.Node.Text = k.Bezeichnung;

                    e.Node.BeginEdit();
                }
            }
        }

        bool Löschen(int pk, KategorienTyp KT)
        {
            // With no selection this reports success without deleting anything.
            if (SelectedNode == null) return true;
            try
            {       
                // The result of Kategorie.Delete is passed back; any exception is shown in a
                // message box and counts as failure.
                if (new Kategorie(user, pk).Delete(KT))  return true;
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Sprachtools.S_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return false;
        }

        bool Löschen(int pk)
        {
            if (SelectedNode == null) return true;
            try
            {
                // Only the in-use constraint error is caught and reported here; other exceptions
                // go on to the caller.
                if (new Struktur(this.user, pk).Löschen(this.struktur))  return true;
                return false;

            }
            catch (FenvitoConstraintException)
            {
                WindowsControlLibrary.FenvitoEvents.Notification(WindowsControlLibrary.Globalization.Sprachtools.Translate("Die Kategorie kann nicht gelöscht werden, da sie bereits verwendet wird."));
            }

            return false;
        }

        /// <summary>
        /// Returns the selected node, otherwise the first root, otherwise null; insert, rename and
        /// delete all act on this node.
        /// </summary>
        private TreeNode Current()
        {
            if (SelectedNode != null) return SelectedNode;
            if (Nodes.Count != 0) return Nodes[0];
            return null;
        }

        private void TreeItemContext_NewRoot(Object sender, EventArgs e)
        {
            if (struktur != null)
            {
                // Using the type value as parent ID makes InsertNode add the new node at top
                // level.
                InsertNode(Kategorie.NeuerStamm, (int)(EnumWrapper)this.struktur.strukturtyp, true);
            }
            else
            {
                InsertNode(Kategorie.NeuerStamm, (int)(EnumWrapper)this.kategorienTyp, false);
            }
        }

        private void UpdateDialog()
        {
            // Only one target is refreshed: the edit dialog if one is set, otherwise the editor.
            if (editDlg != null)
                editDlg.AktualisiereAnderesTreeView(this);
            else if (editorDlg != null)
                editorDlg.Laden();
        }

        public void New()
        {
            if (SelectedNode == null && selectednode != null)
            {
                SelectedNode = selectednode;
                selectednode = null;
            }

            // Without a selected or fallback node nothing is created, so New never adds a
            // top-level node; that is done by the "new root" menu entry.
            if (SelectedNode == null)
                return;

            // Creates a child of the selected node with the default group name; structure or
            // category mode follows the struktur field.
            InsertNode(Kategorie.NeueGruppe, (int)Current().Tag, struktur != null);
        }

        /// <summary>
        /// Inserted einen TreeNode im TreeView und erstellt eine neue Kategorie.
        /// </summary>
        /// <param name="bez">Bezeichnung bzw. Name der Kategorie.</param>
        /// <param name="parentID">PK der die vorhandene Kategorie.</param>
        public void InsertNode(String bez, int parentID , bool strukturkat)
        {
            // The record is created in the database first, so the node is added only once AddChild
            // has returned the new ID.
            try
            {
                if (strukturkat)
                {
                    Struktur k = new Struktur(user, parentID);
                    TreeNode node = new TreeNode(bez);
                    Struktur ki = k.AddChild(node.Text);

                    // If the parent ID is the type value, the node goes to top level; otherwise it
                    // goes under Current(), so the caller must make sure Current() is the node
                    // with ID parentID.
                    if (parentID == (int)(EnumWrapper)this.struktur.strukturtyp) Nodes.Add(node);
                    else { Current().Nodes.Add(node); Current().Expand(); }

                    node.Tag = ki.StrukturID;
                    // Starts editing the default name at once; AfterEdit then stores the name the
                    // user types.
                    node.BeginEdit();
                    UpdateDialog();
                }
                else
                {
                    Kategorie k = new Kategorie(user, parentID);
                    TreeNode node = new TreeNode(bez);

                    Kategorie ki = k.AddChild(node.Text, lieferantID);

                    if (parentID == (int)(EnumWrapper)kategorienTyp) Nodes.Add(node);
                    else { Current().Nodes.Add(node); Current().Expand(); }

                    node.Tag = ki.KategorienID;
                    node.BeginEdit();
                    UpdateDialog();
                }
            }
            catch
            {
                // Any failure, in the database or in the tree, ends here with one general message
                // and no exception thrown.
                WindowsControlLibrary.FenvitoEvents.Notification(WindowsControlLibrary.Globalization.Sprachtools.Translate("Die Kategorie konnte nicht erstellt werden."));
            }
        }

        /// <summary>
        /// Inserted einen TreeNode im TreeView und erstellt eine neue Kategorie.
        /// </summary>
        /// <param name="bez">Bezeichnung bzw. Name der Kategorie.</param>
        /// <param name="parentID">PK der die vorhandene Kategorie.</param>
        public string InsertNodeImport(String bez, int parentID, bool struktur)
        {
            // Works like InsertNode but starts no label edit and does not refresh the dialog; it
            // returns the new ID as text, or "" on failure.
            try
            {
                if (struktur)
                {
                    Struktur k = new Struktur(user, parentID);
                    TreeNode node = new TreeNode(bez);
                    Struktur ki = k.AddChild(node.Text);

                    // The bool parameter struktur hides the field, so the field has to be reached
                    // through this.struktur here.
                    if (parentID == (int)(EnumWrapper)this.struktur.strukturtyp) Nodes.Add(node);
                    else { Current().Nodes.Add(node); Current().Expand(); }

                    node.Tag = ki.StrukturID;

                    return ki.StrukturID.ToString();
                }
                else
                {
                    Kategorie k = new Kategorie(user, parentID);
                    TreeNode node = new TreeNode(bez);

                    Kategorie ki = k.AddChild(node.Text, lieferantID);

                    if (parentID == (int)(EnumWrapper)kategorienTyp) Nodes.Add(node);
                    else { Current().Nodes.Add(node); Current().Expand(); }

                    node.Tag = ki.KategorienID;

                    return ki.KategorienID.ToString();
                }
            }
            catch
            {
                WindowsControlLibrary.FenvitoEvents.Notification(WindowsControlLibrary.Globalization.Sprachtools.Translate("Die Kategorie konnte nicht erstellt werden."));
                return "";
            }
        }


        /// <summary>
        /// Works like InsertNode and also hands the new node to the caller through tr; if creation
        /// fails, tr keeps its old value.
        /// </summary>
        public void InsertNode(String bez, int parentID, ref TreeNode tr, bool strukturkat)
        {
            try
            {
                if (strukturkat)
                {
                    Struktur k = new Struktur(user, parentID);
                    TreeNode node = new TreeNode(bez);
                    Struktur ki = k.AddChild(node.Text);

                    if (parentID == (int)(EnumWrapper)this.struktur.strukturtyp) Nodes.Add(node);
                    else { Current().Nodes.Add(node); Current().Expand(); }

                    node.Tag = ki.StrukturID;
                    // tr is set before BeginEdit, so the caller gets the node while its label is
                    // still being edited.
                    tr = node;
                    node.BeginEdit();
                    UpdateDialog();
                }
                else
                {
                    Kategorie k = new Kategorie(user, parentID);
                    TreeNode node = new TreeNode(bez);

                    Kategorie ki = k.AddChild(node.Text, lieferantID);

                    if (parentID == (int)(EnumWrapper)kategorienTyp) Nodes.Add(node);
                    else { Current().Nodes.Add(node); Current().Expand(); }

                    node.Tag = ki.KategorienID;
                    tr = node;
                    node.BeginEdit();
                    UpdateDialog();
                }
            }
            catch
            {
                WindowsControlLibrary.FenvitoEvents.Notification(WindowsControlLibrary.Globalization.Sprachtools.Translate("Die Kategorie konnte nicht erstellt werden."));
            }
        }

        private void TreeItemContext_New(Object sender, EventArgs e)
        {
            New();
        }

        /// <summary>
        /// Löscht den Selektierten TreeNode sofern verwendet.
        /// </summary>
        public void DeleteSelected(KategorienTyp KT)
        {
            if (SelectedNode == null && selectednode != null)
            {
                SelectedNode = selectednode;
                selectednode = null;
            }

            if (SelectedNode == null)
                return;

            // Nodes with Tag 0 are never deleted, which matches the disabled menu item.
            if ((int)this.SelectedNode.Tag == 0) return;

            if (MessageBox.Show(this, WindowsControlLibrary.Globalization.Sprachtools.Translate("Möchten Sie diese Kategorie wirklich löschen?"), WindowsControlLibrary.Globalization.Sprachtools.Translate("Kategorie löschen"), MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                bool ok = true;

                if (struktur != null)
                {
                    if (editorDlg != null && editorDlg.strukturListe != null)
                    {
                        // Before the database delete, every entry in the deleted entry's subtree
                        // is removed from the editor's list. Using nested-set bounds, the query
                        // takes all rows of the same root with lft >= Left and rgt <= Right; with
                        // Left 2 and Right 7 that is the entry itself and everything below it.
                        Struktur k = new Struktur(user, (int)Current().Tag);
                        if (k != null)
                        {
                            using (IDataReaderEx rd = user.Datenbankverbindung.getResultReaderEx("SELECT StrukturTypID AS ID FROM strukturtyp WHERE " +
                                "lft>=" + k.Left.ToString() + " AND rgt<=" + k.Right.ToString() + " AND root=" + k.Root.ToString()))
                            while (rd.Read()) // geht alle inkludierten Datensätze dur - für Multiedit
                                {
                                    int id = rd.GetInt32("ID");
                                    Struktur l = editorDlg.strukturListe.Contains(id);
                                    if (l != null) editorDlg.strukturListe.Remove(l, true);
                                }
                        }
                    }
                    // The tree node, and with it its child nodes, is removed only when the
                    // database delete succeeded.
                    if (Löschen((int)Current().Tag))
                    {
                        Current().Remove();
                    }
                    else
                    {
                        ok = false;
                    }
                }
                else
                {
                    if (editorDlg != null && editorDlg.kategorienListe != null)
                    {
                        Kategorie k = new Kategorie(user, (int)Current().Tag);
                        if (k != null)
                        {
                            // Self-join over the nested-set columns: it takes every category of
                            // the same root whose lft/rgt lie inside those of the selected
                            // category, which is the category and all its descendants, and removes
                            // each from the editor's list.
                            using (IDataReaderEx rd = this.user.Datenbankverbindung.getResultReaderEx("SELECT alle.KategorienID AS ID FROM kategorien this JOIN kategorien alle ON this.root=alle.root " +
                                "WHERE alle.lft>=this.lft AND alle.rgt<=this.rgt AND this.KategorienID=" + k.ID.ToString() + " AND alle.root=" + k.Root.ToString()))
                                while (rd.Read())
                                {
                                    int id = rd.GetInt32("ID");
                                    Kategorie l = editorDlg.kategorienListe.Items.TryGetValue(id);
                                    if (l != null) editorDlg.kategorienListe.Remove(l, false);
                                }
                        }
                    }
                    // Passes on the type given to DeleteSelected, which may differ from the field
                    // when called from outside.
                    if (Löschen((int)Current().Tag, KT))
                    {
                        Current().Remove();
                    }
                    else
                    {
                        ok = false;
                    }
                }

                // The dialog is refreshed only after a successful delete.
                if (ok)
                    UpdateDialog();
            }
        }

        public void RenameSelected()
        {
            if (SelectedNode == null && selectednode != null)
            {
                SelectedNode = selectednode;
                selectednode = null;
            }

            if (SelectedNode == null)
                return;

            // Starts label editing only; the new name is stored in AfterEdit once editing ends.
            Current().BeginEdit();
        }

        private void TreeItemContext_Löschen(Object sender, EventArgs e)
        {
            // The menu item always deletes using the field's current category type.
            DeleteSelected(kategorienTyp);
        }

        private void TreeItemContext_Umbenennen(Object sender, EventArgs e)
        {
            RenameSelected();
        }
        protected override void Dispose(bool disposing)
        {
            // Frees the container that owns the image list before the base class releases the
            // window.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }
        #region Vom Designer generierter Code

        /// <summary>
        /// Loads the node images from the resources; with ImageIndex and SelectedImageIndex both 0,
        /// every node shows the first image whether selected or not.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(KategorienTreeView));
            imageList1 = new ImageList(components);
            // 
            // KategorienTreeView
            // 
            imageList1.ColorDepth = ColorDepth.Depth8Bit;
            imageList1.ImageSize = new Size(16, 16);
            imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = Color.Transparent;
            this.ImageIndex = 0;
            this.ImageList = imageList1;
            this.LabelEdit = true;

            this.SelectedImageIndex = 0;
        }
        #endregion
    }
}

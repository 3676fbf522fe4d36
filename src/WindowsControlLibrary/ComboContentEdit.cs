/*
 * Shows the rows of the table an editable combo box draws on, as text plus integer id, in an
 * editable list, and writes each add, rename and delete straight to the database. The constructor
 * loads the rows and stores each id in the item's Tag; a null Tag marks an item typed in but not
 * yet saved. Label editing runs from listView_BeforeLabelEdit to listView_AfterLabelEdit: the
 * first sets labelEditing and removes the accept button, the second clears the flag, saves, and
 * restores the button. While labelEditing is set, ProcessCmdKey passes keys on instead of running
 * commands.
 */
namespace WindowsControlLibrary
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Fenvito.Globalization;
    using DatabaseLibrary;
    using DatabaseLibrary.Base;
    using WindowsControlLibrary.SpecialControls;

    /// <summary>
    /// Zusammenfassung für ComboContentEdit.
    /// </summary>
    public class ComboContentEdit : Form
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Neu-Button
        /// </summary>
        protected Button buNeu;
        /// <summary>
        /// Löschen-Button
        /// </summary>
        protected Button buLöschen;
        /// <summary>
        /// Dialog-OK
        /// </summary>
        protected Button buOK;
        /// <summary>
        /// Bearbeiten-Button
        /// </summary>
        protected Button buBearbeiten;
        /// <summary>
        /// Editierbare ListView mit den Einträgen der ComboBox
        /// </summary>
        protected FenvitoListView listView;
        /// <summary>
        /// Einzige Spalte im <c>listView</c>
        /// </summary>
        protected ColumnHeader columnHeader1;
        /// <summary>
        /// <c>imageList</c>
        /// </summary>
        protected ImageList imageList1;
        /// <summary>
        /// referenzierte ComboBox
        /// </summary>
        protected EditableComboBox ecob;
        /// <summary>
        /// Set to true by buNeu_Click and readable or settable through IsNew; no method here sets
        /// it back to false.
        /// </summary>
        private bool isNew;
        /// <summary>
        /// True while a label in <c>listView</c> is being edited.
        /// </summary>
        private bool labelEditing;

        /// <summary>
        /// Bereinigung aller verwendeten Ressourcen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns only the image list; the buttons and list view are disposed by
            // base.Dispose through the Controls collection.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            System.ComponentModel.ComponentResourceManager manager =
                new System.ComponentModel.ComponentResourceManager(typeof (ComboContentEdit));
            this.buNeu = new Button();
            this.imageList1 = new ImageList(this.components);
            this.buLöschen = new Button();
            this.buOK = new Button();
            this.buBearbeiten = new Button();
            this.listView = new FenvitoListView();
            this.columnHeader1 = new ColumnHeader();
            base.SuspendLayout();
            this.buNeu.ImageAlign = ContentAlignment.MiddleLeft;
            this.buNeu.ImageIndex = 0;
            this.buNeu.ImageList = this.imageList1;
            this.buNeu.Location = new System.Drawing.Point(0, 0);
            this.buNeu.Name = "buNeu";
            this.buNeu.Size = new Size(80, 0x18);
            this.buNeu.TabIndex = 1;
            this.buNeu.Text = "Neu";
            this.buNeu.TextAlign = ContentAlignment.MiddleRight;
            this.buNeu.Click += new EventHandler(this.buNeu_Click);
            this.imageList1.ImageStream = (ImageListStreamer) manager.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.buLöschen.Image = (Image) manager.GetObject("buLöschen.Image");
            this.buLöschen.ImageAlign = ContentAlignment.MiddleLeft;
            this.buLöschen.Location = new System.Drawing.Point(160, 0);
            this.buLöschen.Name = "buLöschen";
            this.buLöschen.Size = new Size(80, 0x18);
            this.buLöschen.TabIndex = 5;
            this.buLöschen.Text = "Löschen";
            this.buLöschen.TextAlign = ContentAlignment.MiddleRight;
            this.buLöschen.Click += new EventHandler(this.buLöschen_Click);
            this.buOK.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            this.buOK.DialogResult = DialogResult.OK;
            this.buOK.ImageAlign = ContentAlignment.MiddleLeft;
            this.buOK.Location = new System.Drawing.Point(240, 0xd8);
            this.buOK.Name = "buOK";
            this.buOK.Size = new Size(0x52, 0x18);
            this.buOK.TabIndex = 7;
            this.buOK.Text = "Schließen";
            this.buBearbeiten.Image = (Image) manager.GetObject("buBearbeiten.Image");
            this.buBearbeiten.ImageAlign = ContentAlignment.MiddleLeft;
            this.buBearbeiten.Location = new System.Drawing.Point(80, 0);
            this.buBearbeiten.Name = "buBearbeiten";
            this.buBearbeiten.Size = new Size(80, 0x18);
            this.buBearbeiten.TabIndex = 9;
            this.buBearbeiten.Text = "Bearbeiten";
            this.buBearbeiten.TextAlign = ContentAlignment.MiddleRight;
            this.buBearbeiten.Click += new EventHandler(this.buBearbeiten_Click);
            this.listView.AllowColumnReorder = true;
            this.listView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listView.BackColor = SystemColors.Window;
            this.listView.Columns.AddRange(new ColumnHeader[] {this.columnHeader1});
            this.listView.ForeColor = SystemColors.ControlText;
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.HeaderStyle = ColumnHeaderStyle.None;
            this.listView.HideSelection = false;
            this.listView.LabelEdit = true;
            this.listView.Location = new System.Drawing.Point(0, 0x20);
            this.listView.MultiSelect = true;
            this.listView.Name = "listView";
            this.listView.Protected = false;
            this.listView.Size = new Size(0x148, 0xb0);
            this.listView.TabIndex = 10;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = View.Details;
            this.listView.AfterLabelEdit += new LabelEditEventHandler(this.listView_AfterLabelEdit);
            this.listView.BeforeLabelEdit += new LabelEditEventHandler(this.listView_BeforeLabelEdit);
            this.listView.ItemActivate += new EventHandler(this.listView_ItemActivate);
            this.listView.SelectedIndexChanged += new EventHandler(this.listView_SelectedIndexChanged);
            this.columnHeader1.Width = 200;
            this.AcceptButton = this.buOK;
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(0x148, 0xf8);
            base.Controls.Add(this.listView);
            base.Controls.Add(this.buOK);
            base.Controls.Add(this.buBearbeiten);
            base.Controls.Add(this.buLöschen);
            base.Controls.Add(this.buNeu);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "ComboContentEdit";
            this.ShowInTaskbar = false;
            base.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Gibt an ob es sich um einen neuen Wert oder einen zu ändernden handelt
        /// </summary>
        public bool IsNew
        {
            get => this.isNew;
            set => this.isNew = value;
        }

        /// <summary>
        /// The chart of accounts setting of the combo box (table buchungstext), given by the combo box.
        /// </summary>
        public bool SKRKolumbienEingestellt { get; set; }

        /// <summary>
        /// Geschütztet Standard-Konstruktor
        /// </summary>
        protected ComboContentEdit()
        {
            // Builds only the controls and leaves ecob null, so a subclass using this constructor
            // must set ecob before the delete or label-edit handlers run.
            this.InitializeComponent();
        }

        /// <summary>
        /// Konstruktor für einen Dialog, der das <c>EditableComboBox</c>-Objekt verwaltet
        /// </summary>
        /// <param name="ecob"></param>
        public ComboContentEdit(EditableComboBox ecob)
        {
            this.ecob = ecob;
            this.InitializeComponent();
            // Column 0 of each result row is the shown text and column 1 the id; ecob.appendix is
            // appended as it stands after the table name.
            var ar = Benutzerverwaltung.User.Current.Datenbankverbindung.getmore(
                "select " + ecob.textCol + "," + ecob.idCol + " from " + ecob.table + " " +
                this.ecob.appendix + "");
            this.listView.Items.Clear();
            foreach (IList temp in ar)
            {
                var i = new ListViewItem(temp[0].ToString());
                // The id is parsed from its string form and stored as a boxed int, which the later
                // (int) casts depend on; for example a row ("Stück", 7) gives an item with text
                // "Stück" and Tag 7, and an id that is not an integer throws FormatException out
                // of the constructor.
                i.Tag = int.Parse(temp[1].ToString());
                this.listView.Items.Add(i);
                // The comparison is exact, and since MultiSelect is on, every item whose text
                // equals the combo box's current text ends up selected.
                if (i.Text == ecob.Text)
                {
                    i.Selected = true;
                }
            }
            this.Text = "{0} bearbeiten".Translate(ecob.description);
            this.CenterToScreen();
        }

        #region Ereignisbehandlung

        /// <summary>
        /// Ereignisbehandlung OnSizeChanged
        /// </summary>
        /// <param name="e">SizeChanged-EventArguments</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // Keeps the single header-less column as wide as the list minus a vertical scroll bar;
            // with the list at its initial width of 328 and a 17-pixel scroll bar, the column
            // becomes 311 wide.
            this.columnHeader1.Width = this.listView.Width - SystemInformation.VerticalScrollBarWidth;
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Tastendruecke Verarbeiten.
        /// </summary>
        /// <param name="msg">aufgetretene Keyboardmessage</param>
        /// <param name="keyData">Key-Data</param>
        /// <returns>True, wenn der Tastendruck abgefangen wurde</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // While a label is being edited, Delete, Escape, Insert and F2 must reach the edit box
            // rather than delete entries, close the dialog or start another edit.
            if (this.labelEditing)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
            // With nothing selected, buLöschen_Click returns at once, so Delete then has no
            // effect.
            if (keyData == Keys.Delete)
            {
                this.buLöschen_Click(this, new EventArgs());
            }
            else if (keyData == Keys.Escape)
            {
                this.Close();
            }
            else if ((keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Neu)) || (keyData == Keys.Insert))
            {
                // buNeu_Click reads neither sender nor event args, so passing null for both is
                // enough.
                this.buNeu_Click(null, null);
            }
            else if ((keyData == Keys.F2) ||
                     (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Bearbeiten)))
            {
                this.buBearbeiten_Click(this, new EventArgs());
            }

            // The base result is returned even for a key handled above, so that key also goes
            // through the form's normal processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region Eventhandler

        /// <summary>
        /// Ereignisbehandlung --&gt; Neuer Eintrag
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">EventArguments</param>
        protected void buNeu_Click(object sender, EventArgs e)
        {
            // The new item has a null Tag, which listView_AfterLabelEdit takes as the sign that
            // the text still has to be inserted.
            var i = new ListViewItem();
            this.listView.Items.Add(i);
            // Windows' LVM_EDITLABEL makes the edited item the one selected and focused; Mono's BeginEdit
            // doesn't, and with nothing selected FenvitoListView takes Enter to move on: the edit never ends.
            this.listView.SelectedItems.Clear();
            i.Selected = i.Focused = true;
            i.BeginEdit();
            this.isNew = true;
        }

        /// <summary>
        /// Ereignisbehandlung --&gt; Eintrag löschen
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">EventArguments</param>
        protected virtual void buLöschen_Click(object sender, EventArgs e)
        {
            if (this.listView.SelectedItems.Count == 0)
            {
                return;
            }
            // One confirmation covers all selected items.
            if (MessageBox.Show("Eintrag wirklich löschen?".Translate(), "Bestätigen".Translate(),
                                MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                foreach (ListViewItem temp in this.listView.SelectedItems)
                {
                    try
                    {
                        // An item that was never saved has a null Tag and is only removed from the
                        // list, without a database call.
                        if (temp.Tag != null)
                        {
                            int id = (int) temp.Tag;

                            Benutzerverwaltung.User.Current.Datenbankverbindung.nonquery(
                                "delete from " + this.ecob.table + " where " + this.ecob.idCol + "=" + id + "");
                        }
                        // Reached only after the delete succeeded; on the constraint exception the
                        // item stays listed, the user is notified, and the loop moves on to the
                        // next item, while any other exception leaves the method.
                        this.listView.Items.Remove(temp);
                    }
                        #region Catch-Anweisungen

                    catch (FenvitoConstraintException)
                    {
                        FenvitoEvents.Notification(
                            "Der Eintrag kann nicht gelöscht werden da er bereits verwendet wird.".Translate());
                    }

                        #endregion
                }
            }
        }

        /// <summary>
        /// Ereignisbehandlung --> in der Liste nach oben verschieben
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">EventArguments</param>
        protected void buHoch_Click(object sender, EventArgs e)
        {
            // Moves the focused item, which need not be selected, up one place; only the list
            // order changes, and nothing is written to the database.
            if (this.listView.FocusedItem == null)
            {
                return;
            }
            int index = this.listView.FocusedItem.Index;
            // The first item cannot move up.
            if (index == 0)
            {
                return;
            }
            var tmp = this.listView.FocusedItem;
            this.listView.Items.Remove(tmp);
            // Example: a focused item at index 3 is removed and reinserted at 2, then becomes the
            // only selected and focused item.
            this.listView.Items.Insert(index - 1, tmp);
            foreach (ListViewItem li in this.listView.SelectedItems)
            {
                li.Selected = false;
            }
            this.listView.Items[index - 1].Focused = true;
            this.listView.Items[index - 1].Selected = true;
        }

        /// <summary>
        /// Ereignisbehandlung --> in der Liste nach unten verschieben
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">EventArguments</param>
        protected void buRunter_Click(object sender, EventArgs e)
        {
            // An empty list has no focused item, so this check also covers it.
            if (this.listView.FocusedItem == null)
            {
                return;
            }
            int index = this.listView.FocusedItem.Index;
            // The last item cannot move down.
            if (index == (this.listView.Items.Count - 1))
            {
                return;
            }
            var tmp = this.listView.FocusedItem;
            this.listView.Items.Remove(tmp);
            this.listView.Items.Insert(index + 1, tmp);
            foreach (ListViewItem li in this.listView.SelectedItems)
            {
                li.Selected = false;
            }
            this.listView.Items[index + 1].Focused = true;
            this.listView.Items[index + 1].Selected = true;
        }

        /// <summary>
        /// Ereignisbehandlung --> einen Eintrag Bearbeiten
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">EventArguments</param>
        protected void buBearbeiten_Click(object sender, EventArgs e)
        {
            // Edits the focused item, not necessarily a selected one; the list takes focus first
            // so the edit box opens in it, and BeginEdit relies on LabelEdit, which
            // InitializeComponent sets to true.
            if (this.listView.FocusedItem != null)
            {
                this.listView.Focus();
                this.listView.FocusedItem.BeginEdit();
            }
        }

        /// <summary>
        /// Ereignisbehandlung --> Editierung einer Zelle in der ListView abgeschlossen
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">EventArguments</param>
        protected void listView_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Cleared before any early return so that shortcut keys work again even when the edit
            // is cancelled.
            this.labelEditing = false;
            // Escape gives a null label and a cleared field gives an empty one; either way the
            // text stays as it was and nothing is written.
            if ((e.Label == "") || (e.Label == null))
            {
                e.CancelEdit = true;
                return;
            }
            // neuer eintrag
            if (this.listView.Items[e.Item].Tag == null)
            {
                // If the combo box refuses the text, the edit is cancelled and the item is removed
                // from the list, so no unsaved entry stays behind.
                if (!this.ecob.AddText(e.Label))
                {
                    e.CancelEdit = true;
                    this.listView.Items.Remove(this.listView.Items[e.Item]);
                }
                else
                {
                    // The id of the new row is read from the combo box right after a successful
                    // AddText.
                    this.listView.Items[e.Item].Tag = this.ecob.id;
                }
            }
            else
            {
                // A rename sets textCol of the row whose idCol equals the item's id; since the
                // edit is not cancelled, the item shows the new text.
                int id = (int) this.listView.Items[e.Item].Tag;
                Benutzerverwaltung.User.Current.Datenbankverbindung.UpdateValues(this.ecob.table,
                    this.ecob.idCol + "=" + id,
                    new Parameter(this.ecob.textCol, e.Label));
            }
            // Enter closes the dialog through buOK again once no label is being edited.
            this.AcceptButton = this.buOK;
        }

        /// <summary>
        /// Ereignisbehandlung --> Editierung beginnen
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">EventArguments</param>
        protected void listView_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Without an accept button, Enter ends the label edit instead of triggering buOK,
            // which would close the dialog with OK.
            this.AcceptButton = null;
            this.labelEditing = true;
        }

        /// <summary>
        /// Eintrag aktivieren
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">EventArguments</param>
        protected void listView_ItemActivate(object sender, EventArgs e)
        {
            // Activating an item starts editing the focused item, just as the edit button and F2
            // do.
            this.buBearbeiten_Click(this, new EventArgs());
        }

        /// <summary>
        /// Eintrag in der Liste wurde geändert
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">EventArguments</param>
        protected void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Delete and edit need a selection; buNeu stays enabled.
            bool enabled = this.listView.SelectedItems.Count != 0;
            this.buLöschen.Enabled = enabled;
            this.buBearbeiten.Enabled = enabled;
        }

        #endregion
    }
}

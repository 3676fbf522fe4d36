/*
 * Edits which roles an owner holds and which rights each role grants or denies. Roles from
 * Roles.list are split across two list views: the left one holds assigned roles with a formatted
 * rights column, and the right one holds the rest. Buttons and item activation move roles between
 * the lists, and the rights checkboxes and "Alles" buttons edit the selected assigned roles. Each
 * change updates the item's int Tag (low byte role id, high byte rights) and blobRollenRechte, a
 * flat array of (id, rights) byte pairs, through AddRole, DeleteRole and ModifyRole, which raise
 * RoleChanged. Callers set arrayRollenRechte, then call MaskenLaden to rebuild the lists, and use
 * editiermodus to lock or unlock the inputs.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WindowsControlLibrary;
using CallaTia;
using WindowsControlLibrary.Benutzerverwaltung;

namespace Benutzerverwaltung
{
    /// <summary>
    /// The checkbox Tag strings are the rights bits: granted Read 1, Write 2, Create 4 and Delete
    /// 8, and denied counterparts 16, 32, 64 and 128. Each denied bit is its granted bit shifted
    /// left by four.
    /// </summary>
    public class RollenRechte : FenvitoUserControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Holds the denied-rights boxes (high nibble) plus button1, which sets all four denied
        /// bits at once.
        /// </summary>
        private System.Windows.Forms.GroupBox gbRollenRechte_D;
        internal WindowsControlLibrary.FenvitoCheckBox cbRoleDelete_D;
        internal WindowsControlLibrary.FenvitoCheckBox cbRoleRead_D;
        internal WindowsControlLibrary.FenvitoCheckBox cbRoleWrite_D;
        internal WindowsControlLibrary.FenvitoCheckBox cbRoleCreate_D;
        /// <summary>
        /// Holds the granted-rights boxes (low nibble) plus button3, which sets all four granted
        /// bits at once.
        /// </summary>
        private System.Windows.Forms.GroupBox gbRollenRechte_A;
        internal WindowsControlLibrary.FenvitoCheckBox cbRoleDelete_A;
        internal WindowsControlLibrary.FenvitoCheckBox cbRoleRead_A;
        internal WindowsControlLibrary.FenvitoCheckBox cbRoleWrite_A;
        internal WindowsControlLibrary.FenvitoCheckBox cbRoleCreate_A;
        /// <summary>
        /// Assigned roles. The second column shows Roles.Format of the rights, and Tag = id |
        /// rights &lt;&lt; 8. Activating an item runs zbMinusRolle_Click.
        /// </summary>
        private WindowsControlLibrary.FenvitoListView zlvRollen1;
        /// <summary>
        /// Unassigned roles. Activating an item runs zbPlusRolle_Click.
        /// </summary>
        private WindowsControlLibrary.FenvitoListView zlvRollen2;
        private System.Windows.Forms.ColumnHeader chRechte;
        private WindowsControlLibrary.FenvitoButton zbAlleRollen;
        private WindowsControlLibrary.FenvitoButton zbKeineRollen;
        private WindowsControlLibrary.FenvitoButton zbMinusRolle;
        private WindowsControlLibrary.FenvitoButton zbPlusRolle;
        private System.Windows.Forms.ColumnHeader chRollen2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ColumnHeader chRollen1;

        /// <summary>
        /// Backing field of editiermodus. The selection handler reads it through the property to
        /// decide whether to unlock the rights boxes.
        /// </summary>
        private bool editierModus;

        /// <summary>
        /// Methode zum Freigeben aller verwendeten Ressourcen.
        /// </summary>
        /// <param name="disposing">True wenn verwaltete Ressourcen gelöscht werden sollen, ansonsten false</param>
        protected override void Dispose(bool disposing)
        {
            // Only the component container is disposed here; child controls are released by
            // base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RollenRechte));
            this.gbRollenRechte_D = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.cbRoleDelete_D = new WindowsControlLibrary.FenvitoCheckBox();
            this.cbRoleRead_D = new WindowsControlLibrary.FenvitoCheckBox();
            this.cbRoleWrite_D = new WindowsControlLibrary.FenvitoCheckBox();
            this.cbRoleCreate_D = new WindowsControlLibrary.FenvitoCheckBox();
            this.gbRollenRechte_A = new System.Windows.Forms.GroupBox();
            this.button3 = new System.Windows.Forms.Button();
            this.cbRoleDelete_A = new WindowsControlLibrary.FenvitoCheckBox();
            this.cbRoleRead_A = new WindowsControlLibrary.FenvitoCheckBox();
            this.cbRoleWrite_A = new WindowsControlLibrary.FenvitoCheckBox();
            this.cbRoleCreate_A = new WindowsControlLibrary.FenvitoCheckBox();
            this.zbKeineRollen = new WindowsControlLibrary.FenvitoButton();
            this.zbAlleRollen = new WindowsControlLibrary.FenvitoButton();
            this.zbMinusRolle = new WindowsControlLibrary.FenvitoButton();
            this.zbPlusRolle = new WindowsControlLibrary.FenvitoButton();
            this.zlvRollen2 = new WindowsControlLibrary.FenvitoListView();
            this.chRollen2 = new System.Windows.Forms.ColumnHeader();
            this.zlvRollen1 = new WindowsControlLibrary.FenvitoListView();
            this.chRollen1 = new System.Windows.Forms.ColumnHeader();
            this.chRechte = new System.Windows.Forms.ColumnHeader();
            this.gbRollenRechte_D.SuspendLayout();
            this.gbRollenRechte_A.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbRollenRechte_D
            // 
            this.gbRollenRechte_D.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.gbRollenRechte_D.Controls.Add(this.button1);
            this.gbRollenRechte_D.Controls.Add(this.cbRoleDelete_D);
            this.gbRollenRechte_D.Controls.Add(this.cbRoleRead_D);
            this.gbRollenRechte_D.Controls.Add(this.cbRoleWrite_D);
            this.gbRollenRechte_D.Controls.Add(this.cbRoleCreate_D);
            this.gbRollenRechte_D.Location = new System.Drawing.Point(0, 480);
            this.gbRollenRechte_D.Name = "gbRollenRechte_D";
            this.gbRollenRechte_D.Size = new System.Drawing.Size(584, 40);
            this.gbRollenRechte_D.TabIndex = 72;
            this.gbRollenRechte_D.TabStop = false;
            this.gbRollenRechte_D.Text = " Rechte entzogen";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(424, 13);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(40, 20);
            this.button1.TabIndex = 62;
            this.button1.Text = "Alles";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // cbRoleDelete_D
            // 
            this.cbRoleDelete_D.Location = new System.Drawing.Point(320, 16);
            this.cbRoleDelete_D.Name = "cbRoleDelete_D";
            this.cbRoleDelete_D.Size = new System.Drawing.Size(96, 20);
            this.cbRoleDelete_D.TabIndex = 3;
            this.cbRoleDelete_D.Tag = "128";
            this.cbRoleDelete_D.Text = "Löschen (x)";
            this.cbRoleDelete_D.Click += new System.EventHandler(this.cbRole_Click);
            // 
            // cbRoleRead_D
            // 
            this.cbRoleRead_D.Location = new System.Drawing.Point(16, 16);
            this.cbRoleRead_D.Name = "cbRoleRead_D";
            this.cbRoleRead_D.Size = new System.Drawing.Size(80, 20);
            this.cbRoleRead_D.TabIndex = 1;
            this.cbRoleRead_D.Tag = "16";
            this.cbRoleRead_D.Text = "Lesen (l)";
            this.cbRoleRead_D.Click += new System.EventHandler(this.cbRole_Click);
            // 
            // cbRoleWrite_D
            // 
            this.cbRoleWrite_D.Location = new System.Drawing.Point(104, 16);
            this.cbRoleWrite_D.Name = "cbRoleWrite_D";
            this.cbRoleWrite_D.Size = new System.Drawing.Size(104, 20);
            this.cbRoleWrite_D.TabIndex = 2;
            this.cbRoleWrite_D.Tag = "32";
            this.cbRoleWrite_D.Text = "Schreiben (s)";
            this.cbRoleWrite_D.Click += new System.EventHandler(this.cbRole_Click);
            // 
            // cbRoleCreate_D
            // 
            this.cbRoleCreate_D.Location = new System.Drawing.Point(216, 16);
            this.cbRoleCreate_D.Name = "cbRoleCreate_D";
            this.cbRoleCreate_D.Size = new System.Drawing.Size(96, 20);
            this.cbRoleCreate_D.TabIndex = 4;
            this.cbRoleCreate_D.Tag = "64";
            this.cbRoleCreate_D.Text = "Erstellen (n)";
            this.cbRoleCreate_D.Click += new System.EventHandler(this.cbRole_Click);
            // 
            // gbRollenRechte_A
            // 
            this.gbRollenRechte_A.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.gbRollenRechte_A.Controls.Add(this.button3);
            this.gbRollenRechte_A.Controls.Add(this.cbRoleDelete_A);
            this.gbRollenRechte_A.Controls.Add(this.cbRoleRead_A);
            this.gbRollenRechte_A.Controls.Add(this.cbRoleWrite_A);
            this.gbRollenRechte_A.Controls.Add(this.cbRoleCreate_A);
            this.gbRollenRechte_A.Location = new System.Drawing.Point(0, 440);
            this.gbRollenRechte_A.Name = "gbRollenRechte_A";
            this.gbRollenRechte_A.Size = new System.Drawing.Size(584, 40);
            this.gbRollenRechte_A.TabIndex = 71;
            this.gbRollenRechte_A.TabStop = false;
            this.gbRollenRechte_A.Text = " Rechte erteilt";
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(424, 13);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(40, 20);
            this.button3.TabIndex = 62;
            this.button3.Text = "Alles";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // cbRoleDelete_A
            // 
            this.cbRoleDelete_A.Location = new System.Drawing.Point(320, 16);
            this.cbRoleDelete_A.Name = "cbRoleDelete_A";
            this.cbRoleDelete_A.Size = new System.Drawing.Size(96, 20);
            this.cbRoleDelete_A.TabIndex = 3;
            this.cbRoleDelete_A.Tag = "8";
            this.cbRoleDelete_A.Text = "Löschen (X)";
            this.cbRoleDelete_A.Click += new System.EventHandler(this.cbRole_Click);
            // 
            // cbRoleRead_A
            // 
            this.cbRoleRead_A.Location = new System.Drawing.Point(16, 16);
            this.cbRoleRead_A.Name = "cbRoleRead_A";
            this.cbRoleRead_A.Size = new System.Drawing.Size(80, 20);
            this.cbRoleRead_A.TabIndex = 1;
            this.cbRoleRead_A.Tag = "1";
            this.cbRoleRead_A.Text = "Lesen (L)";
            this.cbRoleRead_A.Click += new System.EventHandler(this.cbRole_Click);
            // 
            // cbRoleWrite_A
            // 
            this.cbRoleWrite_A.Location = new System.Drawing.Point(104, 16);
            this.cbRoleWrite_A.Name = "cbRoleWrite_A";
            this.cbRoleWrite_A.Size = new System.Drawing.Size(104, 20);
            this.cbRoleWrite_A.TabIndex = 2;
            this.cbRoleWrite_A.Tag = "2";
            this.cbRoleWrite_A.Text = "Schreiben (S)";
            this.cbRoleWrite_A.Click += new System.EventHandler(this.cbRole_Click);
            // 
            // cbRoleCreate_A
            // 
            this.cbRoleCreate_A.Location = new System.Drawing.Point(216, 16);
            this.cbRoleCreate_A.Name = "cbRoleCreate_A";
            this.cbRoleCreate_A.Size = new System.Drawing.Size(96, 20);
            this.cbRoleCreate_A.TabIndex = 4;
            this.cbRoleCreate_A.Tag = "4";
            this.cbRoleCreate_A.Text = "Erstellen (N)";
            this.cbRoleCreate_A.Click += new System.EventHandler(this.cbRole_Click);
            // 
            // zbKeineRollen
            // 
            this.zbKeineRollen.Image = ((System.Drawing.Image)(resources.GetObject("zbKeineRollen.Image")));
            this.zbKeineRollen.Location = new System.Drawing.Point(310, 256);
            this.zbKeineRollen.Name = "zbKeineRollen";
            this.zbKeineRollen.Size = new System.Drawing.Size(28, 64);
            this.zbKeineRollen.TabIndex = 70;
            this.zbKeineRollen.Click += new System.EventHandler(this.zbKeineRollen_Click);
            // 
            // zbAlleRollen
            // 
            this.zbAlleRollen.Image = ((System.Drawing.Image)(resources.GetObject("zbAlleRollen.Image")));
            this.zbAlleRollen.Location = new System.Drawing.Point(310, 48);
            this.zbAlleRollen.Name = "zbAlleRollen";
            this.zbAlleRollen.Size = new System.Drawing.Size(28, 64);
            this.zbAlleRollen.TabIndex = 69;
            this.zbAlleRollen.Click += new System.EventHandler(this.zbAlleRollen_Click);
            // 
            // zbMinusRolle
            // 
            this.zbMinusRolle.Image = ((System.Drawing.Image)(resources.GetObject("zbMinusRolle.Image")));
            this.zbMinusRolle.Location = new System.Drawing.Point(310, 192);
            this.zbMinusRolle.Name = "zbMinusRolle";
            this.zbMinusRolle.Size = new System.Drawing.Size(28, 56);
            this.zbMinusRolle.TabIndex = 68;
            this.zbMinusRolle.Click += new System.EventHandler(this.zbMinusRolle_Click);
            // 
            // zbPlusRolle
            // 
            this.zbPlusRolle.Image = ((System.Drawing.Image)(resources.GetObject("zbPlusRolle.Image")));
            this.zbPlusRolle.Location = new System.Drawing.Point(310, 120);
            this.zbPlusRolle.Name = "zbPlusRolle";
            this.zbPlusRolle.Size = new System.Drawing.Size(28, 64);
            this.zbPlusRolle.TabIndex = 67;
            this.zbPlusRolle.Click += new System.EventHandler(this.zbPlusRolle_Click);
            // 
            // zlvRollen2
            // 
            this.zlvRollen2.AllowColumnReorder = true;
            this.zlvRollen2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left));
            this.zlvRollen2.BackColor = System.Drawing.SystemColors.Window;
            this.zlvRollen2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chRollen2});
            this.zlvRollen2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.zlvRollen2.FullRowSelect = true;
            this.zlvRollen2.GridLines = true;
            this.zlvRollen2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.zlvRollen2.HideSelection = false;
            this.zlvRollen2.Location = new System.Drawing.Point(342, 0);
            this.zlvRollen2.Name = "zlvRollen2";
            this.zlvRollen2.Protected = false;
            this.zlvRollen2.Size = new System.Drawing.Size(242, 436);
            this.zlvRollen2.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.zlvRollen2.TabIndex = 66;
            this.zlvRollen2.UseCompatibleStateImageBehavior = false;
            this.zlvRollen2.View = System.Windows.Forms.View.Details;
            this.zlvRollen2.ItemActivate += new System.EventHandler(this.zbPlusRolle_Click);
            // 
            // chRollen2
            // 
            this.chRollen2.Text = "Rollen";
            this.chRollen2.Width = 222;
            // 
            // zlvRollen1
            // 
            this.zlvRollen1.AllowColumnReorder = true;
            this.zlvRollen1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left));
            this.zlvRollen1.BackColor = System.Drawing.SystemColors.Window;
            this.zlvRollen1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chRollen1,
            this.chRechte});
            this.zlvRollen1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.zlvRollen1.FullRowSelect = true;
            this.zlvRollen1.GridLines = true;
            this.zlvRollen1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.zlvRollen1.HideSelection = false;
            this.zlvRollen1.Location = new System.Drawing.Point(0, 0);
            this.zlvRollen1.Name = "zlvRollen1";
            this.zlvRollen1.Protected = false;
            this.zlvRollen1.Size = new System.Drawing.Size(304, 436);
            this.zlvRollen1.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.zlvRollen1.TabIndex = 65;
            this.zlvRollen1.UseCompatibleStateImageBehavior = false;
            this.zlvRollen1.View = System.Windows.Forms.View.Details;
            this.zlvRollen1.ItemActivate += new System.EventHandler(this.zbMinusRolle_Click);
            this.zlvRollen1.SelectedIndexChanged += new System.EventHandler(this.zlvRollen1_SelectedIndexChanged);
            // 
            // chRollen1
            // 
            this.chRollen1.Text = "Rollen";
            this.chRollen1.Width = 215;
            // 
            // chRechte
            // 
            this.chRechte.Text = "Rechte";
            this.chRechte.Width = 51;
            // 
            // RollenRechte
            // 
            this.Controls.Add(this.gbRollenRechte_D);
            this.Controls.Add(this.gbRollenRechte_A);
            this.Controls.Add(this.zbKeineRollen);
            this.Controls.Add(this.zbAlleRollen);
            this.Controls.Add(this.zbMinusRolle);
            this.Controls.Add(this.zbPlusRolle);
            this.Controls.Add(this.zlvRollen2);
            this.Controls.Add(this.zlvRollen1);
            this.Name = "RollenRechte";
            this.Size = new System.Drawing.Size(585, 521);
            this.gbRollenRechte_D.ResumeLayout(false);
            this.gbRollenRechte_A.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Role assignments as consecutive (id, rights) byte pairs, e.g. {5, 0x12, 3, 0x21}. It
        /// starts empty rather than null. AddRole keeps ids unique, but AddRolePair does not check
        /// for duplicates.
        /// </summary>
        byte[] blobRollenRechte = new byte[0];

        public RollenRechte()
        {

            InitializeComponent();

            // Both lists allow several roles to be selected. The move buttons, rights checkboxes
            // and "Alles" buttons act on every selected item.
            zlvRollen1.MultiSelect = true;
            zlvRollen2.MultiSelect = true;
        }

        public bool editiermodus
        {
            get
            {
                return editierModus;
            }
            set
            {
                editierModus = value;

                // In the designer the value is only stored, and no control is locked.
                if (DesignMode) return;
                // Protected is the inverse of edit mode and locks each list, arrow button and
                // rights box. button1 and button3 are plain Buttons and stay enabled; their
                // handlers check zlvRollen1.Protected instead.
                zlvRollen1.Protected = !value;
                zlvRollen2.Protected = !value;
                zbAlleRollen.Protected = !value;
                zbKeineRollen.Protected = !value;
                zbMinusRolle.Protected = !value;
                zbPlusRolle.Protected = !value;
                foreach (Control c in gbRollenRechte_A.Controls)
                {
                    if (c is FenvitoCheckBox)
                    {
                        ((FenvitoCheckBox)c).Protected = !value;
                    }
                }
                foreach (Control c in gbRollenRechte_D.Controls)
                {
                    if (c is FenvitoCheckBox)
                    {
                        ((FenvitoCheckBox)c).Protected = !value;
                    }
                }
            }
        }

        /// <summary>
        /// Both accessors copy, so the caller's array and the internal list never share storage.
        /// Setting raises no RoleChanged and does not refresh the lists; MaskenLaden does that.
        /// The getter gives a rights blob (Rolle.Roll), the setter takes any stored form
        /// (Rolle.Unroll).
        /// </summary>
        public byte[] arrayRollenRechte
        {
            get
            {
                return Rolle.Roll(blobRollenRechte);
            }
            set
            {
                blobRollenRechte = new byte[0];
                // Pairs are appended in the order Unroll yields them, through AddRolePair, so no
                // duplicate check runs and no RoleChanged is raised.
                foreach (var rr in Rolle.Unroll(value))
                    AddRolePair((byte)rr.Key.Value, rr.Value);
            }
        }

        /// <summary>
        /// Appends one pair by copying into an array two bytes longer. Unlike AddRole, it neither
        /// looks for an existing id nor raises RoleChanged.
        /// </summary>
        void AddRolePair(byte id, byte rechte)
        {
            byte[] rr = new byte[blobRollenRechte.Length + 2];
            blobRollenRechte.CopyTo(rr, 0);
            rr[rr.Length - 2] = id;
            rr[rr.Length - 1] = rechte;
            blobRollenRechte = rr;
        }

        void cbRole_Click(object sender, EventArgs e)
        {
            // Nothing happens while the assigned list is locked or no role is selected there.
            if ((zlvRollen1.Protected == false) && (zlvRollen1.SelectedItems.Count > 0))
            {
                FenvitoCheckBox box = (FenvitoCheckBox)sender;
                byte rec = Convert.ToByte(box.Tag);
                int value;
                byte desired, backup;

                foreach (ListViewItem item in zlvRollen1.SelectedItems)
                {
                    // The Tag's low byte is the role id, kept in backup, and its high byte is the
                    // current rights.
                    value = Convert.ToInt32(item.Tag);
                    desired = (byte)(value >> 8);
                    backup = (byte)(value & 255);
                    if (box.Checked == true)
                    {
                        desired |= rec;
                        // The mask hits the counterpart bit in either direction. Example: rec 2
                        // gives mask 32 and clears denied Write. rec 32 gives 512 | 2, the byte
                        // cast drops the 512, and granted Write is cleared.
                        desired &= (byte)~((rec << 4) | (rec >> 4));

                        // Unchecks the box for the opposite bit so that the boxes match desired.
                        if (rec == 1) cbRoleRead_D.Checked = false;
                        else if (rec == 2) cbRoleWrite_D.Checked = false;
                        else if (rec == 4) cbRoleCreate_D.Checked = false;
                        else if (rec == 8) cbRoleDelete_D.Checked = false;
                        else if (rec == 16) cbRoleRead_A.Checked = false;
                        else if (rec == 32) cbRoleWrite_A.Checked = false;
                        else if (rec == 64) cbRoleCreate_A.Checked = false;
                        else if (rec == 128) cbRoleDelete_A.Checked = false;
                    }
                    else
                    {
                        // Unchecking removes only this bit and leaves the opposite bit as it was.
                        desired &= (byte)~rec;
                    }
                    // Rebuilds the Tag with the same id and the new rights. Example: id 3 with
                    // rights 0x21 gives 3 | 0x2100 = 8451.
                    value = backup | (desired << 8);
                    item.Tag = value;
                    item.SubItems[1].Text = Roles.Format(desired);
                    // Writes the new rights into the blob pair for this id and raises RoleChanged.
                    // If the id has no pair, nothing happens.
                    ModifyRole(backup, desired);
                }
            }
        }

        /// <summary>
        /// Shows the first selected role's rights in the eight boxes. With several roles selected,
        /// only the first is shown, although a click on a box applies to all of them.
        /// </summary>
        void zlvRollen1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((zlvRollen1.SelectedItems != null) && (zlvRollen1.SelectedItems.Count > 0))
            {
                // Rollenrechte auffüllen
                ListViewItem item = zlvRollen1.SelectedItems[0];
                // Shifting right by 8 leaves the rights byte. Each box then tests its own bit: low
                // nibble for granted, high nibble for denied.
                int rechte = Convert.ToUInt16(item.Tag) >> 8;

                cbRoleRead_A.Checked = (rechte & 0x0001) != 0;
                cbRoleWrite_A.Checked = (rechte & 0x0002) != 0;
                cbRoleCreate_A.Checked = (rechte & 0x0004) != 0;
                cbRoleDelete_A.Checked = (rechte & 0x0008) != 0;
                cbRoleRead_D.Checked = (rechte & 0x0010) != 0;
                cbRoleWrite_D.Checked = (rechte & 0x0020) != 0;
                cbRoleCreate_D.Checked = (rechte & 0x0040) != 0;
                cbRoleDelete_D.Checked = (rechte & 0x0080) != 0;
                // cbRoleRead_A.Protected stands for all eight boxes, which this control always
                // locks and unlocks together.
                if ((editiermodus == true) && (cbRoleRead_A.Protected == true))
                {
                    // Protected Boxes freischalten, wenn das Control noch editierbar ist,
                    // eine Rolle in der Rechte-List selektiert ist und auch das Protected-Flag,
                    // dass bei der letzten Selektion gesetzt wurde, aktiv ist ...
                    foreach (Control c in gbRollenRechte_A.Controls)
                        if (c is FenvitoCheckBox) ((FenvitoCheckBox)c).Protected = false;
                    foreach (Control c in gbRollenRechte_D.Controls)
                        if (c is FenvitoCheckBox) ((FenvitoCheckBox)c).Protected = false;
                }
            }
            else if ((zlvRollen1.FocusedItem != null) && (cbRoleRead_A.Protected == false))
            {
                // Protected Flags auf TRUE und Rechte deaktivieren
                foreach (Control c in gbRollenRechte_A.Controls)
                    if (c is FenvitoCheckBox)
                    {
                        // The selection is empty while an item still has focus, so the boxes are
                        // emptied and locked, leaving no role whose rights they could edit.
                        FenvitoCheckBox cb = (FenvitoCheckBox)c;
                        cb.Checked = false;
                        cb.Protected = true;
                    }
                foreach (Control c in gbRollenRechte_D.Controls)
                    if (c is FenvitoCheckBox)
                    {
                        FenvitoCheckBox cb = (FenvitoCheckBox)c;
                        cb.Checked = false;
                        cb.Protected = true;
                    }
            }
        }

        /// <summary>
        /// Moves every unassigned role into the assigned list and adds each one to the blob with
        /// the rights in its Tag. AddRole runs once per role, so RoleChanged fires once for each
        /// moved role.
        /// </summary>
        void zbAlleRollen_Click(object sender, EventArgs e)
        {
            if ((zlvRollen2.Protected == false) && (zlvRollen2.Items.Count > 0))
            {
                zlvRollen1.BeginUpdate();
                // The list the items leave is not frozen: Mono keeps the item indexes of before BeginUpdate, and DeleteItem then focuses past the end.

                zlvRollen1.MultiSelect = false;
                foreach (ListViewItem lvi in zlvRollen2.Items)
                {
                    // An empty rights column is replaced by placeholder text so that the moved
                    // item shows a rights cell. Roles that were assigned earlier keep their old
                    // text.
                    if ((lvi.SubItems.Count == 2) && (lvi.SubItems[1].Text == ""))
                    {
                        // Leerstring in SubItem durch Default-Wert ersetzen ...
                        lvi.SubItems[1].Text = " .  .  .  .";
                    }
                    zlvRollen2.DeleteItem(lvi);
                    zlvRollen1.Items.Add(lvi);
                    // The Tag holds only the id for roles MaskenLaden put here, so their rights
                    // are 0. A role that was moved back keeps its earlier rights byte.
                    int rechte = Convert.ToInt32(lvi.Tag);

                    // in den Tags 2 Bytes, highbyte = Rechte und lowbyte = Id der Role
                    byte rights = (byte)(rechte >> 8);
                    byte id = (byte)(rechte & 0xff);
                    AddRole(id, rights);    // Rolle hinzufügen
                }
                // Deselects the first selected item of the assigned list while MultiSelect is
                // switched off.
                if (zlvRollen1.SelectedItems.Count > 0) zlvRollen1.SelectedItems[0].Selected = false;

                // Multi-selection is restored before EndUpdate.
                zlvRollen1.MultiSelect = true;
                zlvRollen1.EndUpdate();
            }
        }

        /// <summary>
        /// Moves every assigned role back to the unassigned list. It empties the blob in one step
        /// and raises RoleChanged once, rather than calling DeleteRole for each role.
        /// </summary>
        void zbKeineRollen_Click(object sender, EventArgs e)
        {
            if ((zlvRollen1.Protected == false) && (zlvRollen1.Items.Count > 0))
            {
                // The list the items leave is not frozen: Mono keeps the item indexes of before BeginUpdate, and DeleteItem then focuses past the end.
                zlvRollen2.BeginUpdate();

                // Keine von der Rolle-ListView selektiert
                zlvRollen2.MultiSelect = false;
                // This deselection still reaches zlvRollen1_SelectedIndexChanged, which empties
                // and locks the rights boxes if an item has focus.
                if ((zlvRollen1.SelectedItems != null) && (zlvRollen1.SelectedItems.Count > 0))
                    zlvRollen1.SelectedItems[0].Selected = false;

                // A new delegate for the same method and instance compares equal to the one
                // InitializeComponent attached, so -= removes it. The handler is detached while
                // items leave the list and reattached at the end.
                EventHandler eventHandler = new EventHandler(zlvRollen1_SelectedIndexChanged);

                zlvRollen1.SelectedIndexChanged -= eventHandler;
                foreach (ListViewItem lvi in zlvRollen1.Items)
                {
                    zlvRollen1.DeleteItem(lvi);
                    zlvRollen2.Items.Add(lvi);
                }
                if (zlvRollen2.SelectedItems.Count > 0) zlvRollen2.SelectedItems[0].Selected = false;
                // The moved items keep their Tag and rights text, so moving them back later
                // carries those rights into AddRole.
                blobRollenRechte = new byte[0];       // alle Rollen entfernen
                OnRoleChanged();    // Änderung propagieren

                zlvRollen2.MultiSelect = true;
                zlvRollen2.EndUpdate();
                zlvRollen1.SelectedIndexChanged += eventHandler;            
            }
        }

        /// <summary>
        /// Rebuilds both lists from Roles.list and the blob; call it after setting
        /// arrayRollenRechte. Each role goes to the assigned list if its id has a pair in the blob,
        /// and otherwise to the unassigned list.
        /// </summary>
        internal void MaskenLaden()
        {
            zlvRollen2.BeginUpdate();            
            zlvRollen1.BeginUpdate();

            zlvRollen2.Items.Clear();
            zlvRollen1.Items.Clear();

            ListViewItem item;
            int i, size;
            byte rechte, id;

            size = blobRollenRechte.Length;
            foreach (DictionaryEntry de in Roles.list)
            {
                id = (byte)de.Value;
                // A role with id 0 appears in neither list.
                if (id == 0) continue;

                item = new ListViewItem((string)de.Key);
                i = 0;
                // Scans only the even positions, where the ids sit; i == size afterwards means the
                // id was not found. Example: blob {5, 0x12, 3, 0x21} and id 3 stop at i = 2,
                // giving rights 0x21.
                for (; i < size; i += 2)
                    if (blobRollenRechte[i] == id) break;
                if (i < size)
                {
                    rechte = blobRollenRechte[i + 1];
                    item.SubItems.Add(Roles.Format(rechte));
                    // Here 3 | 0x21 << 8 = 8451, the layout that every handler decodes.
                    item.Tag = id | (rechte << 8);
                    zlvRollen1.Items.Add(item);
                }
                else
                {
                    // An unassigned role gets an empty rights column and a Tag with rights 0.
                    // Moving it to the assigned list fills in placeholder text.
                    item.SubItems.Add("");
                    item.Tag = id;
                    zlvRollen2.Items.Add(item);
                }
            }
            if (zlvRollen2.SelectedItems.Count > 0) zlvRollen2.SelectedItems[0].Selected = false;
            if (zlvRollen1.SelectedItems.Count > 0) zlvRollen1.SelectedItems[0].Selected = false;

            // After loading, nothing is selected, and all boxes start unchecked and locked.
            // Selecting a role in edit mode unlocks them.
            foreach (Control c in gbRollenRechte_A.Controls)
                if (c is FenvitoCheckBox)
                {
                    FenvitoCheckBox cb = (FenvitoCheckBox)c;
                    cb.Protected = true;
                    cb.Checked = false;
                }
            foreach (Control c in gbRollenRechte_D.Controls)
                if (c is FenvitoCheckBox)
                {
                    FenvitoCheckBox cb = (FenvitoCheckBox)c;
                    cb.Protected = true;
                    cb.Checked = false;
                }
            zlvRollen2.EndUpdate();
            zlvRollen1.EndUpdate();
        }

        /// <summary>
        /// Locks all rights boxes only when no assigned role is selected. With a selection, it
        /// leaves them unchanged.
        /// </summary>
        public void ProtectCheckBoxes()
        {
            if (zlvRollen1.SelectedItems == null || zlvRollen1.SelectedItems.Count == 0)
            {
                foreach (Control c in gbRollenRechte_A.Controls)
                    if (c is FenvitoCheckBox) ((FenvitoCheckBox)c).Protected = true;
                foreach (Control c in gbRollenRechte_D.Controls) 
                    if (c is FenvitoCheckBox) ((FenvitoCheckBox)c).Protected = true;
            }
        }

        /// <summary>
        /// Delegate list behind RoleChanged.
        /// </summary>
        EventHandler dl;
        public event EventHandler RoleChanged
        {
            // add and remove lock on the control instance through MethodImplOptions.Synchronized.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { dl += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { dl -= value; }
        }
        /// <summary>
        /// Raises RoleChanged with empty EventArgs. If nobody has subscribed, it does nothing.
        /// </summary>
        private void OnRoleChanged()
        {
            if (dl != null)
            {
                EventArgs e = new EventArgs();
                dl(this, e);
            }
        }

        /// <summary>
        /// Upserts a pair. An existing id gets its rights overwritten in place and returns false; a
        /// new id is appended and returns true. Both paths raise RoleChanged.
        /// </summary>
        public bool AddRole(byte id, byte rechte)
        {
            int i = 0;
            for (; i < blobRollenRechte.Length; i += 2)
                if (blobRollenRechte[i] == id)
                {
                    blobRollenRechte[i + 1] = rechte;
                    OnRoleChanged();
                    return false;
                }

            int size = blobRollenRechte.Length;
            byte[] rr = new byte[size + 2];

            if (size > 0) blobRollenRechte.CopyTo(rr, 0);
            // After the loop, i equals the old length, so the new pair lands in the two added
            // slots.
            rr[i] = id;
            rr[i + 1] = rechte;
            blobRollenRechte = rr;
            OnRoleChanged();
            return true;
        }

        /// <summary>
        /// Removes the first pair with this id by moving the last pair into its slot and shortening
        /// the array by two, so pair order is not preserved. Example: {1,a,2,b,3,c} without id 1
        /// becomes {3,c,2,b}. If the id is absent, it returns false and raises no event.
        /// </summary>
        public bool DeleteRole(byte id)
        {
            int size = blobRollenRechte.Length;
            for (int i = 0; i < size; i += 2)
                if (blobRollenRechte[i] == id)
                {
                    size -= 2;
                    if (i != size)
                    {
                        blobRollenRechte[i] = blobRollenRechte[size];
                        blobRollenRechte[i + 1] = blobRollenRechte[size + 1];
                    }
                    byte[] rr = new byte[size];
                    if (size > 0) Array.Copy(blobRollenRechte, rr, size);
                    blobRollenRechte = rr;
                    OnRoleChanged();
                    return true;
                }
            return false;
        }

        /// <summary>
        /// Changes the rights of an existing id only. If the id has no pair, it returns false,
        /// raises nothing and never adds a role.
        /// </summary>
        public bool ModifyRole(byte id, byte rechte)
        {
            for (int i = 0; i < blobRollenRechte.Length; i += 2)
                if (blobRollenRechte[i] == id)
                {
                    blobRollenRechte[i + 1] = rechte;
                    OnRoleChanged();
                    return true;
                }
            return false;
        }

        /// <summary>
        /// The "Alles" button in the granted group. It sets rights 15 (all four granted bits, no
        /// denied bits) on every selected assigned role, then mirrors that in the boxes.
        /// </summary>
        void button3_Click(object sender, EventArgs e)
        {
            if ((zlvRollen1.Protected == false) && (zlvRollen1.SelectedItems.Count > 0))
            {
                int value;
                byte backup;
                byte desired = 15;
                foreach (ListViewItem item in zlvRollen1.SelectedItems)
                {
                    value = Convert.ToInt32(item.Tag);
                    backup = (byte)(value & 255);
                    value = backup | (desired << 8);
                    item.Tag = value;
                    item.SubItems[1].Text = Roles.Format(desired);
                    ModifyRole(backup, desired);
                }
                // Setting Checked here only updates the display; the rights were already written
                // for each item above.
                cbRoleRead_D.Checked = false;
                cbRoleWrite_D.Checked = false;
                cbRoleCreate_D.Checked = false;
                cbRoleDelete_D.Checked = false;

                cbRoleRead_A.Checked = true;
                cbRoleWrite_A.Checked = true;
                cbRoleCreate_A.Checked = true;
                cbRoleDelete_A.Checked = true;
            }
        }

        /// <summary>
        /// The "Alles" button in the denied group. It sets rights 240 = 0xF0 (all four denied bits,
        /// no granted bits) on every selected assigned role.
        /// </summary>
        void button1_Click(object sender, EventArgs e)
        {
            if ((zlvRollen1.Protected == false) && (zlvRollen1.SelectedItems.Count > 0))
            {
                int value;
                byte backup;
                byte desired = 240;
                foreach (ListViewItem item in zlvRollen1.SelectedItems)
                {
                    value = Convert.ToInt32(item.Tag);
                    backup = (byte)(value & 255);
                    value = backup | (desired << 8);
                    item.Tag = value;
                    item.SubItems[1].Text = Roles.Format(desired);
                    ModifyRole(backup, desired);
                }
                cbRoleRead_D.Checked = true;
                cbRoleWrite_D.Checked = true;
                cbRoleCreate_D.Checked = true;
                cbRoleDelete_D.Checked = true;

                cbRoleRead_A.Checked = false;
                cbRoleWrite_A.Checked = false;
                cbRoleCreate_A.Checked = false;
                cbRoleDelete_A.Checked = false;
            }
        }

        /// <summary>
        /// Moves each selected unassigned role to the assigned list and adds it to the blob with
        /// the rights in its Tag. It also runs when an item of that list is activated.
        /// </summary>
        void zbPlusRolle_Click(object sender, EventArgs e)
        {
            if ((zlvRollen2.Protected == false) && (zlvRollen2.SelectedItems.Count > 0))
            {
                foreach (ListViewItem lvi in zlvRollen2.SelectedItems)
                {
                    if ((lvi.SubItems.Count == 2) && (lvi.SubItems[1].Text == ""))
                    {
                        // Leerstring in SubItem durch Default-Wert ersetzen ...
                        lvi.SubItems[1].Text = " .  .  .  .";
                    }
                    zlvRollen2.DeleteItem(lvi);
                    zlvRollen1.Items.Add(lvi);
                    int rechte = Convert.ToInt32(lvi.Tag);

                    // in den Tags 2 Bytes, highbyte = Rechte und lowbyte = Id der Role
                    byte rights = (byte)(rechte >> 8);
                    byte id = (byte)(rechte & 0xff);
                    AddRole(id, rights);    // Rolle hinzufügen
                }
                if (zlvRollen2.SelectedItems.Count > 0) zlvRollen2.SelectedItems[0].Selected = false;
            }
        }

        /// <summary>
        /// Moves each selected assigned role back and removes its pair from the blob by the id in
        /// the Tag's low byte. The Tag keeps its rights byte. It also runs on item activation.
        /// </summary>
        void zbMinusRolle_Click(object sender, EventArgs e)
        {
            if ((zlvRollen1.Protected == false) && (zlvRollen1.SelectedItems.Count > 0))
            {  
                foreach (ListViewItem lvi in zlvRollen1.SelectedItems)
                {
                    zlvRollen1.DeleteItem(lvi);
                    zlvRollen2.Items.Add(lvi);
                    DeleteRole((byte)(Convert.ToInt32(lvi.Tag) & 255)); // Rolle entfernen
                }
                if (zlvRollen1.SelectedItems.Count > 0) zlvRollen1.SelectedItems[0].Selected = false;
            }
        }

        /// <summary>
        /// Write-only setters for the captions of the two rights groups.
        /// </summary>
        public string setGbRollenrechte_AText
        {
            set
            {
                gbRollenRechte_A.Text = value;
            }
        }

        public string setGbRollenrechte_DText
        {
            set
            {
                gbRollenRechte_D.Text = value;
            }
        }

    }
}

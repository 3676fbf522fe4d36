/*
 * Shows units in a list, filtered by a category combo box and a search term. The constructor fills
 * the combo box with an all-units entry plus the category values and selects that entry. Changing
 * either the search text or the combo box runs SucheBeginnen. It fetches the units for the
 * selected category, keeps those whose symbol or description starts with the term, builds rows
 * through UpdateListViewItem, and replaces the list contents. Without a current user, the combo
 * box stays empty and the column types are never set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary.SpecialControls.Einheiten;

namespace WindowsControlLibrary
{
    public class EinheitenSuchPanel : SuchPanel
    {
        #region Konstanten

        /// <summary>
        /// This entry is a plain string, not an EinheitKategorie, so the "as" cast in SucheBeginnen
        /// turns it into null.
        /// </summary>
        private const string AlleEinheiten = "Alle Einheiten";

        #endregion Konstanten

        #region Eigenschaften

        private System.ComponentModel.IContainer components;
        private GroupBox gbSuche;
        public FenvitoComboBox cobSuchArt;
        private FenvitoLabel laSuche;
        private GroupBox groupBox1;
        public FenvitoListView lvEinheiten;
        public ColumnHeader chBezeichnung;
        public ColumnHeader chMatch;
        private ColumnHeader chFaktor;
        private FenvitoLabel label1;
        private FenvitoTextBox tbSuche;
        public EinheitenTabelle Einheiten;
        public int ID;
        
        #endregion Eigenschaften

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.gbSuche = new System.Windows.Forms.GroupBox();
            this.tbSuche = new WindowsControlLibrary.FenvitoTextBox();
            this.label1 = new WindowsControlLibrary.FenvitoLabel();
            this.cobSuchArt = new WindowsControlLibrary.FenvitoComboBox();
            this.laSuche = new WindowsControlLibrary.FenvitoLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lvEinheiten = new WindowsControlLibrary.FenvitoListView();
            this.chMatch = new System.Windows.Forms.ColumnHeader();
            this.chBezeichnung = new System.Windows.Forms.ColumnHeader();
            this.chFaktor = new System.Windows.Forms.ColumnHeader();
            this.gbSuche.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSuche
            // 
            this.gbSuche.Controls.Add(this.tbSuche);
            this.gbSuche.Controls.Add(this.label1);
            this.gbSuche.Controls.Add(this.cobSuchArt);
            this.gbSuche.Controls.Add(this.laSuche);
            this.gbSuche.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbSuche.Location = new System.Drawing.Point(0, 0);
            this.gbSuche.Name = "gbSuche";
            this.gbSuche.Size = new System.Drawing.Size(448, 72);
            this.gbSuche.TabIndex = 0;
            this.gbSuche.TabStop = false;
            this.gbSuche.Text = "Suche";
            // 
            // tbSuche
            // 
            this.tbSuche.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSuche.BackColor = System.Drawing.SystemColors.Window;
            this.tbSuche.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbSuche.Location = new System.Drawing.Point(88, 16);
            this.tbSuche.Name = "tbSuche";
            this.tbSuche.Size = new System.Drawing.Size(336, 21);
            this.tbSuche.TabIndex = 1;
            this.tbSuche.TextChanged += new System.EventHandler(this.tbSuche_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Suchbegriff";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cobSuchArt
            // 
            this.cobSuchArt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cobSuchArt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobSuchArt.Location = new System.Drawing.Point(88, 40);
            this.cobSuchArt.Name = "cobSuchArt";
            this.cobSuchArt.Size = new System.Drawing.Size(336, 23);
            this.cobSuchArt.TabIndex = 3;
            this.cobSuchArt.SelectedIndexChanged += new System.EventHandler(this.cobSuchArt_SelectedIndexChanged);
            // 
            // laSuche
            // 
            this.laSuche.AutoSize = true;
            this.laSuche.Location = new System.Drawing.Point(8, 43);
            this.laSuche.Name = "laSuche";
            this.laSuche.Size = new System.Drawing.Size(60, 15);
            this.laSuche.TabIndex = 2;
            this.laSuche.Text = "Kategorie";
            this.laSuche.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lvEinheiten);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 72);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(448, 261);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Einheiten";
            // 
            // lvEinheiten
            // 
            this.lvEinheiten.AllowColumnReorder = true;
            this.lvEinheiten.BackColor = System.Drawing.SystemColors.Window;
            this.lvEinheiten.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chMatch,
            this.chBezeichnung,
            this.chFaktor});
            this.lvEinheiten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvEinheiten.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lvEinheiten.FullRowSelect = true;
            this.lvEinheiten.GridLines = true;
            this.lvEinheiten.HideSelection = false;
            this.lvEinheiten.Location = new System.Drawing.Point(3, 17);
            this.lvEinheiten.MultiSelect = true;
            this.lvEinheiten.Name = "lvEinheiten";
            this.lvEinheiten.Protected = false;
            this.lvEinheiten.Size = new System.Drawing.Size(442, 241);
            this.lvEinheiten.TabIndex = 0;
            this.lvEinheiten.UseCompatibleStateImageBehavior = false;
            this.lvEinheiten.View = System.Windows.Forms.View.Details;
            // 
            // chMatch
            // 
            this.chMatch.Text = "Matchcode";
            this.chMatch.Width = 86;
            // 
            // chBezeichnung
            // 
            this.chBezeichnung.Text = "Bezeichnung";
            this.chBezeichnung.Width = 202;
            // 
            // chFaktor
            // 
            this.chFaktor.Text = "Faktor";
            this.chFaktor.Width = 107;
            // 
            // EinheitenSuchPanel
            // 
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbSuche);
            this.Name = "EinheitenSuchPanel";
            this.Size = new System.Drawing.Size(448, 333);
            this.gbSuche.ResumeLayout(false);
            this.gbSuche.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Konstruktoren

        public EinheitenSuchPanel()
        {
            // Must run first, because it creates the controls used below and wires the change
            // handlers.
            InitializeComponent();

            // Allgemeine Vorgaben setzen
            User = Benutzerverwaltung.User.Current;

            // restliche Vorgaben setzen
            if (User == null) return;

            this.cobSuchArt.Items.Clear();
            // After Clear this is index 0; the categories follow it.
            int il = cobSuchArt.Items.Add(AlleEinheiten);
           
            this.cobSuchArt.Items.AddRange(EinheitKategorie.GetValues());
            // Selecting the entry fires cobSuchArt_SelectedIndexChanged, so the list is filled at
            // once. With an empty search box every unit matches, because StartsWith("") is true.
            this.cobSuchArt.SelectedIndex = il;

            // The array is indexed by each header's Index rather than by position in the
            // declaration: chMatch is 0, chBezeichnung 1 and chFaktor 2, as added in
            // InitializeComponent.
            FenvitoColumnTypes[] types = new FenvitoColumnTypes[this.lvEinheiten.Columns.Count]; 
            types[chBezeichnung.Index] = FenvitoColumnTypes.STRING;
            types[chFaktor.Index] = FenvitoColumnTypes.DECIMAL;
            types[chMatch.Index] = FenvitoColumnTypes.STRING;
            this.lvEinheiten.SetColumnTypes(types);
        }

        #endregion Konstruktoren

        #region Methoden

        public void SetFesteEinheitenkategorie(bool Permanent, EinheitKategorie kategorie)
        {
            // If this changes the selection, the change handler re-runs the search for the new
            // category.
            this.cobSuchArt.SelectedItem = kategorie;
            // With Permanent true the combo box is protected, which keeps the panel tied to the
            // given category.
            cobSuchArt.Protected = Permanent;
        }

        #endregion Methoden

        #region Eigenschaften

        public FenvitoListView EinheitenListView
        {
            get { return this.lvEinheiten; }
        }

        public override FenvitoListView ActiveListView
        {
            get { return this.lvEinheiten; }
        }

        public override Benutzerverwaltung.User User
        {
            set { 
                base.User = value;
                // dbConn is refreshed only for a non-null user; assigning null leaves the previous
                // connection in place.
                if(value != null) dbConn = Benutzerverwaltung.User.Current.Datenbankverbindung;
            }
        }

        #endregion Eigenschaften

        #region Ereignisbehandler

        public override void SuchfeldFokussieren()
        {           
            tbSuche.Focus();
        }

        private void cobSuchArt_SelectedIndexChanged(object sender, EventArgs e)
        {
            SucheBeginnen(this.cobSuchArt.SelectedItem);
        }

        public override void SucheBeginnen()
        {
            SucheBeginnen(this.cobSuchArt.SelectedItem);
        }

        private void SucheBeginnen(object Art)
        {
            System.Collections.IList Einheiten = EinheitenTabelle.GetEinheitenByKategorie(Art as EinheitKategorie);

            IList<ListViewItem> Zuordnungen = new List<ListViewItem>(100);

            // Suchstring holen und in Kleinbuchstaben umwandeln
            string search = tbSuche.Text.Trim().ToLower();

            // "*" becomes the empty term and so matches every unit of the category.
            if (search == "*") search = "";

            foreach (Einheit einheit in Einheiten)
            {
                // A unit matches when its symbol or the description begins with the
                // lower-cased term. This is a prefix test, not a substring test.
                if (einheit.Einheitenzeichen.ToLower().StartsWith(search) || einheit .Bezeichnung.ToLower().StartsWith(search))
                {
                    // One empty sub-item per column lets UpdateListViewItem write each cell by its
                    // column Index.
                    ListViewItem lvi = new ListViewItem(new string[lvEinheiten.Columns.Count]);
                    UpdateListViewItem(lvi, einheit);
                    Zuordnungen.Add(lvi);
                }
            }
            // Matches are collected first, so the visible list is cleared and refilled in one
            // batch between BeginUpdate and EndUpdate.
            lvEinheiten.Items.Clear();
            lvEinheiten.BeginUpdate();
            foreach (ListViewItem lvi in Zuordnungen)
            {
                lvEinheiten.Items.Add(lvi);
            }

            lvEinheiten.EndUpdate();
        }

        /// <summary>
        /// Aktualisiert ein ListViewItem mit den Daten aus der Einheit
        /// </summary>
        /// <param name="lvi">Das zu aktualisierende ListViewItem</param>
        /// <param name="einheit">Die Einheit mit den Einheitendaten</param>
        public void UpdateListViewItem(ListViewItem lvi, Einheit einheit)
        {
            lvi.SubItems[chMatch.Index].Text = einheit.Einheitenzeichen;
            lvi.SubItems[chBezeichnung.Index].Text = einheit.Bezeichnung;
            // The text uses the current culture's number format; the column is typed DECIMAL for
            // the list view.
            lvi.SubItems[chFaktor.Index].Text = einheit.Faktor.ToString();
            // Tag keeps the Einheit itself, so code reading selected rows gets the unit object and
            // not only its text.
            lvi.Tag = einheit;
        }

        private void tbSuche_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke re-runs the full search over the selected category.
            SucheBeginnen();
        }
        #endregion Ereignisbehandler
    }
}

/*
 * Provides a search panel for tax offices. The user types a term and picks a search mode in a
 * combo box, and each change of the text rebuilds a SQL query limited to the country of the
 * current user's Mandant, then reloads the virtual list view with it. The combo box holds
 * translated labels, and SucheBeginnen compares the selected item against the same static fields
 * to choose which columns go to SucheToolkit.GetSuchString. Rows are filled by the QueryItem
 * handler, which also stores each office's ID in the item's Tag. UpdateListVieweItem later finds a
 * row by that Tag to refresh its text in place.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Text;

using DatabaseLibrary;
using DatabaseLibrary.Base;

using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.BaseControls.ListViewControl;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.SpecialControls;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.FinanzamtControls
{
    /// <summary>
    /// Eine Suchmaske zum Suchen von Finanzämtern
    /// </summary>
    public class FinanzamtSuchPanel : SuchPanel
    {
        /// <summary>
        /// The four labels are translated once per type. They are both the combo box entries and
        /// the values SucheBeginnen compares against, so both sides must use these same fields.
        /// </summary>
        private static readonly string AlleFelder = Sprachtools.Translate("Alle Felder");
        private static readonly string Nummer = Sprachtools.Translate("Nummer");
        private static readonly string Bezeichnung = Sprachtools.Translate("Bezeichnung");
        private static readonly string Ergaenzung = Sprachtools.Translate("Ergänzung");

        #region Eigenschaften
        /// <summary>
        /// Gives callers the result list; ActiveListView returns this same list view for the base
        /// panel.
        /// </summary>
        public FenvitoListView FinanzamtListview
        {
            get { return vlvFinanzamt; }
        }

        ///<summary>Liefert die aktuell verwendete Listview</summary>
        public override FenvitoListView ActiveListView
        {
            get { return FinanzamtListview; }
        }
        #endregion

        #region Konstruktoren
        public FinanzamtSuchPanel()
        {
            InitializeComponent();

            cobSuchart.Items.Add(AlleFelder);
            cobSuchart.Items.Add(Nummer);
            cobSuchart.Items.Add(Bezeichnung);
            cobSuchart.Items.Add(Ergaenzung);
            // With "Alle Felder" preselected, a search covers number, name and Ergänzung until the
            // user picks another mode.
            cobSuchart.SelectedItem = AlleFelder;

            // There is one type per list column, in the order the designer adds the six headers:
            // the first, chNummer, is typed INT and the other five STRING.
            FenvitoColumnTypes[] cols = new FenvitoColumnTypes[] {
                                                                  FenvitoColumnTypes.INT,
                                                                  FenvitoColumnTypes.STRING,
                                                                  FenvitoColumnTypes.STRING,
                                                                  FenvitoColumnTypes.STRING,
                                                                  FenvitoColumnTypes.STRING,
                                                                  FenvitoColumnTypes.STRING
                                                                  };

            vlvFinanzamt.SetColumnTypes(cols);
        }
        #endregion

        #region Methoden
        /// <summary>
        /// Setzt den Focus auf dieses Control.
        /// </summary>
        public override void SuchfeldFokussieren()
        {
            // Setting the focus also runs a search at once, so the list shows the result for the
            // current term.
            tbSuchbegriff.Focus();
            SucheBeginnen();
        }

        /// <summary>
        /// Liest die Daten aus der Datenbank
        /// </summary>
        public override void SucheBeginnen()
        {
            // isLoading is inherited. While it is set, no query runs and the list keeps its
            // previous rows.
            if (isLoading) return;

            int searchcount = 0;
            // Clearing first means the count read after Init reflects only the new result.
            vlvFinanzamt.Items.Clear();

            string suchstring = tbSuchbegriff.Text;

            // The base query ends with " AND ", so exactly one condition must be appended below.
            // The final else appends (1=1) to keep the SQL complete when the selected item matches
            // none of the four labels.
            string query = "SELECT f.finanzamtID, f.Bufa_Nr, f.Finanzamtsname, f.Ergaenzung_FAName, " +
                "f.strasse, f.Ort, f.Telefon FROM finanzaemter f Join Land l " +
                "ON l.landid=f.landid " +
                "WHERE l.landid=" + user.Mandant.LandID.ToString() + " AND ";

            string suchart = (string)cobSuchart.SelectedItem;

            // For example, with "Nummer" selected and the term "21", only f.Bufa_Nr is passed to
            // GetSuchString together with "21".
            if (suchart == (AlleFelder))
            {
                query += SucheToolkit.GetSuchString(new string[] { "f.Bufa_Nr", "f.Finanzamtsname", "f.Ergaenzung_FAName" }, suchstring);
            }
            else if (suchart == (Nummer))
            {
                query += SucheToolkit.GetSuchString(new string[] { "f.Bufa_Nr" }, suchstring);
            }
            else if (suchart == (Bezeichnung))
            {
                query += SucheToolkit.GetSuchString(new string[] { "f.Finanzamtsname" }, suchstring);
            }
            else if (suchart == (Ergaenzung))
            {
                query += SucheToolkit.GetSuchString(new string[] { "f.Ergaenzung_FAName" }, suchstring);
            }
            else query += "(1=1)";

            // Init receives the connection and the finished query; each row's text is set by
            // vlvFinanzamt_QueryItem.
            vlvFinanzamt.Init(user.Datenbankverbindung, query, "finanzamtid", 50);

            searchcount = vlvFinanzamt.Items.Count;

            // With zero hits, sorting is skipped and the no-result message is shown. Otherwise the
            // list is sorted and the count, for example 12, fills the {0} in the translated
            // message.
            if (searchcount == 0)
            {
                laResultlabel.Text = Sprachtools.Translate("Es wurden keine Datensätze gefunden.");
            }
            else
            {
                vlvFinanzamt.SortBy();
                laResultlabel.Text = Sprachtools.Translate("Es wurden {0} Datensätze gefunden.", searchcount);
            }
        }

        /// <summary>
        /// Aktulisiert einen Eintrag in der Liste mit diesen Informationen
        /// </summary>
        public void UpdateListVieweItem(Finanzamt tag)
        {
            // A null office or one with ID 0 has nothing to look up, so the list is left
            // unchanged.
            if (tag == null || tag.ID == 0) return;

            // The row is found by the ID stored in the Tag; if the office is not in the current
            // result, lvi is null and nothing is done.
            ListViewItem lvi = vlvFinanzamt.FindByTag(tag.ID);
            if (lvi == null) return;
            // Writing by each header's Index keeps this in step with vlvFinanzamt_QueryItem, which
            // fills the same sub-items.
            lvi.SubItems[chNummer.Index].Text = tag.Bufa_nr;
            lvi.SubItems[chBezeichung.Index].Text = tag.Bezeichnung;
            lvi.SubItems[chErgaenzung.Index].Text = tag.Ergänzung;
            lvi.SubItems[chStrasse.Index].Text = tag.Strasse;
            lvi.SubItems[chOrt.Index].Text = tag.Ort;
            lvi.SubItems[chTel.Index].Text = tag.Telefon;
        }
        #region Ereignisse
        /// <summary>
        /// The column names read here must match the SELECT list in SucheBeginnen. The int stored
        /// in Tag is what UpdateListVieweItem passes to FindByTag.
        /// </summary>
        private void vlvFinanzamt_QueryItem(ListViewItem lvi, DataRecordEx dr)
        {
            lvi.SubItems[chNummer.Index].Text = (dr.GetString("Bufa_Nr"));
            lvi.SubItems[chBezeichung.Index].Text = (dr.GetString("Finanzamtsname"));
            lvi.SubItems[chErgaenzung.Index].Text = (dr.GetString("Ergaenzung_FAName"));
            lvi.SubItems[chStrasse.Index].Text = (dr.GetString("strasse"));
            lvi.SubItems[chOrt.Index].Text = (dr.GetString("ort"));
            lvi.SubItems[chTel.Index].Text = (dr.GetString("Telefon"));
            lvi.Tag = dr.GetInt32("finanzamtID");
        }

        /// <summary>
        /// Every change of the search text starts a new query. While the inherited user is null, no
        /// search is run.
        /// </summary>
        private void tbSuchbegriff_TextChanged(object sender, EventArgs e)
        {
            if (user != null) SucheBeginnen();
        }
        #endregion

        /// <summary>
        /// Gibt alle verwendeten Ressourcen frei.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only when called with disposing true; the base class then
            // finishes its own cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbSuche;
        private System.Windows.Forms.GroupBox gbFinanzamt;
        private WindowsControlLibrary.SpecialControls.FenvitoVirtualListView vlvFinanzamt;
        private System.Windows.Forms.ColumnHeader chNummer;
        private System.Windows.Forms.ColumnHeader chBezeichung;
        private System.Windows.Forms.ColumnHeader chErgaenzung;
		private System.Windows.Forms.ColumnHeader chStrasse;
        private System.Windows.Forms.ColumnHeader chOrt;
        private System.Windows.Forms.ColumnHeader chTel;
        private WindowsControlLibrary.BaseControls.FenvitoLabel laSuchbegriff;
        private WindowsControlLibrary.BaseControls.FenvitoComboBox cobSuchart;
        private WindowsControlLibrary.BaseControls.FenvitoTextBox tbSuchbegriff;
        private WindowsControlLibrary.BaseControls.FenvitoLabel laResultlabel;

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbSuche = new System.Windows.Forms.GroupBox();
            this.laResultlabel = new WindowsControlLibrary.BaseControls.FenvitoLabel();
            this.cobSuchart = new WindowsControlLibrary.BaseControls.FenvitoComboBox();
            this.tbSuchbegriff = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
            this.laSuchbegriff = new WindowsControlLibrary.BaseControls.FenvitoLabel();
            this.gbFinanzamt = new System.Windows.Forms.GroupBox();
            this.vlvFinanzamt = new WindowsControlLibrary.SpecialControls.FenvitoVirtualListView();
            this.chNummer = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chBezeichung = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chErgaenzung = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chStrasse = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chOrt = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chTel = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.gbSuche.SuspendLayout();
            this.gbFinanzamt.SuspendLayout();
            this.SuspendLayout();
            this.gbSuche.Controls.Add(this.laResultlabel);
            this.gbSuche.Controls.Add(this.cobSuchart);
            this.gbSuche.Controls.Add(this.tbSuchbegriff);
            this.gbSuche.Controls.Add(this.laSuchbegriff);
            this.gbSuche.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbSuche.Location = new System.Drawing.Point(0, 0);
            this.gbSuche.Name = "gbSuche";
            this.gbSuche.Size = new System.Drawing.Size(736, 100);
            this.gbSuche.TabIndex = 0;
            this.gbSuche.TabStop = false;
            this.gbSuche.Text = "Suche";
            this.laResultlabel.AutoSize = true;
            this.laResultlabel.Location = new System.Drawing.Point(7, 72);
            this.laResultlabel.Name = "laResultlabel";
            this.laResultlabel.Size = new System.Drawing.Size(0, 15);
            this.laResultlabel.TabIndex = 3;
            this.laResultlabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cobSuchart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobSuchart.FormattingEnabled = true;
            this.cobSuchart.Location = new System.Drawing.Point(249, 35);
            this.cobSuchart.Name = "cobSuchart";
            this.cobSuchart.SelectedID = 0;
            this.cobSuchart.Size = new System.Drawing.Size(126, 23);
            this.cobSuchart.TabIndex = 2;
            this.tbSuchbegriff.Location = new System.Drawing.Point(104, 35);
            this.tbSuchbegriff.Name = "tbSuchbegriff";
            this.tbSuchbegriff.Size = new System.Drawing.Size(141, 21);
            this.tbSuchbegriff.TabIndex = 1;
            this.tbSuchbegriff.TextChanged += new System.EventHandler(this.tbSuchbegriff_TextChanged);
            this.laSuchbegriff.Location = new System.Drawing.Point(7, 31);
            this.laSuchbegriff.Name = "laSuchbegriff";
            this.laSuchbegriff.Size = new System.Drawing.Size(91, 28);
            this.laSuchbegriff.TabIndex = 0;
            this.laSuchbegriff.Text = "Suchbegriffe";
            this.laSuchbegriff.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.gbFinanzamt.Controls.Add(this.vlvFinanzamt);
            this.gbFinanzamt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbFinanzamt.Location = new System.Drawing.Point(0, 100);
            this.gbFinanzamt.Name = "gbFinanzamt";
            this.gbFinanzamt.Size = new System.Drawing.Size(736, 484);
            this.gbFinanzamt.TabIndex = 1;
            this.gbFinanzamt.TabStop = false;
            this.gbFinanzamt.Text = "Finanzämter";
            this.vlvFinanzamt.AllowColumnReorder = true;
            this.vlvFinanzamt.BackColor = System.Drawing.SystemColors.Window;
            this.vlvFinanzamt.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chNummer,
            this.chBezeichung,
            this.chErgaenzung,
            this.chStrasse,
            this.chOrt,
            this.chTel});
            this.vlvFinanzamt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vlvFinanzamt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vlvFinanzamt.FullRowSelect = true;
            this.vlvFinanzamt.GridLines = true;
            this.vlvFinanzamt.HideSelection = false;
            this.vlvFinanzamt.Location = new System.Drawing.Point(3, 17);
            this.vlvFinanzamt.Name = "vlvFinanzamt";
            this.vlvFinanzamt.Protected = false;
            this.vlvFinanzamt.SekundärSortierung = null;
            this.vlvFinanzamt.Size = new System.Drawing.Size(730, 464);
            this.vlvFinanzamt.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.vlvFinanzamt.SpalteAnpassen = true;
            this.vlvFinanzamt.SpaltenGeschützt = new int[6];
            this.vlvFinanzamt.TabIndex = 0;
            this.vlvFinanzamt.UseCompatibleStateImageBehavior = false;
            this.vlvFinanzamt.View = System.Windows.Forms.View.Details;
            this.vlvFinanzamt.ZweiteSortierungZulassen = true;
            this.vlvFinanzamt.QueryItem += new WindowsControlLibrary.QueryItemHandler(this.vlvFinanzamt_QueryItem);
            this.chNummer.Text = "Nummer";
            this.chNummer.Width = 64;
            this.chBezeichung.Text = "Bezeichnung";
            this.chBezeichung.Width = 139;
            this.chErgaenzung.Text = "Ergänzung";
            this.chErgaenzung.Width = 125;
            this.chStrasse.Text = "Straße";
            this.chOrt.Text = "Ort";
            this.chTel.Text = "Telefon";
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbFinanzamt);
            this.Controls.Add(this.gbSuche);
            this.MinimumSize = new System.Drawing.Size(386, 584);
            this.Name = "FinanzamtSuchPanel";
            this.Size = new System.Drawing.Size(736, 584);
            this.gbSuche.ResumeLayout(false);
            this.gbSuche.PerformLayout();
            this.gbFinanzamt.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}

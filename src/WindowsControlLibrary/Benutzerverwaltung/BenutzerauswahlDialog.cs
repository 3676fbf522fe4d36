/*
 * Shows a dialog that lists the users not marked bGesperrt in the current user's table, filtered
 * by a wildcard search text, and hands the chosen user back through AusgewählterUser. Suchen
 * builds the SQL and fills the list, storing each row's UserID in the item's Tag. The selection
 * handler and the preselecting constructor both match rows by that Tag. Both constructors stop
 * early when User.Current is null. The parameterless one never searches and never sets column
 * types.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DatabaseLibrary;

namespace WindowsControlLibrary.Benutzerverwaltung
{    
    public class BenutzerauswahlDialog : Base.FenvitoBaseDialog, IBenutzerauswahl
    {
        private System.Windows.Forms.GroupBox gbSuche;
        private System.Windows.Forms.Button buAktualisieren;
        private System.Windows.Forms.GroupBox gbBenutzer;

        private BaseControls.ListViewControl.FenvitoListView lvBenutzer;
        
        private BaseControls.FenvitoButton buOK;
        private BaseControls.FenvitoButton buAbbrechen;
        
        private System.Windows.Forms.TextBox tbSuche;

        private System.Windows.Forms.ColumnHeader chNr;
        private System.Windows.Forms.ColumnHeader chName;
        private System.Windows.Forms.ColumnHeader chVorname;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds the chosen user. It is set by the constructor, the property setter or a selection
        /// change, and is null when no row is selected.
        /// </summary>
        private User selUser = null;
        private BaseControls.FenvitoLabel laErgebnisse;
        private BaseControls.FenvitoLabel laGefDS;

        public BenutzerauswahlDialog()
        {
            this.InitializeComponent();
            if (User.Current == null)
                return;            
        }

        public BenutzerauswahlDialog(User Vorauswahl)
        {
            this.InitializeComponent();
            if (User.Current == null)
                return;

            selUser = Vorauswahl;
            // Suchen turns "*" into "%" and skips filtering for it, so the preselection can be
            // found among all listed users.
            tbSuche.Text = "*";
            this.Suchen();
            if (selUser != null)
            {
                // Compares against the UserID kept in each item's Tag. Only the first matching row
                // is selected and scrolled into view.
                for (int i = 0; i < lvBenutzer.Items.Count ; i++)
                {
                    if (selUser.ID == (int)lvBenutzer.Items[i].Tag)
                    {
                        lvBenutzer.Items[i].Selected = true;                        
                        lvBenutzer.Items[i].EnsureVisible();
                        break;
                    }
                }                
            }
            // The array is indexed by each column's Index, so column order does not matter. The
            // number column is typed INT and the name columns STRING.
            WindowsControlLibrary.FenvitoColumnTypes[] inttypes = new WindowsControlLibrary.FenvitoColumnTypes[this.lvBenutzer.Columns.Count];
            inttypes[this.chNr.Index] = WindowsControlLibrary.FenvitoColumnTypes.INT;
            inttypes[this.chName.Index] = WindowsControlLibrary.FenvitoColumnTypes.STRING;
            inttypes[this.chVorname.Index] = WindowsControlLibrary.FenvitoColumnTypes.STRING;
            this.lvBenutzer.SetColumnTypes(inttypes);
        }

        public User AusgewählterUser
        {
            set { selUser = value; }
            get { return selUser; }
        }

        private void Suchen()
        {
            string sqlquery = "SELECT UserID,aName,aVName,aUsernummer "+
                              "FROM "+User.Current.table+" "+
                              "WHERE bGesperrt=0 ";
            // Maps user wildcards to SQL ones: "Mül* A?na" becomes "Mül% A_na".
            string suche = tbSuche.Text.Trim().Replace("*", "%").Replace("?", "_");
            // A lone "*" means no filter. Empty input becomes "", whose single empty term is
            // skipped, so it also lists everyone.
            if (suche != "%")
            {
                foreach (string s in suche.Split(' '))
                {
                    string teilsuche = s.Trim();

                    if (teilsuche.Length == 0)
                        continue;

                    // Adds a trailing % so each term matches as a prefix: "Mül" becomes "Mül%".
                    if (!s.EndsWith("%"))
                        teilsuche += "%";

                    // Doubles single quotes so a name like O'Neil stays inside the SQL string
                    // literal.
                    teilsuche = teilsuche.Replace("'", "''");

                    // Each term must match the number, last name or first name. Terms are joined
                    // with AND, so "Anna Mül" needs both terms to match.
                    sqlquery += "AND (aUsernummer LIKE '" + teilsuche + "' OR aName LIKE '" + teilsuche + "' OR aVName LIKE '" + teilsuche + "')";                    
                }
            }

            lvBenutzer.Items.Clear();
            using (DataReaderEx reader = User.Current.Datenbankverbindung.getResultReaderEx(sqlquery))
            {
                while (reader.Read())
                {
                    // Starts with one empty string per column so the SubItems can be addressed by
                    // column Index below.
                    System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(new string[lvBenutzer.Columns.Count]);
                    item.SubItems[chNr.Index].Text = reader.GetString("aUsernummer");
                    item.SubItems[chVorname.Index].Text = reader.GetString("aVName");
                    item.SubItems[chName.Index].Text = reader.GetString("aName");
                    item.Tag = reader.GetInt32("UserID");
                    lvBenutzer.Items.AddOptimiert(item);
                }
                lvBenutzer.Items.ShowAddedListViewItems();                
                lvBenutzer.SortBy();
            }
            // Shows how many rows the search returned.
            laErgebnisse.Text = lvBenutzer.Items.Count.ToString();
        }

        private void buAktualisieren_Click(object sender, EventArgs e)
        {
            this.Suchen();
        }

        private void lvBenutzer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Builds a new User from the selected row's UserID. With no selection, the chosen user
            // is cleared.
            selUser = lvBenutzer.SelectedItems.Count < 1 ? null : new User(User.Current, (int)lvBenutzer.SelectedItems[0].Tag);
        }

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // The configured search key always searches. Return searches only while the search box
            // or button has focus, and otherwise goes on to the base handling.
            if (keyData == Misc.FenvitoTastenBelegung.GetKey(FenvitoKeyActions.SucheBeginnen) ||
                (keyData == System.Windows.Forms.Keys.Return && (buAktualisieren.Focused || tbSuche.Focused)))
            {
                Suchen();
                return true;
            }
            else if (keyData == Misc.FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Listenwechsel))
            {
                // Toggles focus between the list and the search box. Returning true consumes the
                // key.
                if (lvBenutzer.Focused)
                {
                    tbSuche.Focus();
                }
                else
                {
                    lvBenutzer.Focus();
                }
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BenutzerauswahlDialog));
            this.gbSuche = new System.Windows.Forms.GroupBox();
            this.laErgebnisse = new WindowsControlLibrary.BaseControls.FenvitoLabel();
            this.laGefDS = new WindowsControlLibrary.BaseControls.FenvitoLabel();
            this.tbSuche = new System.Windows.Forms.TextBox();
            this.buAktualisieren = new System.Windows.Forms.Button();
            this.gbBenutzer = new System.Windows.Forms.GroupBox();
            this.lvBenutzer = new WindowsControlLibrary.BaseControls.ListViewControl.FenvitoListView();
            this.chNr = new System.Windows.Forms.ColumnHeader();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chVorname = new System.Windows.Forms.ColumnHeader();
            this.buOK = new WindowsControlLibrary.BaseControls.FenvitoButton();
            this.buAbbrechen = new WindowsControlLibrary.BaseControls.FenvitoButton();
            this.gbSuche.SuspendLayout();
            this.gbBenutzer.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSuche
            // 
            this.gbSuche.Controls.Add(this.laErgebnisse);
            this.gbSuche.Controls.Add(this.laGefDS);
            this.gbSuche.Controls.Add(this.tbSuche);
            this.gbSuche.Controls.Add(this.buAktualisieren);
            this.gbSuche.Location = new System.Drawing.Point(0, 0);
            this.gbSuche.Name = "gbSuche";
            this.gbSuche.Size = new System.Drawing.Size(360, 64);
            this.gbSuche.TabIndex = 0;
            this.gbSuche.TabStop = false;
            this.gbSuche.Text = "Suche";
            // 
            // laErgebnisse
            // 
            this.laErgebnisse.AutoSize = true;
            this.laErgebnisse.Location = new System.Drawing.Point(168, 40);
            this.laErgebnisse.Name = "laErgebnisse";
            this.laErgebnisse.Size = new System.Drawing.Size(14, 15);
            this.laErgebnisse.TabIndex = 4;
            this.laErgebnisse.Text = "0";
            this.laErgebnisse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // laGefDS
            // 
            this.laGefDS.AutoSize = true;
            this.laGefDS.Location = new System.Drawing.Point(8, 40);
            this.laGefDS.Name = "laGefDS";
            this.laGefDS.Size = new System.Drawing.Size(141, 15);
            this.laGefDS.TabIndex = 3;
            this.laGefDS.Text = "gefundenen Datensätze:";
            this.laGefDS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbSuche
            // 
            this.tbSuche.Location = new System.Drawing.Point(8, 16);
            this.tbSuche.Name = "tbSuche";
            this.tbSuche.Size = new System.Drawing.Size(256, 21);
            this.tbSuche.TabIndex = 1;
            // 
            // buAktualisieren
            // 
            this.buAktualisieren.Location = new System.Drawing.Point(272, 16);
            this.buAktualisieren.Name = "buAktualisieren";
            this.buAktualisieren.Size = new System.Drawing.Size(78, 21);
            this.buAktualisieren.TabIndex = 2;
            this.buAktualisieren.Text = "Suchen";
            this.buAktualisieren.UseVisualStyleBackColor = true;
            this.buAktualisieren.Click += new System.EventHandler(this.buAktualisieren_Click);
            // 
            // gbBenutzer
            // 
            this.gbBenutzer.Controls.Add(this.lvBenutzer);
            this.gbBenutzer.Location = new System.Drawing.Point(0, 64);
            this.gbBenutzer.Name = "gbBenutzer";
            this.gbBenutzer.Size = new System.Drawing.Size(360, 384);
            this.gbBenutzer.TabIndex = 1;
            this.gbBenutzer.TabStop = false;
            this.gbBenutzer.Text = "Benutzer";
            // 
            // lvBenutzer
            // 
            this.lvBenutzer.AllowColumnReorder = true;
            this.lvBenutzer.BackColor = System.Drawing.SystemColors.Window;
            this.lvBenutzer.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chNr,
            this.chName,
            this.chVorname});
            this.lvBenutzer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lvBenutzer.FullRowSelect = true;
            this.lvBenutzer.GridLines = true;
            this.lvBenutzer.HideSelection = false;
            this.lvBenutzer.Location = new System.Drawing.Point(8, 16);
            this.lvBenutzer.Name = "lvBenutzer";
            this.lvBenutzer.Protected = false;
            this.lvBenutzer.Size = new System.Drawing.Size(344, 360);
            this.lvBenutzer.TabIndex = 4;
            this.lvBenutzer.UseCompatibleStateImageBehavior = false;
            this.lvBenutzer.View = System.Windows.Forms.View.Details;
            this.lvBenutzer.SelectedIndexChanged += new System.EventHandler(this.lvBenutzer_SelectedIndexChanged);
            // 
            // chNr
            // 
            this.chNr.Text = "Nr.";
            // 
            // chName
            // 
            this.chName.Text = "Nachname";
            this.chName.Width = 143;
            // 
            // chVorname
            // 
            this.chVorname.Text = "Vorname";
            this.chVorname.Width = 137;
            // 
            // buOK
            // 
            this.buOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buOK.Location = new System.Drawing.Point(204, 456);
            this.buOK.Name = "buOK";
            this.buOK.Size = new System.Drawing.Size(75, 23);
            this.buOK.TabIndex = 5;
            this.buOK.Text = "OK";
            this.buOK.UseVisualStyleBackColor = true;
            // 
            // buAbbrechen
            // 
            this.buAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buAbbrechen.Location = new System.Drawing.Point(284, 456);
            this.buAbbrechen.Name = "buAbbrechen";
            this.buAbbrechen.Size = new System.Drawing.Size(75, 23);
            this.buAbbrechen.TabIndex = 8;
            this.buAbbrechen.Text = "Abbrechen";
            this.buAbbrechen.UseVisualStyleBackColor = true;
            // 
            // BenutzerauswahlDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(363, 484);
            this.Controls.Add(this.buAbbrechen);
            this.Controls.Add(this.buOK);
            this.Controls.Add(this.gbBenutzer);
            this.Controls.Add(this.gbSuche);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BenutzerauswahlDialog";
            this.Text = "Benutzerauswahl";
            this.gbSuche.ResumeLayout(false);
            this.gbSuche.PerformLayout();
            this.gbBenutzer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

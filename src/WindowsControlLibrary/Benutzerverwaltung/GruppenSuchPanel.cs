/*
 * Shows user groups that match a search: typing in tbSuche or changing cobSuchArt calls
 * ladenListViewGruppen, which builds a parameterized LIKE query on benutzergruppen, fills
 * lvGruppen with number, name and description, sorts it and raises LVSuchEvent. The base panel
 * reaches the list through ActiveListView. Without a database connection the list is left as it
 * is; without GrpRead permission it is cleared and stays empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DatabaseLibrary;

namespace WindowsControlLibrary.Benutzerverwaltung
{
    /// <summary>
    /// Suchansicht für Benutzergruppen.
    /// </summary>
    public class GruppenSuchPanel : WindowsControlLibrary.Base.SuchPanel
    {
        #region Felder
        private System.ComponentModel.IContainer components;

        public System.Windows.Forms.GroupBox gbSuche;
        public BaseControls.FenvitoTextBox tbSuche;
        public BaseControls.FenvitoComboBox cobSuchArt;
        public BaseControls.FenvitoLabel laSuche;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.ColumnHeader chNr;
        public System.Windows.Forms.ColumnHeader chName;
        public System.Windows.Forms.ColumnHeader chBeschreibung;
        private System.Windows.Forms.TextBox tbSearchResult;
        public WindowsControlLibrary.BaseControls.ListViewControl.FenvitoListView lvGruppen;
        /// <summary>
        /// These translated labels are both the combo items and the values cobSuchArt.Text is
        /// compared with to pick the search column, so the two uses must stay identical.
        /// </summary>
        private string strAlleFelder = WindowsControlLibrary.Globalization.Sprachtools.Translate("Alle Felder");
        private string strNr = WindowsControlLibrary.Globalization.Sprachtools.Translate("Nr");
        private string strName = WindowsControlLibrary.Globalization.Sprachtools.Translate("Name");
        private string strBeschreibung = WindowsControlLibrary.Globalization.Sprachtools.Translate("Beschreibung");

        #endregion
        #region Konstruktor
        /// <summary>
        /// Konstruktor der Klasse <b>GruppenSuchPanel</b>.
        /// </summary>
        public GruppenSuchPanel()
        {
            InitializeComponent();
            // Without a current user the column types and search types are not set up, and the
            // combo box stays empty.
            if (WindowsControlLibrary.Benutzerverwaltung.User.Current == null)
                    return;
            // One type per column, in the order chNr, chName, chBeschreibung.
            lvGruppen.SetColumnTypes(new BaseControls.ListViewControl.FenvitoColumnTypes[3]{BaseControls.ListViewControl.FenvitoColumnTypes.INT,BaseControls.ListViewControl.FenvitoColumnTypes.STRING,BaseControls.ListViewControl.FenvitoColumnTypes.STRING});
            if (WindowsControlLibrary.Benutzerverwaltung.User.Current == null)
                return;
            cobSuchArt.Items.Clear();
            cobSuchArt.Items.AddRange(new object[] {strAlleFelder, strNr, strName, strBeschreibung});
            // Setting the index fires cobSuchArt_SelectedIndexChanged, which runs a first search;
            // with the empty text the pattern is "%", which matches every group.
            cobSuchArt.SelectedIndex = 0;
          }
        #endregion
        #region globale Eigenschaften
        /// <summary>
        /// Gibt die aktive Liste der Suchansicht zurück.
        /// </summary>
        public override BaseControls.ListViewControl.FenvitoListView ActiveListView
        {
            get {return lvGruppen;}
        }
        #endregion
        #region privater Methode
        /// <summary>Ermittelt alle gruppen für die angegebenen Suchkriterien und zeigt sie in einer <b>ListView</b> an.
        /// </summary>
        /// <param name="Eingabe"><b>string</b>, der die zu suchenden Zeichen enthält.</param>
        /// <param name="Art">Art der Suche.</param>
        private void ladenListViewGruppen(string Eingabe, string Art)
        {
            // This returns before the list is cleared, so earlier results stay visible.
            if (dbConn == null)return;        // Ohne Datenbankverbindung keine Anzeige

            // The list is cleared before the permission check, so a user without GrpRead ends up
            // with an empty list.
            lvGruppen.Items.Clear();
            string sq;
            List<Parameter> sqParameter = new List<Parameter>();

            if (this.User.Rechte.Permission(Access.GrpRead))
            {

                sq = "SELECT GruppenID,aName,aBeschreibung FROM Benutzergruppen WHERE ";
                // The user's wildcards * and ? become SQL % and _, and a trailing % turns the
                // input into a prefix search, e.g. "Ad*n" becomes "Ad%n%", which matches "Admin"
                // and "Adminteam". A % or _ typed by the user also acts as a wildcard.
                Eingabe = Eingabe.Replace("*", "%");
                Eingabe = Eingabe.Replace("?", "_");
                string muster = Eingabe + "%";
                // Any search type that is not one of the three column labels, "Alle Felder"
                // included, falls through to the search over all fields.
                if ( Art == strNr )
                {
                    sq += "GruppenID LIKE ?" ;
                    sqParameter.Add(new Parameter("GruppenID", muster));
                }
                else if ( Art == strName )
                {
                    sq += "aName LIKE ?" ;
                    sqParameter.Add(new Parameter("aName", muster));
                }
                else if (Art == strBeschreibung)
                {
                    sq += "aBeschreibung LIKE ?";
                    sqParameter.Add(new Parameter("aBeschreibung", muster));
                }
                else
                {
                    // The three parameters are added in the same order as the three ? marks,
                    // because the placeholders are filled by position.
                    sq += "(GruppenID LIKE ? OR aName LIKE ?"
                          + " OR aBeschreibung LIKE ?)";
                    sqParameter.Add(new Parameter("GruppenID", muster));
                    sqParameter.Add(new Parameter("aName", muster));
                    sqParameter.Add(new Parameter("aBeschreibung", muster));
                }
            }
            else
            {
                return;	// Es werden keine Gruppen angezeigt.
            }

                // Each row holds GruppenID, aName and aBeschreibung in query order. The cast to
                // int in the Tag needs GruppenID to come back as a boxed int; the Tag carries the
                // group ID for whoever picks an item.
                foreach (System.Collections.IList dbRow in dbConn.getmore (sq, sqParameter.ToArray()))
                {                
                    System.Windows.Forms.ListViewItem lvi = new System.Windows.Forms.ListViewItem(dbRow[0].ToString());
                    lvi.SubItems.Add(dbRow[1].ToString());
                    lvi.SubItems.Add(dbRow[2].ToString());
                    lvi.Tag = (int)dbRow[0];
                    lvGruppen.Items.Add(lvi);
                }
                
                // The list is sorted by the number column. LVSuchEvent fires only after a
                // completed search, never on the early returns.
                lvGruppen.SortBy(0,true);
                OnLVSuchevent(new EventArgs()); 
        }
        #endregion
        #region globale Methoden
        /// <summary>
        /// Startet die Suche der Gruppen.
        /// </summary>
        public override void SucheBeginnen()
        {
            ladenListViewGruppen(tbSuche.Text,cobSuchArt.Text);
        }
        /// <summary>
        /// Fokussiert das Eingabefeld für Gruppensuche.
        /// </summary>
        public override void SuchfeldFokussieren()
        {
            tbSuche.Focus();
        }
        #endregion
        #region Events
		#region cobSuchArt_SelectedIndexChanged
        /// <summary>
        /// Ereignis, das eintritt, wenn sich der Wert in der <code>ComboBox</code> ändert, welche die Suchart trägt.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void cobSuchArt_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // A change of search type reruns the search with the current text.
            ladenListViewGruppen( tbSuche.Text,cobSuchArt.Text);	
		}
        #endregion
        #region Ereignismethoden
        /// <summary>
        /// Feuert das Ereignis Suche beendet.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnLVSuchevent(EventArgs e)
        {
            // The null check covers the case with no subscribers.
            if(LVSuchEvent != null)
                LVSuchEvent(this,e);
        }
        #endregion
        #region Eventhandler

        private void tbSuche_TextChanged(object sender, System.EventArgs e)
        {
            // Every text change, i.e. every keystroke, runs a new database query.
            ladenListViewGruppen(tbSuche.Text,cobSuchArt.Text);
        }

        /// <summary>
        /// Ereignis, das feuert, wenn die Suche beendet wurde.
        /// </summary>
        public event EventHandler LVSuchEvent;
        #endregion
        #endregion

        protected override void Dispose( bool disposing )
        {
            // The designer components are disposed only on an explicit Dispose, not from a
            // finalizer.
            if(disposing && components != null)
                components.Dispose();
            base.Dispose( disposing );
        }

        #region Komponenten-Designer generierter Code
        private void InitializeComponent()
        {
            this.lvGruppen = new WindowsControlLibrary.BaseControls.ListViewControl.FenvitoListView();
            this.chNr = new System.Windows.Forms.ColumnHeader();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chBeschreibung = new System.Windows.Forms.ColumnHeader();
            this.tbSearchResult = new System.Windows.Forms.TextBox();
            this.gbSuche = new System.Windows.Forms.GroupBox();
            this.tbSuche = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
            this.cobSuchArt = new WindowsControlLibrary.BaseControls.FenvitoComboBox();
            this.laSuche = new WindowsControlLibrary.BaseControls.FenvitoLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gbSuche.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvGruppen
            // 
            this.lvGruppen.AllowColumnReorder = true;
            this.lvGruppen.BackColor = System.Drawing.SystemColors.Window;
            this.lvGruppen.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chNr,
            this.chName,
            this.chBeschreibung});
            this.lvGruppen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvGruppen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lvGruppen.FullRowSelect = true;
            this.lvGruppen.GridLines = true;
            this.lvGruppen.HideSelection = false;
            this.lvGruppen.Location = new System.Drawing.Point(3, 17);
            this.lvGruppen.Name = "lvGruppen";
            this.lvGruppen.Protected = false;
            this.lvGruppen.Size = new System.Drawing.Size(386, 268);
            this.lvGruppen.TabIndex = 1;
            this.lvGruppen.UseCompatibleStateImageBehavior = false;
            this.lvGruppen.View = System.Windows.Forms.View.Details;
            // 
            // chNr
            // 
            this.chNr.Text = "Nr";
            this.chNr.Width = 50;
            // 
            // chName
            // 
            this.chName.Text = "Name";
            this.chName.Width = 110;
            // 
            // chBeschreibung
            // 
            this.chBeschreibung.Text = "Beschreibung";
            this.chBeschreibung.Width = 197;
            // 
            // tbSearchResult
            // 
            this.tbSearchResult.BackColor = System.Drawing.SystemColors.Control;
            this.tbSearchResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbSearchResult.Location = new System.Drawing.Point(8, 56);
            this.tbSearchResult.Name = "tbSearchResult";
            this.tbSearchResult.ReadOnly = true;
            this.tbSearchResult.Size = new System.Drawing.Size(376, 14);
            this.tbSearchResult.TabIndex = 2;
            this.tbSearchResult.TabStop = false;
            // 
            // gbSuche
            // 
            this.gbSuche.Controls.Add(this.tbSearchResult);
            this.gbSuche.Controls.Add(this.tbSuche);
            this.gbSuche.Controls.Add(this.cobSuchArt);
            this.gbSuche.Controls.Add(this.laSuche);
            this.gbSuche.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbSuche.Location = new System.Drawing.Point(0, 0);
            this.gbSuche.Name = "gbSuche";
            this.gbSuche.Size = new System.Drawing.Size(392, 80);
            this.gbSuche.TabIndex = 1;
            this.gbSuche.TabStop = false;
            this.gbSuche.Text = " Suche";
            // 
            // tbSuche
            // 
            this.tbSuche.BackColor = System.Drawing.SystemColors.Window;
            this.tbSuche.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbSuche.Location = new System.Drawing.Point(80, 24);
            this.tbSuche.Name = "tbSuche";
            this.tbSuche.Size = new System.Drawing.Size(176, 21);
            this.tbSuche.TabIndex = 0;
            this.tbSuche.TextChanged += new System.EventHandler(this.tbSuche_TextChanged);
            // 
            // cobSuchArt
            // 
            this.cobSuchArt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobSuchArt.Location = new System.Drawing.Point(264, 24);
            this.cobSuchArt.Name = "cobSuchArt";
            this.cobSuchArt.Size = new System.Drawing.Size(120, 23);
            this.cobSuchArt.TabIndex = 1;
            this.cobSuchArt.SelectedIndexChanged += new System.EventHandler(this.cobSuchArt_SelectedIndexChanged);
            // 
            // laSuche
            // 
            this.laSuche.Location = new System.Drawing.Point(8, 24);
            this.laSuche.Name = "laSuche";
            this.laSuche.Size = new System.Drawing.Size(72, 20);
            this.laSuche.TabIndex = 0;
            this.laSuche.Text = "Suchbegriff";
            this.laSuche.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lvGruppen);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 80);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(392, 288);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Gruppen";
            // 
            // GruppenSuchPanel
            // 
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbSuche);
            this.Name = "GruppenSuchPanel";
            this.Size = new System.Drawing.Size(392, 368);
            this.gbSuche.ResumeLayout(false);
            this.gbSuche.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion 
    }
}

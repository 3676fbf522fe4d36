/*
 * A search panel that lists user groups in a list view and refills it from the database whenever
 * the search text or the chosen search field changes, or when SucheBeginnen is called. Every
 * refresh goes through ladenListViewGruppen. It stops early without a connection or without read
 * permission. Otherwise it builds a prefix LIKE query over the chosen column or columns, fills the
 * three list columns from the returned rows and sorts by number. After each completed refresh,
 * LVSuchEvent is raised so listeners can react to the new list content.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary;
using Fenvito.Globalization;
using CallaTia;
using DatabaseLibrary;
using WindowsControlLibrary.Benutzerverwaltung;

namespace Benutzerverwaltung
{
    public class GruppenSuchPanel : SuchPanel
	{
        /// <summary>
        /// Raised only at the end of a completed reload of lvGruppen, after sorting.
        /// </summary>
        public event EventHandler LVSuchEvent;

		private System.ComponentModel.Container components = null;

        private System.Windows.Forms.TextBox tbSearchResult;
        public System.Windows.Forms.GroupBox gbSuche;
        public WindowsControlLibrary.FenvitoTextBox tbSuche;
        
        public WindowsControlLibrary.FenvitoComboBox cobSuchArt;
        public WindowsControlLibrary.FenvitoLabel laSuche;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.ColumnHeader chNr;
        public System.Windows.Forms.ColumnHeader chName;
        public System.Windows.Forms.ColumnHeader chBeschreibung;
        public WindowsControlLibrary.FenvitoListView lvGruppen;

		public GruppenSuchPanel()
		{
			InitializeComponent();
			// Selecting index 0 ("Alle Felder") fires SelectedIndexChanged, which already runs a
			// load; that load returns at once while dbConn is still null.
			cobSuchArt.SelectedIndex = 0;
            // Declares the first column as INT and the other two as STRING, in the order of the
            // three column headers.
            lvGruppen.SetColumnTypes(new FenvitoColumnTypes[] { FenvitoColumnTypes.INT, FenvitoColumnTypes.STRING, FenvitoColumnTypes.STRING });
		}

        override public FenvitoListView ActiveListView
        {
            get
            {
                return lvGruppen;
            }
        }

        override public void SuchfeldFokussieren()
        {
            tbSuche.Focus();
        }

        override public void SucheBeginnen()
        {
            ladenListViewGruppen(tbSuche.Text, cobSuchArt.Text);
        }

        private void cobSuchArt_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ladenListViewGruppen(tbSuche.Text, cobSuchArt.Text);
        }

        private void tbSuche_TextChanged(object sender, System.EventArgs e)
        {
            ladenListViewGruppen(tbSuche.Text, cobSuchArt.Text);
        }

        private void ladenListViewGruppen(string Eingabe, string Art)
        {
            // Without a connection the list is left as it was, not even cleared.
            if (dbConn == null)
            {
                return;
            }

            // Cleared before the permission check, so a user without GrpRead ends up with an empty
            // list and no event is raised.
            lvGruppen.Items.Clear();

            
            string strQuery;
            IList gruppiertListe;
            
            if (User.Rechte.Permission(Access.GrpRead))
            {
                strQuery = @"SELECT GruppenID,aName,aBeschreibung FROM Benutzergruppen WHERE ";

                // Doubling single quotes keeps the input inside the SQL string literal; the user's
                // * and ? are then mapped to the SQL wildcards % and _. For example, "Ad*n"
                // becomes "Ad%n", and with the appended % it matches "Admin".
                Eingabe = Eingabe.Replace("'", "''");
                Eingabe = Eingabe.Replace("*", "%");
                Eingabe = Eingabe.Replace("?", "_");

                // The four cases match the four items of cobSuchArt. Each one appends a prefix
                // match with a trailing %, and "Alle Felder" matches a row if any of the three
                // columns starts with the input.
                switch(Art)
                {
                    case "Alle Felder":
                        strQuery =
                            strQuery + "(GruppenID LIKE '" + Eingabe + @"%' " + "OR aName LIKE '" + Eingabe + @"%'" + "OR aBeschreibung LIKE '" + Eingabe + @"%')";
                        break;
                    case "Nr":
                        strQuery = strQuery + "GruppenID LIKE '" + Eingabe + "%'";
                        break;
                    case "Name":
                        strQuery = strQuery + "aName LIKE '" + Eingabe + "%'";
                        break;
                    case "Beschreibung":
                        strQuery = strQuery + "aBeschreibung LIKE '" + Eingabe + "%'";
                        break;
                }

                if (!User.Rechte.Permission(Access.GrpFull))
                {
                    strQuery +=  "";
                }

                // An empty parameter array is passed because the values are already part of the
                // query text. Each returned row is read as GruppenID, aName, aBeschreibung in that
                // order.
                gruppiertListe = dbConn.getmore(strQuery, new Parameter[0]);

            }
            else
            {
                return;
            }

            ListViewItem item;
            foreach (IList aGruppe in gruppiertListe)
            {
                item = new ListViewItem(aGruppe[0].ToString());
                item.SubItems.Add(aGruppe[1].ToString());
                item.SubItems.Add(aGruppe[2].ToString());
                // The Tag holds GruppenID as an int so the selected group's id can be read back
                // from the item; the cast requires the column to arrive as an int.
                item.Tag = (int)aGruppe[0];

                lvGruppen.Items.Add(item);
            }

            lvGruppen.SortBy(0, true);
            OnLVSuchevent(new EventArgs());
        }

        protected virtual void OnLVSuchevent(EventArgs e)
        {
            if(LVSuchEvent != null)
                LVSuchEvent(this, e);
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Vom Designer erstellter Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lvGruppen = new WindowsControlLibrary.FenvitoListView();
            this.chNr = new System.Windows.Forms.ColumnHeader();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chBeschreibung = new System.Windows.Forms.ColumnHeader();
            this.tbSearchResult = new System.Windows.Forms.TextBox();
            this.gbSuche = new System.Windows.Forms.GroupBox();
            this.tbSuche = new WindowsControlLibrary.FenvitoTextBox();
            this.cobSuchArt = new WindowsControlLibrary.FenvitoComboBox();
            this.laSuche = new WindowsControlLibrary.FenvitoLabel();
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
            this.cobSuchArt.Items.AddRange(new object[] {
            "Alle Felder",
            "Nr",
            "Name",
            "Beschreibung"});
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
            this.laSuche.Text = "Suchbegriff:";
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

		}//InitializeComponent
		#endregion
	}
}

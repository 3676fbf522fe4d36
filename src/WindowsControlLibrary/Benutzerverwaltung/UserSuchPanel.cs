/*
 * Provides a user search panel: a search text, a search-field choice and a "show locked" box feed
 * one loader that builds a SQL query against the user table and fills the list view. Every change
 * to those three controls, and both search entry points from the base class, rerun that same
 * loader, so the list always reflects the current inputs. What may be searched depends on the
 * logged-in user's rights. Each row carries the user's database ID in its Tag, which
 * VorauswahlSetzen uses to preselect a user after a search.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.BaseControls.ListViewControl;
using DatabaseLibrary;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Globalization;

#endregion

namespace WindowsControlLibrary.Benutzerverwaltung
{
	/// <summary>
	///     Summary description for UserSuchPanel.
	/// </summary>
	public class UserSuchPanel : SuchPanel
	{
		/// <summary>
		/// These strings are both the combo items and the values the loader compares
		/// cobSuchArt.Text against, so item text and branch must stay identical.
		/// </summary>
		private readonly string
			strAlleFelder = Sprachtools.Translate("Alle Felder"),
			strBenutzername = Sprachtools.Translate("Benutzername"),
			strNachname = Sprachtools.Translate("Nachname"),
			strNr = Sprachtools.Translate("Nr"),
			strVorname = Sprachtools.Translate("Vorname");

        #region Konstruktoren
        public UserSuchPanel()
		{
			InitializeComponent();

            // With no current user the panel keeps its designer state: empty search text, no
            // column types and no search-type items.
            if (User.Current == null)
                return;

			// Assigning the text and later SelectedIndex both raise the hooked change events, so
			// the list is already loaded during construction.
			tbSuche.Text = "*";

			var colTypes = new[]
				{
					FenvitoColumnTypes.INT, FenvitoColumnTypes.STRING, FenvitoColumnTypes.STRING, FenvitoColumnTypes.STRING,
					FenvitoColumnTypes.STRING
				};
			lvBenutzer.SetColumnTypes(colTypes);

			cobSuchArt.Items.Clear();
			cobSuchArt.Items.AddRange(new object[] { strAlleFelder, strNr, strVorname, strNachname, strBenutzername });
			cobSuchArt.SelectedIndex = 0;
		}
        #endregion

        #region Properties
		public override FenvitoListView ActiveListView => lvBenutzer;

		public FenvitoListView UserListView => lvBenutzer;

	    public bool AllowMultiSelect
	    {
		    get { return lvBenutzer.MultiSelect; }
		    set
		    {
			    lvBenutzer.MultiSelect = value;

			    // Shows or hides the hint line by resizing the group box; with the designer layout
			    // that is 80 + 14 + 4 = 98 pixels when shown, 80 when hidden.
			    if (lvBenutzer.MultiSelect)
				    gbSuche.Height = laMultiselect.Bottom + 4;
				else
				    gbSuche.Height = laMultiselect.Top;
			}
	    }
        #endregion
        #region Methoden

        /// <summary>
        ///     Maskiert einen Wert für die Verwendung in einem SQL-Stringliteral.
        /// </summary>
        private static string EscapeSql(string Wert)
        {
            // Null and empty input come back unchanged.
            if (string.IsNullOrEmpty(Wert))
                return Wert;

            // Example: O'Brien becomes O''Brien, and each backslash is doubled.
            return Wert.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        ///     Methode zur Befüllung der Benutzerliste
        /// </summary>
        private void ladenListViewUser(string Eingabe, string Art)
		{
            if (dbConn == null)
                return;

			// The list is cleared before the rights check, so a user with neither read right is
			// left with an empty list.
			lvBenutzer.Items.Clear();

			var strSQL =
				 "SELECT UserID,aName,aVName,aUsername,aUsernummer,IF(bGesperrt=1,'Ja','')" +
				 " FROM " + user.table +
				 " WHERE ";

			if (user.Rechte.Permission(Access.UsrRead))
			{
				Eingabe = EscapeSql(Eingabe);
				// Maps the user's wildcards to SQL LIKE wildcards, e.g. "M?ller*" becomes
				// "M_ller%".
				Eingabe = Eingabe.Replace("*", "%");
				Eingabe = Eingabe.Replace("?", "_");

				// Forces a prefix match: "Mei" searches "Mei%", while empty input becomes "%" and
				// matches everything.
				if (!Eingabe.EndsWith("%"))
					Eingabe += "%";

				// Any Art that matches none of the translated field names, including an empty
				// string, falls through to the search over all four fields.
				if (Art == strNr)
					strSQL += "aUsernummer LIKE '" + Eingabe + "'";
				else if (Art == strVorname)
					strSQL += "aVName LIKE '" + Eingabe + "'";
				else if (Art == strNachname)
					strSQL += "aName LIKE '" + Eingabe + "'";
				else if (Art == strBenutzername)
					strSQL += "aUsername LIKE '" + Eingabe + "'";
				else
					strSQL += "(aUsernummer LIKE '" + Eingabe + "' OR aName LIKE '" + Eingabe + "'" +
								 "OR aVName LIKE '" + Eingabe + "'" + "OR aUsername LIKE '" + Eingabe + "')";

                if(!cbGesperrte.Checked)
                    strSQL += " AND bGesperrt=0";
			}
            else if (user.Rechte.Permission(Access.Usr1Read))
                strSQL += "aUserName='" + EscapeSql(user.Username) + "' AND bGesperrt=0";
            else
                return;

			// Only reached with UsrRead, which filters by the input, or Usr1Read, which returns
			// just the logged-in user's own unlocked row.
			using (var tbl = dbConn.getResultReaderEx(strSQL))
			{
				while (tbl.Read())
				{
					// Reader columns follow the SELECT order (0 ID, 1 surname, 2 first name, 3
					// username, 4 number, 5 locked flag) and are rearranged here to match the
					// list's column order.
					var lvi = new ListViewItem(tbl.GetString(4)); //Nr
					lvi.SubItems.Add(tbl.GetString(1)); //Name
					lvi.SubItems.Add(tbl.GetString(2)); //Vorname
					lvi.SubItems.Add(tbl.GetString(3)); //Benutzername
					lvi.SubItems.Add(tbl.GetString(5)); //Gesperrt

					//Aktuelle User Id aus Datenbank werden als Referenz unter Tag gespeichert
					lvi.Tag = tbl[0];
					lvBenutzer.Items.Add(lvi);
				}
			}

			// The list is sorted by the number column before the hit count is shown.
			lvBenutzer.SortBy(0, true);
			DisplayResultStatus(tbSearchResult, lvBenutzer.Items.Count);
		}

        public override void SucheBeginnen()
		{
			ladenListViewUser(tbSuche.Text, cobSuchArt.Text);
		}

        public override void SuchfeldFokussieren()
        {
		    ladenListViewUser(tbSuche.Text, cobSuchArt.Text);
	    }

        /// <summary>
        /// Puts the number into the search box, reloads with the current search field and then
        /// selects the row whose Tag equals Userid.
        /// </summary>
        public void VorauswahlSetzen(string Nummer, int Userid)
		{
			if (Nummer == null)
				throw new ArgumentNullException(Sprachtools.Translate("nummer"));

			isLoading = true;
			// Assigning the text also raises TextChanged, which runs the loader once before the
			// explicit load below.
			tbSuche.Text = Nummer;
			isLoading = false;

			ladenListViewUser(Nummer, cobSuchArt.Text);

			// FindByTag is expected to find the id among the loaded rows; if the user is outside
			// the result, for example locked or not visible under the current rights, nothing
			// is selected.
			var vorauswahl = lvBenutzer.FindByTag(Userid);
			if (vorauswahl != null)
				vorauswahl.Selected = true;
		}

		/// <summary>
		/// Each input change reloads immediately; there is no separate search button.
		/// </summary>
		private void cobSuchArt_SelectedIndexChanged(object sender, EventArgs e)
		{
            ladenListViewUser(tbSuche.Text, cobSuchArt.Text);
        }

		private void tbSuche_TextChanged(object sender, EventArgs e)
		{
		    ladenListViewUser(tbSuche.Text, cobSuchArt.Text);
		}

        private void cbGesperrte_CheckedChanged(object sender, EventArgs e)
        {
            ladenListViewUser(tbSuche.Text, cobSuchArt.Text);
        }
        #endregion

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        ///     Benötigte Designervariable.
        /// </summary>
        private IContainer components = null;

		public BaseControls.ListViewControl.FenvitoListView lvBenutzer;
		public ColumnHeader chNr;
		public ColumnHeader chName;
		public ColumnHeader chVorname;
		public TextBox tbSearchResult;
		public GroupBox gbSuche;
		public BaseControls.FenvitoComboBox cobSuchArt;
		public BaseControls.FenvitoTextBox tbSuche;
		public BaseControls.FenvitoLabel laSuche;
		private ColumnHeader chUsername;
		private GroupBox groupBox1;
		public TextBox laMultiselect;
		private ColumnHeader chSperre;
		private CheckBox cbGesperrte;

		/// <summary>
		///     Die verwendeten Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">
		///     true, wenn verwaltete Ressourcen gelöscht werden sollen;
		///     andernfalls false.
		/// </param>
		protected override void Dispose(bool disposing)
		{
            // Releases the designer's component container before the base control disposes itself.
            if (disposing && components != null)
                components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		///     Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode darf nicht mit dem Code-Editor
		///     geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.lvBenutzer = new WindowsControlLibrary.BaseControls.ListViewControl.FenvitoListView();
			this.chNr = new System.Windows.Forms.ColumnHeader();
			this.chName = new System.Windows.Forms.ColumnHeader();
			this.chVorname = new System.Windows.Forms.ColumnHeader();
			this.chUsername = new System.Windows.Forms.ColumnHeader();
			this.chSperre = new System.Windows.Forms.ColumnHeader();
			this.tbSearchResult = new System.Windows.Forms.TextBox();
			this.gbSuche = new System.Windows.Forms.GroupBox();
			this.cbGesperrte = new System.Windows.Forms.CheckBox();
			this.tbSuche = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
			this.cobSuchArt = new WindowsControlLibrary.BaseControls.FenvitoComboBox();
			this.laSuche = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.laMultiselect = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.gbSuche.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lvBenutzer
			// 
			this.lvBenutzer.AllowColumnReorder = true;
			this.lvBenutzer.BackColor = System.Drawing.SystemColors.Window;
			this.lvBenutzer.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chNr,
            this.chName,
            this.chVorname,
            this.chUsername,
            this.chSperre});
			this.lvBenutzer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvBenutzer.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lvBenutzer.FullRowSelect = true;
			this.lvBenutzer.GridLines = true;
			this.lvBenutzer.HideSelection = false;
			this.lvBenutzer.Location = new System.Drawing.Point(3, 17);
			this.lvBenutzer.Name = "lvBenutzer";
			this.lvBenutzer.Protected = false;
			this.lvBenutzer.RecoverBackgroundColor = System.Drawing.Color.Empty;
			this.lvBenutzer.RecoverConditions = new bool[5];
			this.lvBenutzer.RecoverIndexes = new int[] {
        -1,
        -1};
			this.lvBenutzer.RecoverText = "";
			this.lvBenutzer.Size = new System.Drawing.Size(374, 244);
			this.lvBenutzer.SpalteAnpassen = true;
			this.lvBenutzer.SpaltenGeschützt = new int[5];
			this.lvBenutzer.TabIndex = 1;
			this.lvBenutzer.UseCompatibleStateImageBehavior = false;
			this.lvBenutzer.View = System.Windows.Forms.View.Details;
			// 
			// chNr
			// 
			this.chNr.Text = "Nr";
			this.chNr.Width = 50;
			// 
			// chName
			// 
			this.chName.Text = "Nachname";
			this.chName.Width = 110;
			// 
			// chVorname
			// 
			this.chVorname.Text = "Vorname";
			this.chVorname.Width = 100;
			// 
			// chUsername
			// 
			this.chUsername.Text = "Username";
			this.chUsername.Width = 90;
			// 
			// chSperre
			// 
			this.chSperre.Text = "Gesperrt";
			// 
			// tbSearchResult
			// 
			this.tbSearchResult.BackColor = System.Drawing.SystemColors.Control;
			this.tbSearchResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbSearchResult.Location = new System.Drawing.Point(8, 56);
			this.tbSearchResult.Name = "tbSearchResult";
			this.tbSearchResult.ReadOnly = true;
			this.tbSearchResult.Size = new System.Drawing.Size(230, 14);
			this.tbSearchResult.TabIndex = 1;
			this.tbSearchResult.TabStop = false;
			// 
			// gbSuche
			// 
			this.gbSuche.Controls.Add(this.cbGesperrte);
			this.gbSuche.Controls.Add(this.tbSuche);
			this.gbSuche.Controls.Add(this.cobSuchArt);
			this.gbSuche.Controls.Add(this.laSuche);
			this.gbSuche.Controls.Add(this.laMultiselect);
			this.gbSuche.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbSuche.Location = new System.Drawing.Point(0, 0);
			this.gbSuche.Name = "gbSuche";
			this.gbSuche.Size = new System.Drawing.Size(380, 104);
			this.gbSuche.TabIndex = 0;
			this.gbSuche.TabStop = false;
			this.gbSuche.Text = " Suche";
			// 
			// cbGesperrte
			// 
			this.cbGesperrte.Location = new System.Drawing.Point(242, 54);
			this.cbGesperrte.Name = "cbGesperrte";
			this.cbGesperrte.Size = new System.Drawing.Size(136, 19);
			this.cbGesperrte.TabIndex = 2;
			this.cbGesperrte.Text = "Gesperrte anzeigen";
			this.cbGesperrte.UseVisualStyleBackColor = true;
			this.cbGesperrte.CheckedChanged += new System.EventHandler(this.cbGesperrte_CheckedChanged);
			// 
			// tbSuche
			// 
			this.tbSuche.BackColor = System.Drawing.SystemColors.Window;
			this.tbSuche.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbSuche.Location = new System.Drawing.Point(80, 24);
			this.tbSuche.MaxLength = 32767;
			this.tbSuche.Name = "tbSuche";
			this.tbSuche.Size = new System.Drawing.Size(164, 21);
			this.tbSuche.TabIndex = 0;
			this.tbSuche.TextChanged += new System.EventHandler(this.tbSuche_TextChanged);
			// 
			// cobSuchArt
			// 
			this.cobSuchArt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cobSuchArt.Location = new System.Drawing.Point(252, 24);
			this.cobSuchArt.Name = "cobSuchArt";
			this.cobSuchArt.SelectedID = 0;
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
			// laMultiselect
			// 
			this.laMultiselect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.laMultiselect.BackColor = System.Drawing.SystemColors.Control;
			this.laMultiselect.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.laMultiselect.Location = new System.Drawing.Point(8, 80);
			this.laMultiselect.Name = "laMultiselect";
			this.laMultiselect.ReadOnly = true;
			this.laMultiselect.Size = new System.Drawing.Size(366, 14);
			this.laMultiselect.TabIndex = 1;
			this.laMultiselect.TabStop = false;
			this.laMultiselect.Text = "Bitte einen oder mehrere Benutzer auswählen.";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lvBenutzer);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(0, 104);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(380, 264);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " Benutzer";
			// 
			// UserSuchPanel
			// 
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.tbSearchResult);
			this.Controls.Add(this.gbSuche);
			this.Name = "UserSuchPanel";
			this.Size = new System.Drawing.Size(380, 368);
			this.gbSuche.ResumeLayout(false);
			this.gbSuche.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        #endregion
    }
}

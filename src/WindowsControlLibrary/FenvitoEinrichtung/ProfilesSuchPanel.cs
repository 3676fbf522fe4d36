/*
 * Shows a searchable list of stored profiles with their owner and flags, and defines an
 * event-argument type that carries an integer state. The search text box and the search-kind combo
 * box each reload the list on every change, as does SucheBeginnen. ladenListView builds a SQL
 * query limited to the chosen columns, fills lvProfiles from the reader, sorts it and raises
 * LVSuchEvent so listeners can react to the new result. The connection dbConn comes from the
 * SuchPanel base and must be set before any rows appear.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DatabaseLibrary;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.BaseControls.ListViewControl;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;

namespace WindowsControlLibrary.FenvitoEinrichtung
{
	public class TaskgrößeChangedEventArgs : EventArgs
	{
		public int State { get; set; }

		public TaskgrößeChangedEventArgs(int state)
		{
			State = state;
		}
	}

	public class ProfilesSuchPanel : SuchPanel
	{
		/// <summary>
		/// The combo items are these translated labels, and ladenListView picks the search column
		/// by comparing the combo text against them.
		/// </summary>
		private string strAlleFelder = Sprachtools.Translate("Alle Felder");

		private string strBeschreibung = Sprachtools.Translate("Beschreibung");

		private string strName = Sprachtools.Translate("Bezeichnung");

		private string strNr = Sprachtools.Translate("Nr");

		private IContainer components;

		public GroupBox gbSuche;

		public WindowsControlLibrary.BaseControls.FenvitoTextBox tbSuche;

		public FenvitoComboBox cobSuchArt;

		public FenvitoLabel laSuche;

		private GroupBox groupBox1;

		public ColumnHeader chNr;

		public ColumnHeader chBezeichnung;

		public ColumnHeader chBeschreibung;

		private TextBox tbSearchResult;

		public FenvitoListView lvProfiles;

		private ColumnHeader chUser;

		private ColumnHeader chStandard;

		private ColumnHeader chPublic;

		private ColumnHeader chProtected;

		public override FenvitoListView ActiveListView => lvProfiles;

		public event EventHandler LVSuchEvent;

		public ProfilesSuchPanel()
		{
			InitializeComponent();
			lvProfiles.SetColumnTypes(FenvitoColumnTypes.INT, FenvitoColumnTypes.STRING, FenvitoColumnTypes.STRING, FenvitoColumnTypes.STRING, FenvitoColumnTypes.STRING, FenvitoColumnTypes.STRING, FenvitoColumnTypes.STRING);
			// Without a current user the combo stays empty, so its text matches none of the labels
			// and the all-fields branch would apply.
			if (User.Current == null)
			{
				return;
			}
			cobSuchArt.Items.Clear();
			cobSuchArt.Items.AddRange(new object[4] { strAlleFelder, strNr, strName, strBeschreibung });
			// Selecting the first entry raises SelectedIndexChanged, which already runs a first
			// search if dbConn is set.
			cobSuchArt.SelectedIndex = 0;
		}

		private void ladenListView(string Eingabe, string Art)
		{
			if (dbConn == null)
			{
				return;
			}
			// SucheToolkit completes the WHERE clause for the chosen columns; the LEFT JOIN keeps
			// profiles without an owner, whose user columns come back null.
			string query = "SELECT p.ProfileID,p.aBezeichnung,p.aBeschreibung,u.aVName,u.aName AS Username,bDefault,bProtected,p.UserID FROM profiles p LEFT JOIN user u ON u.UserID=p.UserID WHERE ";
			string suchstring = Eingabe;
			if (Art == strNr)
			{
				query += SucheToolkit.GetSuchString(new string[1] { "p.ProfileID" }, suchstring);
			}
			else if (Art == strName)
			{
				query += SucheToolkit.GetSuchString(new string[1] { "p.aBezeichnung" }, suchstring);
			}
			else if (Art == strBeschreibung)
			{
				query += SucheToolkit.GetSuchString(new string[1] { "p.aBeschreibung" }, suchstring);
			}
			else
			{
				query += SucheToolkit.GetSuchString(new string[3] { "p.ProfileID", "p.aBezeichnung", "p.aBeschreibung" }, suchstring);
			}
			lvProfiles.Items.Clear();
			using (DataReaderEx dataReaderEx = dbConn.getResultReaderEx(query))
			{
				ISOcode uiLC = User.Current.ISO639_2B;
				while (dataReaderEx.Read())
				{
					ListViewItem listViewItem = new ListViewItem(dataReaderEx.GetString("ProfileID"));
					listViewItem.SubItems.Add(new DatabaseLibrary.JSON.ZJson(uiLC, dataReaderEx.GetString("aBezeichnung")).GetString());
					listViewItem.SubItems.Add(new DatabaseLibrary.JSON.ZJson(uiLC, dataReaderEx.GetString("aBeschreibung")).GetString());
					// Empty when both name parts are null, because the joining space is trimmed
					// away.
					listViewItem.SubItems.Add((dataReaderEx.GetNullsafeString("aVName") + " " + dataReaderEx.GetNullsafeString("Username")).Trim());
					listViewItem.SubItems.Add(dataReaderEx.GetNullsafeBoolean("bDefault") ? "●" : "");
					// A profile with no owning user is shown as public.
					listViewItem.SubItems.Add(dataReaderEx.IsDBNull("UserID") ? "●" : "");
					listViewItem.SubItems.Add(dataReaderEx.GetBoolean("bProtected") ? "●" : "");
					// The Tag keeps the numeric profile ID for callers, while the first column
					// holds it as text for display and INT sorting.
					listViewItem.Tag = dataReaderEx.GetInt32(0);
					lvProfiles.Items.Add(listViewItem);
				}
			}
			lvProfiles.SortBy();
			OnLVSuchevent(new EventArgs());
		}

		public override void SucheBeginnen()
		{
			ladenListView(tbSuche.Text, cobSuchArt.Text);
		}

		public override void SuchfeldFokussieren()
		{
			tbSuche.Focus();
		}

		private void cobSuchArt_SelectedIndexChanged(object sender, EventArgs e)
		{
			ladenListView(tbSuche.Text, cobSuchArt.Text);
		}

		protected virtual void OnLVSuchevent(EventArgs e)
		{
			if (this.LVSuchEvent != null)
			{
				this.LVSuchEvent(this, e);
			}
		}

		/// <summary>
		/// Every keystroke queries the database again.
		/// </summary>
		private void tbSuche_TextChanged(object sender, EventArgs e)
		{
			ladenListView(tbSuche.Text, cobSuchArt.Text);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lvProfiles = new WindowsControlLibrary.BaseControls.ListViewControl.FenvitoListView();
			this.chNr = new System.Windows.Forms.ColumnHeader();
			this.chBezeichnung = new System.Windows.Forms.ColumnHeader();
			this.chBeschreibung = new System.Windows.Forms.ColumnHeader();
			this.chUser = new System.Windows.Forms.ColumnHeader();
			this.chStandard = new System.Windows.Forms.ColumnHeader();
			this.chPublic = new System.Windows.Forms.ColumnHeader();
			this.chProtected = new System.Windows.Forms.ColumnHeader();
			this.tbSearchResult = new System.Windows.Forms.TextBox();
			this.gbSuche = new System.Windows.Forms.GroupBox();
			this.tbSuche = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
			this.cobSuchArt = new WindowsControlLibrary.BaseControls.FenvitoComboBox();
			this.laSuche = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.gbSuche.SuspendLayout();
			this.groupBox1.SuspendLayout();
			base.SuspendLayout();
			this.lvProfiles.AllowColumnReorder = true;
			this.lvProfiles.BackColor = System.Drawing.SystemColors.Window;
			this.lvProfiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[7] { this.chNr, this.chBezeichnung, this.chBeschreibung, this.chUser, this.chStandard, this.chPublic, this.chProtected });
			this.lvProfiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvProfiles.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lvProfiles.FullRowSelect = true;
			this.lvProfiles.GridLines = true;
			this.lvProfiles.HideSelection = false;
			this.lvProfiles.Location = new System.Drawing.Point(3, 17);
			this.lvProfiles.Name = "lvProfiles";
			this.lvProfiles.Protected = false;
			this.lvProfiles.Size = new System.Drawing.Size(386, 268);
			this.lvProfiles.SpalteAnpassen = true;
			this.lvProfiles.SpaltenGeschützt = new int[7];
			this.lvProfiles.TabIndex = 1;
			this.lvProfiles.UseCompatibleStateImageBehavior = false;
			this.lvProfiles.View = System.Windows.Forms.View.Details;
			this.chNr.Text = "Nr";
			this.chNr.Width = 50;
			this.chBezeichnung.Text = "Bezeichnung";
			this.chBezeichnung.Width = 110;
			this.chBeschreibung.Text = "Beschreibung";
			this.chBeschreibung.Width = 197;
			this.chUser.Text = "Benutzer";
			this.chStandard.Text = "Standard";
			this.chStandard.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.chPublic.Text = "Öffentlich";
			this.chPublic.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.chProtected.Text = "Geschützt";
			this.chProtected.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbSearchResult.BackColor = System.Drawing.SystemColors.Control;
			this.tbSearchResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbSearchResult.Location = new System.Drawing.Point(8, 56);
			this.tbSearchResult.Name = "tbSearchResult";
			this.tbSearchResult.ReadOnly = true;
			this.tbSearchResult.Size = new System.Drawing.Size(376, 14);
			this.tbSearchResult.TabIndex = 2;
			this.tbSearchResult.TabStop = false;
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
			this.tbSuche.BackColor = System.Drawing.SystemColors.Window;
			this.tbSuche.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbSuche.Location = new System.Drawing.Point(80, 24);
			this.tbSuche.Name = "tbSuche";
			this.tbSuche.Size = new System.Drawing.Size(176, 21);
			this.tbSuche.TabIndex = 0;
			this.tbSuche.Text = "*";
			this.tbSuche.TextChanged += new System.EventHandler(tbSuche_TextChanged);
			this.cobSuchArt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cobSuchArt.Location = new System.Drawing.Point(264, 24);
			this.cobSuchArt.Name = "cobSuchArt";
			this.cobSuchArt.SelectedID = 0;
			this.cobSuchArt.Size = new System.Drawing.Size(120, 23);
			this.cobSuchArt.TabIndex = 1;
			this.cobSuchArt.SelectedIndexChanged += new System.EventHandler(cobSuchArt_SelectedIndexChanged);
			this.laSuche.Location = new System.Drawing.Point(8, 24);
			this.laSuche.Name = "laSuche";
			this.laSuche.Size = new System.Drawing.Size(72, 20);
			this.laSuche.TabIndex = 0;
			this.laSuche.Text = "Suchbegriff";
			this.laSuche.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.groupBox1.Controls.Add(this.lvProfiles);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(0, 80);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(392, 288);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " Gruppen";
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.gbSuche);
			this.Name = "ProfilesSuchPanel";
			base.Size = new System.Drawing.Size(392, 368);
			this.gbSuche.ResumeLayout(false);
			this.gbSuche.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}

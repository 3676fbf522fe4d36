/*
 * A currency search panel. Typing in tbSuchText starts a 500 ms timer, and when it fires
 * SucheBeginnen builds a LIKE query over the Waehrung table from the words typed. It then fills
 * lvWährung with ISO code, name, rate and date, and tags each row with its ID. DataBase must be
 * given a connection first; until then neither typing nor searching does anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Fenvito.Enumerations;
using WährungsModul;
using VerwaltungsModul;
using Fenvito.Data;
using Fenvito.Database;
using Fenvito.Message;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Summary description for WährungsSuchPanel.
	/// </summary>
	public class WährungsSuchPanel : SuchPanel
	{
		#region Designer
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupBox3;
		public System.Windows.Forms.GroupBox groupBox1;
		public WindowsControlLibrary.FenvitoTextBox tbSuchText;
		private FenvitoLabel label1;
		private System.Windows.Forms.Timer suchVerzögerungsTimer;
		private FenvitoListView lvWährung;
		private System.Windows.Forms.ColumnHeader chKurzbezeichnung;
		private System.Windows.Forms.ColumnHeader chBezeichnung;
		private System.Windows.Forms.ColumnHeader chKurs;
		private System.Windows.Forms.ColumnHeader chDatum;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Vom Designer generierter Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.lvWährung = new WindowsControlLibrary.FenvitoListView();
			this.chKurzbezeichnung = new System.Windows.Forms.ColumnHeader();
			this.chBezeichnung = new System.Windows.Forms.ColumnHeader();
			this.chKurs = new System.Windows.Forms.ColumnHeader();
			this.chDatum = new System.Windows.Forms.ColumnHeader();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tbSuchText = new WindowsControlLibrary.FenvitoTextBox();
			this.label1 = new WindowsControlLibrary.FenvitoLabel();
			this.suchVerzögerungsTimer = new System.Windows.Forms.Timer(this.components);
			this.panel1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.groupBox3);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(344, 464);
			this.panel1.TabIndex = 18;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.lvWährung);
			this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox3.Location = new System.Drawing.Point(0, 56);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(344, 408);
			this.groupBox3.TabIndex = 1;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Währung";
			// 
			// lvWährung
			// 
			this.lvWährung.AllowColumnReorder = true;
			this.lvWährung.BackColor = System.Drawing.SystemColors.Window;
			this.lvWährung.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.chKurzbezeichnung,
																						this.chBezeichnung,
																						this.chKurs,
																						this.chDatum});
			this.lvWährung.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvWährung.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lvWährung.FullRowSelect = true;
			this.lvWährung.GridLines = true;
			this.lvWährung.HideSelection = false;
			this.lvWährung.Location = new System.Drawing.Point(3, 17);
			this.lvWährung.Name = "lvWährung";
			this.lvWährung.Protected = false;
			this.lvWährung.Size = new System.Drawing.Size(338, 388);
			this.lvWährung.TabIndex = 14;
			this.lvWährung.UseCompatibleStateImageBehavior = false;
			this.lvWährung.View = System.Windows.Forms.View.Details;
			// 
			// chKurzbezeichnung
			// 
			this.chKurzbezeichnung.Text = "ISO-Code";
			// 
			// chBezeichnung
			// 
			this.chBezeichnung.Text = "Bezeichnung";
			this.chBezeichnung.Width = 160;
			// 
			// chKurs
			// 
			this.chKurs.Text = "Kurs";
			this.chKurs.Width = 80;
			// 
			// chDatum
			// 
			this.chDatum.Text = "Datum";
			this.chDatum.Width = 100;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.tbSuchText);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(344, 56);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Suche";
			// 
			// tbSuchText
			// 
			this.tbSuchText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tbSuchText.BackColor = System.Drawing.SystemColors.Window;
			this.tbSuchText.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbSuchText.Location = new System.Drawing.Point(96, 24);
			this.tbSuchText.Name = "tbSuchText";
			this.tbSuchText.Size = new System.Drawing.Size(240, 21);
			this.tbSuchText.TabIndex = 0;
			this.tbSuchText.TextChanged += new System.EventHandler(this.tbSuchText_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 24);
			this.label1.TabIndex = 17;
			this.label1.Text = "Suchbegriffe";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// suchVerzögerungsTimer
			// 
			this.suchVerzögerungsTimer.Tick += new System.EventHandler(this.suchVerzögerungsTimer_Tick);
			// 
			// WährungsSuchPanel
			// 
			this.Controls.Add(this.panel1);
			this.Name = "WährungsSuchPanel";
			this.Size = new System.Drawing.Size(344, 464);
			this.panel1.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		// Konstanten.
		private const string AlleFelder = "Alle Felder";

		// Membervariablen.
		private int displayMax = 5000;
		
		/// <summary>
		/// Konstruktor
		/// </summary>
		public WährungsSuchPanel()
		{
			InitializeComponent();
			// Gives the four columns their types in header order: code, name, rate, date.
			WährungsListView.SetColumnTypes(new FenvitoColumnTypes[]{FenvitoColumnTypes.STRING, FenvitoColumnTypes.STRING, FenvitoColumnTypes.DECIMAL, FenvitoColumnTypes.DATE});
		}

		public DatabaseLibrary.DB_Connection DataBase
		{
			set
			{
				// Write-only; while dbConn is null, tbSuchText_TextChanged and SucheBeginnen
				// return at once.
				dbConn = value;
			}
		}

		public FenvitoListView WährungsListView
		{
			get
			{
				return lvWährung;
			}
		}

		public override void SuchfeldFokussieren()
		{
			tbSuchText.Focus();
		}

		public override void SucheBeginnen()
		{
			SucheBeginnen( tbSuchText.Text, AlleFelder);
		}

		private void SucheBeginnen(string search, string searchLocation)
		{
			if(dbConn == null)
				return;

			// The backslash is escaped first, so the backslashes added for _ and % below are not
			// doubled again, for example "a_b" becomes "a\_b". Single quotes are doubled for the
			// SQL literal.
			search = search.Replace("\\","\\\\");
			search = search.Replace("_","\\_");
			search = search.Replace("%","\\%");
			search = search.Replace("'","''");
			search = search.Replace("\"","\\\"");

			// After escaping, the user's * and ? become live LIKE wildcards while literal % and _
			// stay escaped, for example "EU*" becomes "EU%".
			search = search.Replace('*', '%');
			search = search.Replace('?', '_');

			lvWährung.Items.Clear();

			System.Collections.IList ergebnis = null;

			string where = " from Waehrung w " +
				" where w.waehrungID > 0 and ";

			search = search.Replace('*', '%');
			search = search.Replace('?', '_');
			// Splits on single spaces; an empty search or doubled spaces give an empty word whose
			// condition matches every row with waehrungID > 0.
			string[] searchworte = search.Split(' ');

			foreach(string suchstring in searchworte)
			{
				where += "(";             
				// For "eu dollar" this yields "(w.aKuerzel like 'eu%' or w.aWaehrung like
				// '%eu%')and(…dollar…)and": every word must match the code as a prefix or the name
				// anywhere.
				switch(searchLocation)
				{
					//Suchlokation alle Felder
					case AlleFelder:
						where = where + "w.aKuerzel like '" + suchstring + "%' or " +
                            "w.aWaehrung like '%" + suchstring + "%'";
						break;
				}
				where += ")" + "and";
			}
			where = where.Substring(0, where.Length-3);

			// Result columns are, in order: 0 ID, 1 code, 2 name, 3 rate, 4 date.
			ergebnis = dbConn.getmore(" select w.waehrungID, w.aKuerzel, w.aWaehrung,fpKurs,dateAktDatum " + where + " group by w.waehrungID");

			lvWährung.Items.Clear();

			// Ergebnisse der Suche in die Suchergebnisliste eintragen.
			foreach(System.Collections.IList sR in ergebnis)
			{
				// Concatenating with "" turns a null cell into an empty string instead of
				// throwing.
				ListViewItem item = new ListViewItem("" + sR[1]);

				item.SubItems.Add("" + sR[2]);
				item.SubItems.Add("" + sR[3]);
				item.SubItems.Add("" + sR[4]);
				// The Tag holds the ID as int; parsing throws if the ID cell does not hold an
				// integer.
				item.Tag = int.Parse(sR[0].ToString());

				// Each row goes through AddOptimiert; ShowAddedListViewItems is called once after
				// the loop.
				lvWährung.Items.AddOptimiert(item);

			}
			// Die Suchergebnisse anzeigen
			lvWährung.Items.ShowAddedListViewItems();
		}

		public int DisplayMax
		{
			get { return displayMax; }
			set { displayMax = value; }
		}

		#region QuickSearch
		private void cobSuchFelder_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SucheBeginnen();
		}

		private void tbSuchText_TextChanged(object sender, System.EventArgs e)
		{
			if(dbConn == null)
				return;

			// Keystrokes while the timer runs do not restart it, so the search starts 500 ms after
			// the first change, not after the last.
			if (!suchVerzögerungsTimer.Enabled)
			{
				suchVerzögerungsTimer.Interval = 500;
				suchVerzögerungsTimer.Start();
			}
		}

		private void suchVerzögerungsTimer_Tick(object sender, System.EventArgs e)
		{
			// Stopping first makes each start run exactly one search; the next text change can
			// start it again.
			suchVerzögerungsTimer.Stop();
			SucheBeginnen();
		}

		public override FenvitoListView ActiveListView 
		{
			get
			{
				return WährungsListView;
			}
		}

		#endregion

	}
}

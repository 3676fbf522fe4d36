/*
 * Shows a searchable list of currencies. Typing in the search box starts a one-shot timer, and its
 * tick runs a query for currency IDs whose short name or name matches the text. Each ID is then
 * loaded as a Währung object and shown as one row. Nothing is searched until a connection has been
 * set through DataBase.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DatabaseLibrary;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.BaseControls.ListViewControl;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;

namespace WindowsControlLibrary.Währungen
{
	public class WährungsSuchPanel : SuchPanel
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupBox3;
		public System.Windows.Forms.GroupBox groupBox1;
		public BaseControls.FenvitoTextBox tbSuchText;
		private BaseControls.FenvitoLabel label1;
		private System.Windows.Forms.Timer suchVerzögerungsTimer;
		public BaseControls.ListViewControl.FenvitoListView lvWährung;
		private int displayMax = 5000;
		public ColumnHeader chKurzbezeichnung;
		public ColumnHeader chBezeichnung;
		public ColumnHeader chMandantenwährungsKurs;
		public ColumnHeader chReferenzDatum;
		public ColumnHeader chAktualisierungsDatum;

		private readonly string alleFelder = Sprachtools.Translate("Alle Felder");

		#region Konstruktor

		public WährungsSuchPanel()
		{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();

			// Without a current user the column types stay unset. Otherwise they follow the five
			// columns in order: text, text, decimal, date, date-time.
			if (Benutzerverwaltung.User.Current == null)
				return;

			WährungsListView.SetColumnTypes(FenvitoColumnTypes.STRING, FenvitoColumnTypes.STRING, FenvitoColumnTypes.DECIMAL, FenvitoColumnTypes.DATE, FenvitoColumnTypes.DATETIME);
		}

		#endregion

		#region Eigenschaften

		public DB_Connection DataBase
		{
			set { this.dbConn = value; }
		}

		public FenvitoListView WährungsListView
		{
			get { return this.lvWährung; }
		}

		public int DisplayMax
		{
			get { return displayMax; }
			set { displayMax = value; }
		}

		public override FenvitoListView ActiveListView
		{
			get { return WährungsListView; }
		}

		#endregion

		#region protected voids

		public override void SuchfeldFokussieren()
		{
			this.tbSuchText.Focus();
		}

		/// <summary>
		/// Startet die Suche mit den Suchparametern
		/// </summary>
		public override void SucheBeginnen()
		{
			this.SucheBeginnen(this.tbSuchText.Text, alleFelder);
		}

		#endregion

		#region private voids

		private void SucheBeginnen(string search, string searchLocation)
		{
			if (dbConn == null)
				return;

			StringBuilder builder = new StringBuilder();

			// The public overload always passes alleFelder, so the search condition on aKuerzel
			// and aWaehrung is always applied.
			builder.Append(" FROM Waehrung w WHERE w.waehrungID > 0 AND ");
			if (searchLocation == alleFelder)
				builder.Append(SucheToolkit.GetSuchString(new string[] { "w.aKuerzel", "w.aWaehrung" }, search));
			else
				builder.Append(" 1=1");

			WährungsListView.Items.Clear();

			// The query yields only IDs, grouped so each appears once; the displayed values come
			// from Währung.GetByID.
			using (DataReaderEx dr = dbConn.getResultReaderEx(string.Format("SELECT w.waehrungID{0} GROUP BY w.WaehrungID", builder.ToString())))
			{
				while (dr.Read())
				{
					int idx = dr.GetInt32("waehrungID");

					var w = Währung.GetByID(idx);

					ListViewItem item = new System.Windows.Forms.ListViewItem(w.Kurzbez);
					// The row's Tag keeps the currency ID for code that reads the selection.
					item.Tag = idx;
					item.SubItems.Add(w.Bezeichnung);
					// The rate is shown with eight decimals; an update date equal to
					// DateTime.MinValue's date is shown as empty.
					item.SubItems.Add(w.KursmandantenWährung.ToString("N8"));
					item.SubItems.Add(w.Referenzdatum.ToShortDateString());
					item.SubItems.Add((w.Aktualisierungsdatum.Date.Equals(DateTime.MinValue.Date)) ? "" : w.Aktualisierungsdatum.Date.ToString());

					// Rows are collected here and displayed together afterwards, then the list is
					// sorted.
					WährungsListView.Items.AddOptimiert(item);
				}
			}
			WährungsListView.Items.ShowAddedListViewItems();
			WährungsListView.SortBy();
		}

		#endregion

		#region event handler

		public void tbSuchText_TextChanged(object sender, System.EventArgs e)
		{
			if (dbConn == null)
				return;

			// The timer is started only when idle, so further typing does not restart it. The
			// search runs 500 ms after the first change of a burst, using the text present at that
			// moment.
			if (!suchVerzögerungsTimer.Enabled)
			{
				suchVerzögerungsTimer.Interval = 500;
				suchVerzögerungsTimer.Start();
			}
		}

		private void suchVerzögerungsTimer_Tick(object sender, System.EventArgs e)
		{
			// Stopped first so that each start yields a single search.
			suchVerzögerungsTimer.Stop();
			this.SucheBeginnen();
		}

		#endregion

		#region to generate

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary>
		/// Lays out a search box group docked at the top and a currency list filling the rest. The
		/// list's five columns match the five values SucheBeginnen writes per row.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.lvWährung = new WindowsControlLibrary.BaseControls.ListViewControl.FenvitoListView();
			this.chKurzbezeichnung = new System.Windows.Forms.ColumnHeader();
			this.chBezeichnung = new System.Windows.Forms.ColumnHeader();
			this.chMandantenwährungsKurs = new System.Windows.Forms.ColumnHeader();
			this.chReferenzDatum = new System.Windows.Forms.ColumnHeader();
			this.chAktualisierungsDatum = new System.Windows.Forms.ColumnHeader();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tbSuchText = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
			this.label1 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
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
			this.chMandantenwährungsKurs,
			this.chReferenzDatum,
			this.chAktualisierungsDatum});
			this.lvWährung.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvWährung.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lvWährung.FullRowSelect = true;
			this.lvWährung.GridLines = true;
			this.lvWährung.HideSelection = false;
			this.lvWährung.Location = new System.Drawing.Point(3, 17);
			this.lvWährung.Name = "lvWährung";
			this.lvWährung.Protected = false;
			this.lvWährung.RecoverBackgroundColor = System.Drawing.Color.Empty;
			this.lvWährung.RecoverConditions = new bool[] {
			false,
			false,
			false,
			false,
			false};
			this.lvWährung.RecoverIndexes = new int[] {
			-1,
			-1};
			this.lvWährung.RecoverText = "";
			this.lvWährung.Size = new System.Drawing.Size(338, 388);
			this.lvWährung.SpalteAnpassen = true;
			this.lvWährung.SpaltenGeschützt = new int[] {
			0,
			0,
			0,
			0,
			0};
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
			// chMandantenwährungsKurs
			// 
			this.chMandantenwährungsKurs.Text = "Fremdwährungskurs";
			this.chMandantenwährungsKurs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.chMandantenwährungsKurs.Width = 80;
			// 
			// chReferenzDatum
			// 
			this.chReferenzDatum.Text = "Referenzdatum";
			this.chReferenzDatum.Width = 100;
			// 
			// chAktualisierungsDatum
			// 
			this.chAktualisierungsDatum.Text = "Aktualisierungsdatum";
			this.chAktualisierungsDatum.Width = 100;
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
			this.tbSuchText.MaxLength = 32767;
			this.tbSuchText.Name = "tbSuchText";
			this.tbSuchText.Size = new System.Drawing.Size(240, 21);
			this.tbSuchText.TabIndex = 0;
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
	}
}

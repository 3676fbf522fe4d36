namespace WindowsControlLibrary.Änderungsverfolgung
{
	partial class ÄnderungsübersichtFormular
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ÄnderungsübersichtFormular));

			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.fenvitoToolBar2 = new WindowsControlLibrary.FenvitoToolBar();
			this.buAktualisieren = new System.Windows.Forms.ToolBarButton();
			this.buAufräumen = new System.Windows.Forms.ToolBarButton();
			this.buDrucken = new System.Windows.Forms.ToolBarButton();
			this.buHilfe = new System.Windows.Forms.ToolBarButton();
			this.buBeenden = new System.Windows.Forms.ToolBarButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.cobÄnderung = new WindowsControlLibrary.FenvitoComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.fenvitoLabel1 = new WindowsControlLibrary.FenvitoLabel();
			this.dateVon = new WindowsControlLibrary.FenvitoDatePicker();
			this.ucBenutzer = new Benutzerverwaltung.UserPicker();
			this.dateBis = new WindowsControlLibrary.FenvitoDatePicker();
			this.fenvitoLabel2 = new WindowsControlLibrary.FenvitoLabel();
			this.fenvitoLabel3 = new WindowsControlLibrary.FenvitoLabel();
			this.label2 = new System.Windows.Forms.Label();
			this.cobModul = new WindowsControlLibrary.FenvitoComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lvHistory = new WindowsControlLibrary.FenvitoListView();
			this.chModul = new System.Windows.Forms.ColumnHeader();
			this.chDatensatz = new System.Windows.Forms.ColumnHeader();
			this.chDate = new System.Windows.Forms.ColumnHeader();
			this.chChange = new System.Windows.Forms.ColumnHeader();
			this.chUser = new System.Windows.Forms.ColumnHeader();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			// 
			// fenvitoToolBar2
			// 
			this.fenvitoToolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.fenvitoToolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																							  this.buAktualisieren,
																							  this.buAufräumen,
																							  this.buDrucken,
																							  this.buHilfe,
																							  this.buBeenden});
			this.fenvitoToolBar2.ButtonSize = new System.Drawing.Size(80, 40);
			this.fenvitoToolBar2.DropDownArrows = true;
			this.fenvitoToolBar2.ImageList = this.imageList1;
			this.fenvitoToolBar2.Location = new System.Drawing.Point(0, 0);
			this.fenvitoToolBar2.Name = "fenvitoToolBar2";
			this.fenvitoToolBar2.ShowToolTips = true;
			this.fenvitoToolBar2.Size = new System.Drawing.Size(784, 44);
			this.fenvitoToolBar2.TabIndex = 5;
			this.fenvitoToolBar2.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.fenvitoToolBar2_ButtonClick);
			// 
			// buAktualisieren
			// 
			this.buAktualisieren.ImageIndex = 0;
			this.buAktualisieren.Name = "buAktualisieren";
			this.buAktualisieren.Text = "Aktualisieren";
			// 
			// buAufräumen
			// 
			this.buAufräumen.ImageIndex = 4;
			this.buAufräumen.Name = "buAufräumen";
			this.buAufräumen.Text = "Bereinigen";
			// 
			// buDrucken
			// 
			this.buDrucken.ImageIndex = 1;
			this.buDrucken.Name = "buDrucken";
			this.buDrucken.Text = "Drucken";
			// 
			// buHilfe
			// 
			this.buHilfe.ImageIndex = 3;
			this.buHilfe.Name = "buHilfe";
			this.buHilfe.Text = "Hilfe";
			// 
			// buBeenden
			// 
			this.buBeenden.ImageIndex = 2;
			this.buBeenden.Name = "buBeenden";
			this.buBeenden.Text = "Beenden";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.cobÄnderung);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.fenvitoLabel1);
			this.groupBox2.Controls.Add(this.dateVon);
			this.groupBox2.Controls.Add(this.ucBenutzer);
			this.groupBox2.Controls.Add(this.dateBis);
			this.groupBox2.Controls.Add(this.fenvitoLabel2);
			this.groupBox2.Controls.Add(this.fenvitoLabel3);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.cobModul);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox2.Location = new System.Drawing.Point(0, 44);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(784, 96);
			this.groupBox2.TabIndex = 6;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Filter";
			// 
			// cobÄnderung
			// 
			this.cobÄnderung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cobÄnderung.Location = new System.Drawing.Point(512, 56);
			this.cobÄnderung.Name = "cobÄnderung";
			this.cobÄnderung.Size = new System.Drawing.Size(216, 23);
			this.cobÄnderung.TabIndex = 4;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(416, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(82, 23);
			this.label1.TabIndex = 3;
			this.label1.Text = "Änderungstyp";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// fenvitoLabel1
			// 
			this.fenvitoLabel1.Location = new System.Drawing.Point(16, 24);
			this.fenvitoLabel1.Name = "fenvitoLabel1";
			this.fenvitoLabel1.Size = new System.Drawing.Size(55, 21);
			this.fenvitoLabel1.TabIndex = 2;
			this.fenvitoLabel1.Text = "Benutzer";
			this.fenvitoLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dateVon
			// 
			this.dateVon.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.dateVon.Location = new System.Drawing.Point(512, 24);
			this.dateVon.MaxDate = new System.DateTime(9999, 1, 1, 0, 0, 0, 0);
			this.dateVon.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dateVon.Name = "dateVon";
			this.dateVon.Size = new System.Drawing.Size(87, 21);
			this.dateVon.TabIndex = 1;
			this.dateVon.ContentChanged += new System.EventHandler(this.dateVon_ContentChanged);
			// 
			// ucBenutzer
			// 
			this.ucBenutzer.Location = new System.Drawing.Point(88, 24);
			this.ucBenutzer.Name = "ucBenutzer";
			this.ucBenutzer.Size = new System.Drawing.Size(304, 21);
			this.ucBenutzer.TabIndex = 0;
			// 
			// dateBis
			// 
			this.dateBis.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.dateBis.Location = new System.Drawing.Point(640, 24);
			this.dateBis.MaxDate = new System.DateTime(9999, 1, 1, 0, 0, 0, 0);
			this.dateBis.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dateBis.Name = "dateBis";
			this.dateBis.Size = new System.Drawing.Size(87, 21);
			this.dateBis.TabIndex = 1;
			this.dateBis.ContentChanged += new System.EventHandler(this.dateBis_ContentChanged);
			// 
			// fenvitoLabel2
			// 
			this.fenvitoLabel2.Location = new System.Drawing.Point(416, 24);
			this.fenvitoLabel2.Name = "fenvitoLabel2";
			this.fenvitoLabel2.Size = new System.Drawing.Size(82, 21);
			this.fenvitoLabel2.TabIndex = 2;
			this.fenvitoLabel2.Text = "Änderung von";
			this.fenvitoLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// fenvitoLabel3
			// 
			this.fenvitoLabel3.Location = new System.Drawing.Point(608, 24);
			this.fenvitoLabel3.Name = "fenvitoLabel3";
			this.fenvitoLabel3.Size = new System.Drawing.Size(24, 21);
			this.fenvitoLabel3.TabIndex = 2;
			this.fenvitoLabel3.Text = "bis";
			this.fenvitoLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(41, 23);
			this.label2.TabIndex = 3;
			this.label2.Text = "Modul";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cobModul
			// 
			this.cobModul.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cobModul.Location = new System.Drawing.Point(88, 56);
			this.cobModul.Name = "cobModul";
			this.cobModul.Size = new System.Drawing.Size(304, 23);
			this.cobModul.TabIndex = 4;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lvHistory);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(0, 140);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(784, 321);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Änderungen";
			// 
			// lvHistory
			// 
			this.lvHistory.AllowColumnReorder = true;
			this.lvHistory.BackColor = System.Drawing.SystemColors.Window;
			this.lvHistory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                            this.chModul,
                                            this.chDatensatz,
                                            this.chDate,
                                            this.chChange,
                                            this.chUser});
			this.lvHistory.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvHistory.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lvHistory.FullRowSelect = true;
			this.lvHistory.GridLines = true;
			this.lvHistory.HideSelection = false;
			this.lvHistory.Location = new System.Drawing.Point(3, 17);
			this.lvHistory.Name = "lvHistory";
			this.lvHistory.Protected = false;
			this.lvHistory.Size = new System.Drawing.Size(778, 301);
			this.lvHistory.TabIndex = 1;
			this.lvHistory.UseCompatibleStateImageBehavior = false;
			this.lvHistory.View = System.Windows.Forms.View.Details;
			// 
			// chModul
			// 
			this.chModul.Text = "Modul";
			this.chModul.Width = 122;
			// 
			// chDatensatz
			// 
			this.chDatensatz.Text = "Datensatz";
			this.chDatensatz.Width = 119;
			// 
			// chDate
			// 
			this.chDate.Text = "Zeit";
			this.chDate.Width = 122;
			// 
			// chChange
			// 
			this.chChange.Text = "Änderung";
			this.chChange.Width = 236;
			// 
			// chUser
			// 
			this.chUser.Text = "Bearbeiter";
			this.chUser.Width = 181;
			// 
			// ÄnderungsübersichtFormular
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(784, 461);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.fenvitoToolBar2);
			this.Name = "ÄnderungsübersichtFormular";
			this.Text = "Änderungsübersicht";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ÄnderungsübersichtFormular_FormClosing);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private System.Windows.Forms.ImageList imageList1;
		private WindowsControlLibrary.FenvitoToolBar fenvitoToolBar2;
		private System.Windows.Forms.ToolBarButton buAktualisieren;
		private System.Windows.Forms.ToolBarButton buDrucken;
		private System.Windows.Forms.ToolBarButton buHilfe;
		private System.Windows.Forms.ToolBarButton buBeenden;
		private System.Windows.Forms.GroupBox groupBox2;
		private WindowsControlLibrary.FenvitoComboBox cobÄnderung;
		private System.Windows.Forms.Label label1;
		private WindowsControlLibrary.FenvitoLabel fenvitoLabel1;
		private WindowsControlLibrary.FenvitoDatePicker dateVon;
		private Benutzerverwaltung.UserPicker ucBenutzer;
		private WindowsControlLibrary.FenvitoDatePicker dateBis;
		private WindowsControlLibrary.FenvitoLabel fenvitoLabel2;
		private WindowsControlLibrary.FenvitoLabel fenvitoLabel3;
		private System.Windows.Forms.Label label2;
		private WindowsControlLibrary.FenvitoComboBox cobModul;
		private System.Windows.Forms.GroupBox groupBox1;
		private WindowsControlLibrary.FenvitoListView lvHistory;
		private System.Windows.Forms.ColumnHeader chModul;
		private System.Windows.Forms.ColumnHeader chDatensatz;
		private System.Windows.Forms.ColumnHeader chDate;
		private System.Windows.Forms.ColumnHeader chChange;
		private System.Windows.Forms.ColumnHeader chUser;
		private System.Windows.Forms.ToolBarButton buAufräumen;
	}
}

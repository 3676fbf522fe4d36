using System;
using System.Drawing;
using System.Windows.Forms;

namespace WährungsModul
{
	public partial class WährungsFormular
	{
		private WindowsControlLibrary.FocusableGroupBox focusableGroupBox1;
		private System.Windows.Forms.TabPage tcWährung;
		private WindowsControlLibrary.FenvitoLabel label1;
		private WindowsControlLibrary.FenvitoLabel label2;
		private WindowsControlLibrary.FenvitoLabel label7;
		private WindowsControlLibrary.FenvitoLabel label4;
		private WindowsControlLibrary.FenvitoLabel label5;
		private WindowsControlLibrary.FenvitoLabel label6;
		private WindowsControlLibrary.FenvitoTextBox tbBezeichnung;
		private WindowsControlLibrary.IntegerTextBox tbWährungMenge;
		private WindowsControlLibrary.FenvitoTextBox tbWährungKurzBezeich;
		private WindowsControlLibrary.FenvitoTextBox tbZwRnd;
		private WindowsControlLibrary.IntegerTextBox tbNK;
		private WindowsControlLibrary.DecimalTextBox tbKurs;
		private System.Windows.Forms.ImageList imageList1;
		private WindowsControlLibrary.FenvitoTabControl tcFormular;
		private WindowsControlLibrary.WährungsSuchPanel ucSuchPanel;
		private System.Windows.Forms.TabPage tabKurse;
		private WindowsControlLibrary.FenvitoLabel label3;
		private System.Windows.Forms.Button buMark;
		private WindowsControlLibrary.FenvitoTextBox tbStand;
		private WindowsControlLibrary.FenvitoLabel label8;
		private WindowsControlLibrary.FenvitoTextBox tbWKZ;
		private System.Windows.Forms.GroupBox gbUpdate;
		private System.Windows.Forms.GroupBox gbKurse;
		private WindowsControlLibrary.FenvitoListView lvKurse;
		private System.Windows.Forms.ColumnHeader chWährung;
		private WindowsControlLibrary.FenvitoDatePicker dateKurs;
		private WindowsControlLibrary.FenvitoLabel label9;
		private System.Windows.Forms.ColumnHeader chKurs;

		#region Vom Windows Form-Designer generierter Code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WährungsFormular));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.tcFormular = new WindowsControlLibrary.FenvitoTabControl();
			this.tcWährung = new System.Windows.Forms.TabPage();
			this.focusableGroupBox1 = new WindowsControlLibrary.FocusableGroupBox();
			this.dateKurs = new WindowsControlLibrary.FenvitoDatePicker();
			this.tbWKZ = new WindowsControlLibrary.FenvitoTextBox();
			this.label8 = new WindowsControlLibrary.FenvitoLabel();
			this.label1 = new WindowsControlLibrary.FenvitoLabel();
			this.tbZwRnd = new WindowsControlLibrary.FenvitoTextBox();
			this.label4 = new WindowsControlLibrary.FenvitoLabel();
			this.tbWährungMenge = new WindowsControlLibrary.IntegerTextBox();
			this.tbWährungKurzBezeich = new WindowsControlLibrary.FenvitoTextBox();
			this.tbBezeichnung = new WindowsControlLibrary.FenvitoTextBox();
			this.label7 = new WindowsControlLibrary.FenvitoLabel();
			this.label2 = new WindowsControlLibrary.FenvitoLabel();
			this.tbKurs = new WindowsControlLibrary.DecimalTextBox();
			this.label6 = new WindowsControlLibrary.FenvitoLabel();
			this.label5 = new WindowsControlLibrary.FenvitoLabel();
			this.tbNK = new WindowsControlLibrary.IntegerTextBox();
			this.label9 = new WindowsControlLibrary.FenvitoLabel();
			this.tabKurse = new System.Windows.Forms.TabPage();
			this.gbKurse = new System.Windows.Forms.GroupBox();
			this.lvKurse = new WindowsControlLibrary.FenvitoListView();
			this.chWährung = new System.Windows.Forms.ColumnHeader();
			this.chKurs = new System.Windows.Forms.ColumnHeader();
			this.gbUpdate = new System.Windows.Forms.GroupBox();
			this.tbStand = new WindowsControlLibrary.FenvitoTextBox();
			this.label3 = new WindowsControlLibrary.FenvitoLabel();
			this.buMark = new System.Windows.Forms.Button();
			this.ucSuchPanel = new WindowsControlLibrary.WährungsSuchPanel();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.tcFormular.SuspendLayout();
			this.tcWährung.SuspendLayout();
			this.focusableGroupBox1.SuspendLayout();
			this.tabKurse.SuspendLayout();
			this.gbKurse.SuspendLayout();
			this.gbUpdate.SuspendLayout();
			this.SuspendLayout();
			// 
			// buAbbrechen
			// 
			this.buAbbrechen.Location = new System.Drawing.Point(211, 379);
			this.buAbbrechen.Size = new System.Drawing.Size(96, 25);
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.Images.SetKeyName(0, "");
			this.imageList.Images.SetKeyName(1, "");
			this.imageList.Images.SetKeyName(2, "");
			this.imageList.Images.SetKeyName(3, "");
			this.imageList.Images.SetKeyName(4, "");
			this.imageList.Images.SetKeyName(5, "");
			this.imageList.Images.SetKeyName(6, "");
			this.imageList.Images.SetKeyName(7, "");
			this.imageList.Images.SetKeyName(8, "");
			this.imageList.Images.SetKeyName(9, "");
			this.imageList.Images.SetKeyName(10, "");
			this.imageList.Images.SetKeyName(11, "");
			this.imageList.Images.SetKeyName(12, "");
			this.imageList.Images.SetKeyName(13, "");
			this.imageList.Images.SetKeyName(14, "");
			this.imageList.Images.SetKeyName(15, "");
			this.imageList.Images.SetKeyName(16, "");
			this.imageList.Images.SetKeyName(17, "");
			this.imageList.Images.SetKeyName(18, "");
			this.imageList.Images.SetKeyName(19, "");
			this.imageList.Images.SetKeyName(20, "");
			// 
			// toolBar
			// 
			this.toolBar.Size = new System.Drawing.Size(848, 50);
			this.toolBar.TabIndex = 0;
			// 
			// buÄnderungen
			// 
			this.buÄnderungen.Visible = true;
			// 
			// buErweitern
			// 
			this.buErweitern.Location = new System.Drawing.Point(317, 379);
			this.buErweitern.Size = new System.Drawing.Size(38, 25);
			// 
			// buOK
			// 
			this.buOK.Location = new System.Drawing.Point(106, 379);
			this.buOK.Size = new System.Drawing.Size(96, 25);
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
			// tcFormular
			// 
			this.tcFormular.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tcFormular.ControlGuid = new System.Guid("88bbfdbe-33e6-44fc-9223-e25ef422a4f3");
			this.tcFormular.Controls.Add(this.tcWährung);
			this.tcFormular.Controls.Add(this.tabKurse);
			this.tcFormular.Location = new System.Drawing.Point(424, 52);
			this.tcFormular.Name = "tcFormular";
			this.tcFormular.SelectedIndex = 0;
			this.tcFormular.Size = new System.Drawing.Size(424, 300);
			this.tcFormular.TabIndex = 1;
			// 
			// tcWährung
			// 
			this.tcWährung.Controls.Add(this.focusableGroupBox1);
			this.tcWährung.Location = new System.Drawing.Point(4, 24);
			this.tcWährung.Name = "tcWährung";
			this.tcWährung.Size = new System.Drawing.Size(416, 272);
			this.tcWährung.TabIndex = 0;
			this.tcWährung.Text = "Währung";
			// 
			// focusableGroupBox1
			// 
			this.focusableGroupBox1.Controls.Add(this.dateKurs);
			this.focusableGroupBox1.Controls.Add(this.tbWKZ);
			this.focusableGroupBox1.Controls.Add(this.label8);
			this.focusableGroupBox1.Controls.Add(this.label1);
			this.focusableGroupBox1.Controls.Add(this.tbZwRnd);
			this.focusableGroupBox1.Controls.Add(this.label4);
			this.focusableGroupBox1.Controls.Add(this.tbWährungMenge);
			this.focusableGroupBox1.Controls.Add(this.tbWährungKurzBezeich);
			this.focusableGroupBox1.Controls.Add(this.tbBezeichnung);
			this.focusableGroupBox1.Controls.Add(this.label7);
			this.focusableGroupBox1.Controls.Add(this.label2);
			this.focusableGroupBox1.Controls.Add(this.tbKurs);
			this.focusableGroupBox1.Controls.Add(this.label6);
			this.focusableGroupBox1.Controls.Add(this.label5);
			this.focusableGroupBox1.Controls.Add(this.tbNK);
			this.focusableGroupBox1.Controls.Add(this.label9);
			this.focusableGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.focusableGroupBox1.ForeColor = System.Drawing.Color.Black;
			this.focusableGroupBox1.Location = new System.Drawing.Point(0, 0);
			this.focusableGroupBox1.Name = "focusableGroupBox1";
			this.focusableGroupBox1.Size = new System.Drawing.Size(416, 272);
			this.focusableGroupBox1.TabIndex = 1;
			this.focusableGroupBox1.TabStop = false;
			// 
			// dateKurs
			// 
			this.dateKurs.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.dateKurs.Location = new System.Drawing.Point(280, 152);
			this.dateKurs.MaxDate = new System.DateTime(9999, 1, 1, 0, 0, 0, 0);
			this.dateKurs.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dateKurs.Name = "dateKurs";
			this.dateKurs.Size = new System.Drawing.Size(87, 21);
			this.dateKurs.TabIndex = 23;
			// 
			// tbWKZ
			// 
			this.tbWKZ.BackColor = System.Drawing.Color.Beige;
			this.tbWKZ.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbWKZ.Location = new System.Drawing.Point(120, 88);
			this.tbWKZ.MaxLength = 5;
			this.tbWKZ.Name = "tbWKZ";
			this.tbWKZ.Protected = true;
			this.tbWKZ.ReadOnly = true;
			this.tbWKZ.Size = new System.Drawing.Size(32, 21);
			this.tbWKZ.TabIndex = 6;
			this.tbWKZ.TabStop = false;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 88);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(76, 17);
			this.label8.TabIndex = 21;
			this.label8.Text = "Kennzeichen";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(86, 26);
			this.label1.TabIndex = 0;
			this.label1.Text = "Bezeichnung";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbZwRnd
			// 
			this.tbZwRnd.BackColor = System.Drawing.Color.Beige;
			this.tbZwRnd.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbZwRnd.Location = new System.Drawing.Point(120, 224);
			this.tbZwRnd.Name = "tbZwRnd";
			this.tbZwRnd.Protected = true;
			this.tbZwRnd.ReadOnly = true;
			this.tbZwRnd.Size = new System.Drawing.Size(96, 21);
			this.tbZwRnd.TabIndex = 5;
			this.tbZwRnd.TabStop = false;
			this.tbZwRnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbZwRnd.Visible = false;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 152);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(104, 26);
			this.label4.TabIndex = 2;
			this.label4.Text = "Aktueller Kurs";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbWährungMenge
			// 
			this.tbWährungMenge.BackColor = System.Drawing.Color.Beige;
			this.tbWährungMenge.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbWährungMenge.Location = new System.Drawing.Point(120, 200);
			this.tbWährungMenge.MaxLength = 11;
			this.tbWährungMenge.Name = "tbWährungMenge";
			this.tbWährungMenge.Protected = true;
			this.tbWährungMenge.ReadOnly = true;
			this.tbWährungMenge.Size = new System.Drawing.Size(106, 21);
			this.tbWährungMenge.TabIndex = 2;
			this.tbWährungMenge.TabStop = false;
			this.tbWährungMenge.Visible = false;
			// 
			// tbWährungKurzBezeich
			// 
			this.tbWährungKurzBezeich.BackColor = System.Drawing.Color.Beige;
			this.tbWährungKurzBezeich.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbWährungKurzBezeich.Location = new System.Drawing.Point(120, 56);
			this.tbWährungKurzBezeich.Name = "tbWährungKurzBezeich";
			this.tbWährungKurzBezeich.Protected = true;
			this.tbWährungKurzBezeich.ReadOnly = true;
			this.tbWährungKurzBezeich.Size = new System.Drawing.Size(104, 21);
			this.tbWährungKurzBezeich.TabIndex = 1;
			this.tbWährungKurzBezeich.TabStop = false;
			// 
			// tbBezeichnung
			// 
			this.tbBezeichnung.BackColor = System.Drawing.Color.Beige;
			this.tbBezeichnung.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbBezeichnung.Location = new System.Drawing.Point(120, 24);
			this.tbBezeichnung.Name = "tbBezeichnung";
			this.tbBezeichnung.Protected = true;
			this.tbBezeichnung.ReadOnly = true;
			this.tbBezeichnung.Size = new System.Drawing.Size(278, 21);
			this.tbBezeichnung.TabIndex = 0;
			this.tbBezeichnung.TabStop = false;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 200);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(57, 25);
			this.label7.TabIndex = 19;
			this.label7.Text = "Menge";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label7.Visible = false;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 25);
			this.label2.TabIndex = 18;
			this.label2.Text = "ISO-Code";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbKurs
			// 
			this.tbKurs.BackColor = System.Drawing.Color.Beige;
			this.tbKurs.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbKurs.Format = null;
			this.tbKurs.Location = new System.Drawing.Point(120, 152);
			this.tbKurs.MaxValue = new decimal(new int[] {
				1215752191,
				23,
				0,
				0});
			this.tbKurs.MinValue = new decimal(new int[] {
				0,
				0,
				0,
				0});
			this.tbKurs.Name = "tbKurs";
			this.tbKurs.Protected = true;
			this.tbKurs.ReadOnly = true;
			this.tbKurs.Size = new System.Drawing.Size(96, 21);
			this.tbKurs.TabIndex = 3;
			this.tbKurs.TabStop = false;
			this.tbKurs.Value = new decimal(new int[] {
				0,
				0,
				0,
				0});
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 224);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(104, 26);
			this.label6.TabIndex = 3;
			this.label6.Text = "Zwischenrunden";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label6.Visible = false;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 120);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 17);
			this.label5.TabIndex = 4;
			this.label5.Text = "Nachkommast.";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbNK
			// 
			this.tbNK.BackColor = System.Drawing.Color.Beige;
			this.tbNK.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbNK.Location = new System.Drawing.Point(120, 120);
			this.tbNK.MaxLength = 11;
			this.tbNK.Name = "tbNK";
			this.tbNK.Protected = true;
			this.tbNK.ReadOnly = true;
			this.tbNK.Size = new System.Drawing.Size(32, 21);
			this.tbNK.TabIndex = 4;
			this.tbNK.TabStop = false;
			this.tbNK.Value = 2;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(232, 152);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(40, 26);
			this.label9.TabIndex = 2;
			this.label9.Text = "vom";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabKurse
			// 
			this.tabKurse.Controls.Add(this.gbKurse);
			this.tabKurse.Controls.Add(this.gbUpdate);
			this.tabKurse.Location = new System.Drawing.Point(4, 24);
			this.tabKurse.Name = "tabKurse";
			this.tabKurse.Size = new System.Drawing.Size(416, 272);
			this.tabKurse.TabIndex = 1;
			this.tabKurse.Text = "Kursupdate";
			// 
			// gbKurse
			// 
			this.gbKurse.Controls.Add(this.lvKurse);
			this.gbKurse.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbKurse.Location = new System.Drawing.Point(0, 56);
			this.gbKurse.Name = "gbKurse";
			this.gbKurse.Size = new System.Drawing.Size(416, 216);
			this.gbKurse.TabIndex = 6;
			this.gbKurse.TabStop = false;
			this.gbKurse.Text = "Kurse";
			// 
			// lvKurse
			// 
			this.lvKurse.AllowColumnReorder = true;
			this.lvKurse.BackColor = System.Drawing.SystemColors.Window;
			this.lvKurse.CheckBoxes = true;
			this.lvKurse.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.chWährung,
				this.chKurs});
			this.lvKurse.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvKurse.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lvKurse.FullRowSelect = true;
			this.lvKurse.GridLines = true;
			this.lvKurse.HideSelection = false;
			this.lvKurse.Location = new System.Drawing.Point(3, 17);
			this.lvKurse.Name = "lvKurse";
			this.lvKurse.Protected = false;
			this.lvKurse.Size = new System.Drawing.Size(410, 196);
			this.lvKurse.TabIndex = 1;
			this.lvKurse.UseCompatibleStateImageBehavior = false;
			this.lvKurse.View = System.Windows.Forms.View.Details;
			// 
			// chWährung
			// 
			this.chWährung.Text = "Währung";
			this.chWährung.Width = 80;
			// 
			// chKurs
			// 
			this.chKurs.Text = "Kurs";
			this.chKurs.Width = 226;
			// 
			// gbUpdate
			// 
			this.gbUpdate.Controls.Add(this.tbStand);
			this.gbUpdate.Controls.Add(this.label3);
			this.gbUpdate.Controls.Add(this.buMark);
			this.gbUpdate.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbUpdate.Location = new System.Drawing.Point(0, 0);
			this.gbUpdate.Name = "gbUpdate";
			this.gbUpdate.Size = new System.Drawing.Size(416, 56);
			this.gbUpdate.TabIndex = 5;
			this.gbUpdate.TabStop = false;
			// 
			// tbStand
			// 
			this.tbStand.BackColor = System.Drawing.Color.Beige;
			this.tbStand.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbStand.Location = new System.Drawing.Point(64, 24);
			this.tbStand.Name = "tbStand";
			this.tbStand.Protected = true;
			this.tbStand.ProtectedSperre = true;
			this.tbStand.ReadOnly = true;
			this.tbStand.Size = new System.Drawing.Size(152, 21);
			this.tbStand.TabIndex = 4;
			this.tbStand.TabStop = false;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 23);
			this.label3.TabIndex = 1;
			this.label3.Text = "Stand:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buMark
			// 
			this.buMark.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buMark.Location = new System.Drawing.Point(288, 29);
			this.buMark.Name = "buMark";
			this.buMark.Size = new System.Drawing.Size(112, 23);
			this.buMark.TabIndex = 3;
			this.buMark.Text = "Alle auswählen";
			this.buMark.Click += new System.EventHandler(this.buMark_Click);
			// 
			// ucSuchPanel
			// 
			this.ucSuchPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ucSuchPanel.AutomatischeSuche = true;
			this.ucSuchPanel.DisplayMax = 5000;
			this.ucSuchPanel.Location = new System.Drawing.Point(0, 48);
			this.ucSuchPanel.Name = "ucSuchPanel";
			this.ucSuchPanel.ProtectedSperre = true;
			this.ucSuchPanel.Size = new System.Drawing.Size(416, 304);
			this.ucSuchPanel.SucheBeimStart = true;
			this.ucSuchPanel.TabIndex = 0;
			// 
			// imageList2
			// 
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList2.Images.SetKeyName(0, "currency1.gif");
			this.imageList2.Images.SetKeyName(1, "currency2.gif");
			// 
			// WährungsFormular
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(848, 357);
			this.Controls.Add(this.ucSuchPanel);
			this.Controls.Add(this.tcFormular);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "WährungsFormular";
			this.Text = "Währungen";
			this.Controls.SetChildIndex(this.toolBar, 0);
			this.Controls.SetChildIndex(this.tcFormular, 0);
			this.Controls.SetChildIndex(this.ucSuchPanel, 0);
			this.Controls.SetChildIndex(this.buErweitern, 0);
			this.Controls.SetChildIndex(this.buOK, 0);
			this.Controls.SetChildIndex(this.buAbbrechen, 0);
			this.tcFormular.ResumeLayout(false);
			this.tcWährung.ResumeLayout(false);
			this.focusableGroupBox1.ResumeLayout(false);
			this.focusableGroupBox1.PerformLayout();
			this.tabKurse.ResumeLayout(false);
			this.gbKurse.ResumeLayout(false);
			this.gbUpdate.ResumeLayout(false);
			this.gbUpdate.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}

using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.SpecialControls;
using System;
using System.Windows.Forms;
using WindowsControlLibrary.Benutzerverwaltung;
using DatabaseLibrary;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.Globalization;
using System.Resources;

namespace WindowsControlLibrary.BankenControls.KreditkartenControls
{
	public class KreditkartenEintragFormular : FenvitoDialog
	{
		private bool editiermodus;
		private DB_Connection dbConn;
		private User user;
		private Kreditkarte kreditkarte;
		private System.Windows.Forms.GroupBox groupBox1;
		private FenvitoLabel label2;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.CheckBox cbStandard;
		private System.ComponentModel.IContainer components;
		private FenvitoLabel label1;
		private DecimalTextBox tbNummer;
		private FenvitoLabel label11;
		private FenvitoLabel label8;
		private FenvitoLabel label7;
		private FenvitoLabel label6;
		private EditableComboBox cobName;
		private BaseControls.FenvitoDatePicker dateBis;
		private BaseControls.FenvitoDatePicker dateVon;
		private BaseControls.FenvitoTextBox tbName;
		private FenvitoLabel label3;
		private DecimalTextBox dtbCVV2;

		public Kreditkarte Kreditkarte{ get { return kreditkarte; } }

		public KreditkartenEintragFormular()
		{
			InitializeComponent();
			if (User.Current == null) return;
			user = User.Current;
			string format = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern.Replace("dd/","").Replace("/dd","").Replace("dd-","").Replace("dd.","");

			dateBis.CustomFormat=format;
			dateVon.CustomFormat=format;
		}

		public KreditkartenEintragFormular(Kreditkarte kreditkarte)
		{
			try 
			{
				InitializeComponent();
				if (User.Current == null) return;
				user = User.Current;
				dbConn = user.Datenbankverbindung;
				cobName.SetContent("Kreditkartenname",dbConn,"Kreditkartenfirma","KredFirmID","aKredName");
				string format = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern.Replace("dd/","").Replace("/dd","").Replace("dd-","").Replace("dd.","");

				dateBis.CustomFormat=format;
				dateVon.CustomFormat=format;

				this.kreditkarte = kreditkarte;
				MaskenLaden(kreditkarte);
			}
			catch (ApplicationException e) 
			{
				dbConn.Rollback();
				throw e;
			} 
		}

		private void MaskenLaden(Kreditkarte kreditkarte) 
		{
			try 
			{
				bool alt = editiermodus;
				editiermodus = false;
				tbNummer.Text = kreditkarte.Kartennummer;
				dtbCVV2.Text = kreditkarte.CVV2;
				tbName.Text = kreditkarte.InhaberName;
				cobName.SetSelectedValueDBKey(kreditkarte.KredfirmID);
				dateBis.FenvitoValue = kreditkarte.GültigBis;
				dateVon.FenvitoValue = kreditkarte.GültigVon;
				cbStandard.Checked = kreditkarte.Standard;
				editiermodus = alt;
			} 
			catch (ApplicationException ex) 
			{
				FenvitoEvents.Notification(ex);
			}
		}

		private bool Speichern() 
		{
			try 
			{
				if (tbNummer.Text != "" && cobName.Text != "") 
				{
					kreditkarte.Kartennummer = tbNummer.Text;
					kreditkarte.CVV2 = dtbCVV2.Text;
					kreditkarte.KredfirmID = cobName.GetSelectedValueDBKey();
					kreditkarte.InhaberName = tbName.Text;
					if (dateBis.FenvitoValue != null ) kreditkarte.GültigBis = dateBis.FenvitoValue.Date;
					if (dateVon.FenvitoValue != null ) kreditkarte.GültigVon = dateVon.FenvitoValue.Date;
					kreditkarte.Standard = cbStandard.Checked;
					if(kreditkarte.Standard)
					{
						foreach(FenvitoDataRow karte in kreditkarte.Kreditkarten.DataTable)
						{
							if(karte.GetBoolean("bStandard"))
							{
								if(karte.GetInt32("KredID") != kreditkarte.KreditkarteID)
								{
									FenvitoEvents.Notification(Sprachtools.Translate("Es ist bereits eine andere als die angegeben Kreditkarte als Standard gesetzt!"));
									return false;
								}
							}
						}
					}
					kreditkarte.Kreditkarten.Save();
					return true;
				}	
				FenvitoEvents.Notification (Sprachtools.Translate("Nicht alle Pflichtfelder ausgefüllt"));
				tbNummer.Focus();
				return false;
			}
			catch (ApplicationException e) 
			{
				FenvitoEvents.Notification(e);
				return false;
			}
		}

		private void Verwerfen() {
			if(kreditkarte != null) 
			{
				kreditkarte.Reject();
			}
		}
    
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing (e);
			if(this.DialogResult == DialogResult.OK)
			{
				if (!Speichern()) 
				{
					e.Cancel = true;
					return;
				}
			}
			else
			{
				Verwerfen();
			}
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

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KreditkartenEintragFormular));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.dtbCVV2 = new WindowsControlLibrary.SpecialControls.DecimalTextBox();
			this.label3 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.tbName = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
			this.label11 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.label8 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.label7 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.label6 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.cobName = new WindowsControlLibrary.SpecialControls.EditableComboBox();
			this.dateVon = new WindowsControlLibrary.BaseControls.FenvitoDatePicker();
			this.dateBis = new WindowsControlLibrary.BaseControls.FenvitoDatePicker();
			this.label1 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.cbStandard = new System.Windows.Forms.CheckBox();
			this.tbNummer = new WindowsControlLibrary.SpecialControls.DecimalTextBox();
			this.label2 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.buttonPanel.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buAbbrechen
			// 
			this.buAbbrechen.Location = new System.Drawing.Point(356, 8);
			// 
			// buOK
			// 
			this.buOK.Location = new System.Drawing.Point(268, 8);
			// 
			// buttonPanel
			// 
			this.buttonPanel.Location = new System.Drawing.Point(0, 167);
			this.buttonPanel.Size = new System.Drawing.Size(442, 40);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.dtbCVV2);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.tbName);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.cobName);
			this.groupBox1.Controls.Add(this.dateVon);
			this.groupBox1.Controls.Add(this.dateBis);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.cbStandard);
			this.groupBox1.Controls.Add(this.tbNummer);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(440, 168);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// dtbCVV2
			// 
			this.dtbCVV2.BackColor = System.Drawing.SystemColors.Window;
			this.dtbCVV2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.dtbCVV2.Format = null;
			this.dtbCVV2.Location = new System.Drawing.Point(336, 88);
			this.dtbCVV2.MaxValue = new decimal(new int[] {
																9999,
																0,
																0,
																0});
			this.dtbCVV2.MinValue = new decimal(new int[] {
															   0,
															   0,
															   0,
															   0});
			this.dtbCVV2.Name = "dtbCVV2";
			this.dtbCVV2.Size = new System.Drawing.Size(56, 21);
			this.dtbCVV2.TabIndex = 8;
			this.dtbCVV2.Value = new decimal(new int[] {
														   0,
														   0,
														   0,
														   0});
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(232, 88);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 21);
			this.label3.TabIndex = 7;
			this.label3.Text = "CVV2/CVC2/CID";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbName
			// 
			this.tbName.BackColor = System.Drawing.SystemColors.Window;
			this.tbName.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbName.Location = new System.Drawing.Point(80, 56);
			this.tbName.MaxLength = 32767;
			this.tbName.Name = "tbName";
			this.tbName.Size = new System.Drawing.Size(312, 21);
			this.tbName.TabIndex = 4;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 56);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(64, 21);
			this.label11.TabIndex = 3;
			this.label11.Text = "Inhaber";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(87, 120);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(32, 21);
			this.label8.TabIndex = 10;
			this.label8.Text = "von";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(271, 120);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(32, 21);
			this.label7.TabIndex = 12;
			this.label7.Text = "bis";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 120);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 21);
			this.label6.TabIndex = 9;
			this.label6.Text = "Gültig";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cobName
			// 
			this.cobName.BackColor = System.Drawing.SystemColors.Window;
			this.cobName.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cobName.Location = new System.Drawing.Point(80, 24);
			this.cobName.MaxLength = 30;
			this.cobName.Name = "cobName";
			this.cobName.SelectedID = 0;
			this.cobName.Size = new System.Drawing.Size(224, 23);
			this.cobName.Sorted = true;
			this.cobName.TabIndex = 1;
			// 
			// dateVon
			// 
			this.dateVon.CustomFormat = "MM.yyyy";
			this.dateVon.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.dateVon.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateVon.Location = new System.Drawing.Point(122, 120);
			this.dateVon.MaxDate = new System.DateTime(3000, 1, 1, 0, 0, 0, 0);
			this.dateVon.MinDate = new System.DateTime(1980, 1, 1, 0, 0, 0, 0);
			this.dateVon.Name = "dateVon";
			this.dateVon.Size = new System.Drawing.Size(88, 21);
			this.dateVon.TabIndex = 11;
			this.dateVon.Uhrzeit = System.TimeSpan.Parse("00:00:00");
			this.dateVon.Uhrzeitmöglich = false;
			// 
			// dateBis
			// 
			this.dateBis.CustomFormat = "MM.yyyy";
			this.dateBis.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.dateBis.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateBis.Location = new System.Drawing.Point(306, 120);
			this.dateBis.MaxDate = new System.DateTime(3000, 1, 1, 0, 0, 0, 0);
			this.dateBis.MinDate = new System.DateTime(1980, 1, 1, 0, 0, 0, 0);
			this.dateBis.Name = "dateBis";
			this.dateBis.Size = new System.Drawing.Size(88, 21);
			this.dateBis.TabIndex = 13;
			this.dateBis.Uhrzeit = System.TimeSpan.Parse("00:00:00");
			this.dateBis.Uhrzeitmöglich = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Kartentyp";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbStandard
			// 
			this.cbStandard.Location = new System.Drawing.Point(320, 24);
			this.cbStandard.Name = "cbStandard";
			this.cbStandard.Size = new System.Drawing.Size(80, 23);
			this.cbStandard.TabIndex = 2;
			this.cbStandard.Text = "Standard";
			// 
			// tbNummer
			// 
			this.tbNummer.BackColor = System.Drawing.SystemColors.Window;
			this.tbNummer.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbNummer.Format = null;
			this.tbNummer.Location = new System.Drawing.Point(80, 88);
			this.tbNummer.MaxValue = new decimal(new int[] {
															   -1593835521,
															   466537709,
															   54210,
															   0});
			this.tbNummer.MinValue = new decimal(new int[] {
															   0,
															   0,
															   0,
															   0});
			this.tbNummer.Name = "tbNummer";
			this.tbNummer.Size = new System.Drawing.Size(128, 21);
			this.tbNummer.TabIndex = 6;
			this.tbNummer.Value = new decimal(new int[] {
															0,
															0,
															0,
															0});
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 88);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 21);
			this.label2.TabIndex = 5;
			this.label2.Text = "Nummer";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			// 
			// KreditkartenEintragFormular
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(442, 207);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximumSize = new System.Drawing.Size(526, 296);
			this.Name = "KreditkartenEintragFormular";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Kreditkarte";
			this.Controls.SetChildIndex(this.buttonPanel, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.buttonPanel.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}

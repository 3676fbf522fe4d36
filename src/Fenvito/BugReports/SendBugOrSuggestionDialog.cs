/*
 * Feedback dialog that collects a short summary, a detailed description, an optional attachment
 * path and a priority. When it closes with DialogResult OK, these values are passed to a
 * BugReporter and sent. If sending fails, the close is cancelled and the error is shown, so the
 * user keeps what they entered. A static flag records whether a dialog is open; the constructor
 * sets it and OnClosed clears it.
 */
namespace Fenvito.BugReports
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using WindowsControlLibrary;

	/// <summary>
	///    Summary description for SendBugOrSuggestionDialog.
	/// </summary>
	public class SendBugOrSuggestionDialog : WindowsControlLibrary.FenvitoDialog
	{
		/// <summary>
		/// This field is shared by all instances, so it says whether any dialog of this kind is
		/// open, not whether this one is.
		/// </summary>
		private static bool instanzExistiert = false;

		private BugReporter reporter = null;

		private WindowsControlLibrary.FenvitoLabel label1;
		private WindowsControlLibrary.FenvitoTextBox tbZusatzInfo;
		private WindowsControlLibrary.FenvitoTextBox tbKurzbeschreibung;
		private WindowsControlLibrary.FenvitoLabel label2;
		private WindowsControlLibrary.FenvitoLabel label3;
		private WindowsControlLibrary.FenvitoTextBox tbAnhang;
		private System.Windows.Forms.Button buAnhang;
		private System.Windows.Forms.GroupBox groupBox1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private WindowsControlLibrary.FenvitoLabel label4;

		private System.Windows.Forms.Panel paPriority;
		private WindowsControlLibrary.FenvitoComboBox cobPriority;

		public static bool InstanzExistiert
		{
			get{return instanzExistiert;}
		}

		private string KurzBeschreibung
		{
			get{ return tbKurzbeschreibung.Text;}
		}


		private string Dateianhang
		{
			get{ return tbAnhang.Text;}
		}


		private string Beschreibung
		{
			get{ return tbZusatzInfo.Text;}
		}

		public SendBugOrSuggestionDialog()
		{
			instanzExistiert = true;

			InitializeComponent();
			this.ActiveControl = tbKurzbeschreibung;

			reporter = new BugReporter(null);
			OkButton.Click += new EventHandler(OkButton_Click);
			AbbrechenButton.Click += new EventHandler(AbbrechenButton_Click);

			// Index 2 preselects "Normal" in the list Sehr Hoch, Hoch, Normal, Niedrig.
			cobPriority.SelectedIndex = 2;
		}
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed (e);
			instanzExistiert = false;
		}

		private void buAnhang_Click(object sender, System.EventArgs e)
		{
			using(OpenFileDialog fileDialog = new OpenFileDialog())
			{
				// The current path is passed in so the file dialog opens with it already selected.
				fileDialog.FileName = tbAnhang.Text;
				if(fileDialog.ShowDialog() == DialogResult.OK)
				{
					tbAnhang.Text = fileDialog.FileName;
				}
			}
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing (e);
			// Nothing is sent unless the dialog closes with DialogResult OK.
			if(this.DialogResult == DialogResult.OK)
			{
				// The displayed text, such as "Normal", is passed rather than the selected index.
				this.reporter.Priority = cobPriority.Text;
				this.reporter.KurzBeschreibung = KurzBeschreibung;
				this.reporter.Beschreibung = Beschreibung;
				this.reporter.Dateianhang = this.Dateianhang;

				try
				{
					this.reporter.Senden();
				}
				catch(Exception fel)
				{
					// Cancelling keeps the form open. OnClosed does not run, so the instance flag
					// stays true.
					e.Cancel = true;
					MessageBox.Show(Fenvito.Globalization.Sprachtools.Translate("Der Report konnte nicht gesendet werden: {0}", fel.Message));
				}
			}
		}

		/// <summary>
		/// Both buttons only call Close; the current DialogResult alone decides in OnClosing
		/// whether a report is sent.
		/// </summary>
		private void OkButton_Click(object sender, EventArgs e)
		{
			Close();
		}
		private void AbbrechenButton_Click(object sender, EventArgs e)
		{
			Close();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows-Designer-generierter Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendBugOrSuggestionDialog));
			this.label1 = new WindowsControlLibrary.FenvitoLabel();
			this.tbZusatzInfo = new WindowsControlLibrary.FenvitoTextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.paPriority = new System.Windows.Forms.Panel();
			this.cobPriority = new WindowsControlLibrary.FenvitoComboBox();
			this.label4 = new WindowsControlLibrary.FenvitoLabel();
			this.buAnhang = new System.Windows.Forms.Button();
			this.tbAnhang = new WindowsControlLibrary.FenvitoTextBox();
			this.label3 = new WindowsControlLibrary.FenvitoLabel();
			this.tbKurzbeschreibung = new WindowsControlLibrary.FenvitoTextBox();
			this.label2 = new WindowsControlLibrary.FenvitoLabel();
			this.groupBox1.SuspendLayout();
			this.paPriority.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label1.Location = new System.Drawing.Point(16, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(512, 39);
			this.label1.TabIndex = 0;
			this.label1.Text = "Bitte geben Sie hier eine zusammenfassende Beschreibung des Fehlers, Problems od" +
				"er Verbesserungsvorschlags ein:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbZusatzInfo
			// 
			this.tbZusatzInfo.AcceptsReturn = true;
			this.tbZusatzInfo.AcceptsTab = true;
			this.tbZusatzInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tbZusatzInfo.BackColor = System.Drawing.SystemColors.Window;
			this.tbZusatzInfo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbZusatzInfo.Location = new System.Drawing.Point(16, 122);
			this.tbZusatzInfo.MaxLength = 65000;
			this.tbZusatzInfo.Multiline = true;
			this.tbZusatzInfo.Name = "tbZusatzInfo";
			this.tbZusatzInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbZusatzInfo.Size = new System.Drawing.Size(536, 90);
			this.tbZusatzInfo.TabForwardHandling = false;
			this.tbZusatzInfo.TabIndex = 3;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.paPriority);
			this.groupBox1.Controls.Add(this.buAnhang);
			this.groupBox1.Controls.Add(this.tbAnhang);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.tbKurzbeschreibung);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.tbZusatzInfo);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(568, 358);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// paPriority
			// 
			this.paPriority.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.paPriority.Controls.Add(this.cobPriority);
			this.paPriority.Controls.Add(this.label4);
			this.paPriority.Location = new System.Drawing.Point(16, 288);
			this.paPriority.Name = "paPriority";
			this.paPriority.Size = new System.Drawing.Size(544, 40);
			this.paPriority.TabIndex = 7;
			// 
			// cobPriority
			// 
			this.cobPriority.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cobPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cobPriority.Items.AddRange(new object[] {
															 "Sehr Hoch",
															 "Hoch",
															 "Normal",
															 "Niedrig"});
			this.cobPriority.Location = new System.Drawing.Point(416, 8);
			this.cobPriority.Name = "cobPriority";
			this.cobPriority.Size = new System.Drawing.Size(121, 23);
			this.cobPriority.TabIndex = 1;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(0, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(416, 40);
			this.label4.TabIndex = 0;
			this.label4.Text = "Bitte vergeben Sie eine Priorität für Ihren Feedback, damit wir die Bearbeitung " +
				"Ihrer Berichte besser koordinieren können:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buAnhang
			// 
			this.buAnhang.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buAnhang.Location = new System.Drawing.Point(472, 248);
			this.buAnhang.Name = "buAnhang";
			this.buAnhang.Size = new System.Drawing.Size(80, 25);
			this.buAnhang.TabIndex = 6;
			this.buAnhang.Text = "Datei..";
			this.buAnhang.Click += new System.EventHandler(this.buAnhang_Click);
			// 
			// tbAnhang
			// 
			this.tbAnhang.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tbAnhang.BackColor = System.Drawing.SystemColors.Window;
			this.tbAnhang.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbAnhang.Location = new System.Drawing.Point(16, 248);
			this.tbAnhang.MaxLength = 65000;
			this.tbAnhang.Name = "tbAnhang";
			this.tbAnhang.Size = new System.Drawing.Size(448, 21);
			this.tbAnhang.TabIndex = 5;
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label3.Location = new System.Drawing.Point(16, 224);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(336, 23);
			this.label3.TabIndex = 4;
			this.label3.Text = "Hier können Sie einen Dateianhang hinzufügen:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbKurzbeschreibung
			// 
			this.tbKurzbeschreibung.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tbKurzbeschreibung.BackColor = System.Drawing.SystemColors.Window;
			this.tbKurzbeschreibung.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbKurzbeschreibung.Location = new System.Drawing.Point(16, 66);
			this.tbKurzbeschreibung.MaxLength = 120;
			this.tbKurzbeschreibung.Name = "tbKurzbeschreibung";
			this.tbKurzbeschreibung.Size = new System.Drawing.Size(536, 21);
			this.tbKurzbeschreibung.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label2.Location = new System.Drawing.Point(16, 98);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(512, 24);
			this.label2.TabIndex = 2;
			this.label2.Text = "Ausführliche Beschreibung:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SendBugOrSuggestionDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(568, 397);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(576, 424);
			this.Name = "SendBugOrSuggestionDialog";
			this.Text = "Anwenderfeedback senden";
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.paPriority.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}

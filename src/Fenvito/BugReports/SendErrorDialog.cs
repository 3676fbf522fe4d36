/*
 * Lets the user describe an error and hands the text to a BugReporter. Speichern saves the report
 * without closing the dialog, and both OK and Cancel just close it. Sending happens in OnClosing
 * only when DialogResult is OK, so a failed send can cancel the close.
 */
namespace Fenvito.BugReports
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Opened by "Senden" of the error dialogs: sends the error report with the user's
	/// description, or saves it to a text file.
	/// </summary>
	public class SendErrorDialog : WindowsControlLibrary.FenvitoDialog
	{
		private readonly BugReporter reporter;

		private WindowsControlLibrary.FenvitoLabel label1;
		private WindowsControlLibrary.FenvitoTextBox tbBeschreibung;
		private System.Windows.Forms.Button buSpeichern;

		public SendErrorDialog(BugReporter Reporter)
		{
			reporter = Reporter;
			InitializeComponent();
			this.ActiveControl = tbBeschreibung;
			OkButton.Text = "Senden";
			// Both buttons only close the dialog; OnClosing decides from DialogResult whether
			// anything is sent.
			OkButton.Click += new EventHandler(Button_Click);
			AbbrechenButton.Click += new EventHandler(Button_Click);
		}

		private void Button_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void buSpeichern_Click(object sender, EventArgs e)
		{
			reporter.Speichern();
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			if (this.DialogResult == DialogResult.OK)
			{
				// Copied into the reporter before Senden, so the report carries what the user
				// typed.
				reporter.Beschreibung = tbBeschreibung.Text;
				try
				{
					reporter.Senden();
				}
				catch (Exception fel)
				{
					// Cancelling the close keeps the dialog and the typed text, so the user can
					// try again or save instead.
					e.Cancel = true;
					MessageBox.Show(Fenvito.Globalization.Sprachtools.Translate("Der Report konnte nicht gesendet werden: {0}", fel.Message));
				}
			}
		}

		private void InitializeComponent()
		{
			this.label1 = new WindowsControlLibrary.FenvitoLabel();
			this.tbBeschreibung = new WindowsControlLibrary.FenvitoTextBox();
			this.buSpeichern = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(440, 32);
			this.label1.TabIndex = 0;
			this.label1.Text = "Bitte beschreiben Sie, was Sie getan haben, als der Fehler auftrat:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbBeschreibung
			// 
			this.tbBeschreibung.AcceptsReturn = true;
			this.tbBeschreibung.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tbBeschreibung.Location = new System.Drawing.Point(8, 44);
			this.tbBeschreibung.MaxLength = 65000;
			this.tbBeschreibung.Multiline = true;
			this.tbBeschreibung.Name = "tbBeschreibung";
			this.tbBeschreibung.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbBeschreibung.Size = new System.Drawing.Size(440, 120);
			this.tbBeschreibung.TabIndex = 1;
			// 
			// buSpeichern
			// 
			this.buSpeichern.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buSpeichern.Location = new System.Drawing.Point(8, 172);
			this.buSpeichern.Name = "buSpeichern";
			this.buSpeichern.Size = new System.Drawing.Size(100, 25);
			this.buSpeichern.TabIndex = 2;
			this.buSpeichern.Text = "Speichern...";
			this.buSpeichern.Click += new System.EventHandler(this.buSpeichern_Click);
			// 
			// SendErrorDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(456, 240);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tbBeschreibung);
			this.Controls.Add(this.buSpeichern);
			this.Name = "SendErrorDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Fehlerbericht senden";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

/*
 * Shows an error form for an exception and offers to send a bug report built from it. Each
 * constructor traces the exception, packs it into a BugReporter of type Exception and then builds
 * the controls. Senden opens a SendErrorDialog with that reporter. After either button the
 * application exits, unless ExitOnButtonClick was set to false.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using Fenvito.BugReports;
using DatabaseLibrary.Misc;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Summary description for ErrorDialog.
	/// </summary>
	public class ErrorDialog : System.Windows.Forms.Form
	{
		private BugReporter reporter;
		private FenvitoLabel label1;
		private System.Windows.Forms.Button buSenden;
		private System.Windows.Forms.Button buNichtSenden;
		private FenvitoLabel label2;

		private bool exitOnButtonClick = true; 
		/// <summary>
		/// Gibt an, ob Fenvito bei Drücken von Schließen/Ignorieren geschlossen wird (default) oder ob das Programm fortgesetzt werden darf (exitOnButtonClick = false)
		/// </summary>
		public bool ExitOnButtonClick
		{
			get
			{
				return this.exitOnButtonClick;
			}
			set
			{
				// The setter writes to buNichtSenden, so it only works after InitializeComponent,
				// which every constructor calls.
				if(value == true)
					this.buNichtSenden.Text = "Schließen";
				else
					this.buNichtSenden.Text = "Ignorieren";
				this.exitOnButtonClick = value;
			}
		}

		/// <summary>
		/// Benutzerdefinierter Dialog, der beim Fenvito-Absturz die Exception in einem Bugreport zusammenpackt
		/// </summary>
		/// <param name="e">Exception</param>
		/// <param name="sqlstatement">falls ausgelöst durch SQL-Fehler: Eigentlicher Code</param>
		public ErrorDialog(System.Exception e, string sqlstatement)
		{
			// Logged first, so the message and stack trace reach the trace listeners even if
			// building the dialog fails.
			Trace.WriteLine(e.Message + " <" + e.StackTrace + ">", "ErrorDialog");
			this.reporter = new BugReporter(null);
			this.reporter.ReportTyp = ReportTyp.Exception;
			this.reporter.AddException(e, sqlstatement);
			InitializeComponent();
		}

		public ErrorDialog(System.Exception e) : this(e, null)
		{
		}

		
		/// <summary>
		/// Benutzerdefinierter Dialog, der eine benutzerspezifizierte Nachricht an den Benutzer darstellt
		/// </summary>
		/// <param name="e"></param>
		/// <param name="caption"></param>
		/// <param name="meldung"></param>
		public ErrorDialog(System.Exception e, string caption, string meldung)
		{
			Trace.WriteLine(e.Message + " <" + e.StackTrace + ">", "ErrorDialog");
			this.reporter = new BugReporter(null);
			this.reporter.ReportTyp = ReportTyp.Exception;
			this.reporter.AddException(e, null);
			InitializeComponent();
			// Caption and message are set after InitializeComponent, which creates label2 and
			// would otherwise overwrite both with its defaults.
			this.Text = caption;
			this.label2.Text = meldung;
		}

		private void buSenden_Click(object sender, System.EventArgs e)
		{
			SendErrorDialog sendErrorDlg = new SendErrorDialog(this.reporter);
			sendErrorDlg.ShowDialog();
			// The send dialog is modal, so the exit only happens after it is closed.
			if(this.exitOnButtonClick == true)
				Application.Exit();
		}

		private void buNichtSenden_Click(object sender, System.EventArgs e)
		{
			// Enter and Escape also trigger the two buttons through AcceptButton and CancelButton,
			// so Escape exits too while the flag is true.
			if(this.exitOnButtonClick == true)
				Application.Exit();
		}

		#region Component Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorDialog));
			this.buSenden = new System.Windows.Forms.Button();
			this.buNichtSenden = new System.Windows.Forms.Button();
			this.label1 = new WindowsControlLibrary.FenvitoLabel();
			this.label2 = new WindowsControlLibrary.FenvitoLabel();
			this.SuspendLayout();
			// 
			// buSenden
			// 
			this.buSenden.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buSenden.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buSenden.Location = new System.Drawing.Point(136, 96);
			this.buSenden.Name = "buSenden";
			this.buSenden.Size = new System.Drawing.Size(80, 23);
			this.buSenden.TabIndex = 0;
			this.buSenden.Text = "Senden";
			this.buSenden.Click += new System.EventHandler(this.buSenden_Click);
			// 
			// buNichtSenden
			// 
			this.buNichtSenden.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buNichtSenden.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buNichtSenden.Location = new System.Drawing.Point(224, 96);
			this.buNichtSenden.Name = "buNichtSenden";
			this.buNichtSenden.Size = new System.Drawing.Size(80, 23);
			this.buNichtSenden.TabIndex = 1;
			this.buNichtSenden.Text = "Schließen";
			this.buNichtSenden.Click += new System.EventHandler(this.buNichtSenden_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(306, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Wollen sie den Fehlerbericht an die VALNEFEN AG senden?";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(288, 40);
			this.label2.TabIndex = 5;
			this.label2.Text = "Während der Abarbeitung eines SQL-Befehls ist ein schwerer Fehler in der Datenbank" +
				" aufgetreten. ";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ErrorDialog
			// 
			this.AcceptButton = this.buSenden;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buNichtSenden;
			this.ClientSize = new System.Drawing.Size(312, 127);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buNichtSenden);
			this.Controls.Add(this.buSenden);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ErrorDialog";
			this.Text = "Datenbankfehler";
			this.ResumeLayout(false);

		}
		#endregion

	}
}

/*
 * Shows a fixed-size error dialog for a failed database query. Each constructor records the
 * exception, and optionally the SQL statement, in a BugReporter. The user can then either open a
 * SendErrorDialog with that reporter or dismiss the dialog. Both buttons end the whole application
 * through Application.Exit unless ExitOnButtonClick is set to false, which also relabels the
 * dismiss button. Caption and message overrides are applied after InitializeComponent, because
 * that method sets the default title and label text.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.BugReporterDialoge
{
    /// <summary>
    /// Dieser Dialog wird angezeigt, wenn bei einer Datenbankabfrage ein Fehler aufgetitt.
    /// </summary>
    public class ErrorDialog : Form
    {
        #region Fields
        /// <summary>
        /// Created in each constructor before InitializeComponent and handed to SendErrorDialog
        /// when the user chooses to send.
        /// </summary>
        private BugReporter reporter;
        /// <summary>
        /// Starts as true, which matches the "Schließen" label that InitializeComponent gives the
        /// dismiss button.
        /// </summary>
        private bool exitOnButtonClick = true;
        #endregion

        #region Properties
        /// <summary>
        /// gibt an, ob nach Klick auf einen der beiden Buttons die Anwendung beendet wird.
        /// </summary>
        public bool ExitOnButtonClick
        {
            get { return exitOnButtonClick; }
            set
            {
                // Relabels the dismiss button through Sprachtools.Translate so its text shows
                // whether clicking it ends the application. It relies on buNichtSenden, which
                // every constructor creates before returning.
                if (value)
                    buNichtSenden.Text = Sprachtools.Translate("Schließen");
                else
                    buNichtSenden.Text = Sprachtools.Translate("Ignorieren");
                exitOnButtonClick = value;
            }
        }
        #endregion

        #region konstruktor
        /// <summary>
        /// Constucts an instance of this class. The sql statement
        /// will be added as an attachment.
        /// </summary>
        /// <param name="e">The exception.</param>
        /// <param name="sqlstatement">The sql statement that caused the exception.</param>
        public ErrorDialog( Exception e, string sqlstatement )
        {
            // Logs message and stack trace under the "ErrorDialog" category, so the failure is
            // traced whether or not the user sends a report.
            Trace.WriteLine( e.Message + " <" + e.StackTrace + ">", "ErrorDialog" );
            reporter = new BugReporter(null);
            reporter.ReportTyp = ReportTyp.Exception;
            // The statement travels with the exception into the report. It is null when the
            // one-argument constructor is used.
            reporter.AddException(e, sqlstatement);
            InitializeComponent();
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="e">erzeugte Exception</param>
        public ErrorDialog(Exception e)
            : this(e, null)
        {
        }

        /// <summary>
        /// Konstruktor zur Steuerung von Caption und Meldung..
        /// </summary>
        /// <param name="e">erzeugte Exception</param>
        /// <param name="caption">Überschrift und Titel</param>
        /// <param name="meldung">Text im Dialog</param>
        public ErrorDialog(Exception e, string caption, string meldung)
        {
            Trace.WriteLine(e.Message + " <" + e.StackTrace + ">", "ErrorDialog");
            reporter = new BugReporter(null);
            reporter.ReportTyp = ReportTyp.Exception;
            reporter.AddException(e, null);
            InitializeComponent();
            // Both assignments come after InitializeComponent, which would otherwise overwrite
            // them with "Datenbankfehler" and the default SQL error text.
            this.Text = caption;
            label2.Text = meldung;
        }
        #endregion

        #region Events
        private void buSenden_Click(object sender, System.EventArgs e)
        {
            // The send dialog is shown modally and disposed by the using block before the exit
            // check runs, so the application ends only after the user has closed it.
            using(SendErrorDialog f = new SendErrorDialog(reporter))
                f.ShowDialog();

            // Because buSenden has DialogResult.OK, clicking it also closes this form when it is
            // shown modally, even when the application keeps running.
            if (exitOnButtonClick)
                Application.Exit();                
        }

        /// <summary>
        /// The dismiss path relies on DialogResult.Cancel to close a modal form and exits only when
        /// ExitOnButtonClick is set.
        /// </summary>
        private void buNichtSenden_Click(object sender, System.EventArgs e)
        {
            if (exitOnButtonClick)
                Application.Exit();      
        }
        #endregion

        #region InitializeComponent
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


        /// <summary>
        /// AcceptButton and CancelButton route Enter and Escape through the buttons' Click
        /// handlers, so Escape can also end the application.
        /// </summary>
        private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ErrorDialog));
			this.buSenden = new Button();
			this.buNichtSenden = new Button();
			this.label1 = new FenvitoLabel();
			this.label2 = new FenvitoLabel();
			base.SuspendLayout();
			this.buSenden.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.buSenden.DialogResult = DialogResult.OK;
			this.buSenden.Location = new Point(148, 121);
			this.buSenden.Name = "buSenden";
			this.buSenden.Size = new Size(80, 23);
			this.buSenden.TabIndex = 0;
			this.buSenden.Text = "Senden";
			this.buSenden.Click += this.buSenden_Click;
			this.buNichtSenden.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.buNichtSenden.DialogResult = DialogResult.Cancel;
			this.buNichtSenden.Location = new Point(236, 121);
			this.buNichtSenden.Name = "buNichtSenden";
			this.buNichtSenden.Size = new Size(80, 23);
			this.buNichtSenden.TabIndex = 1;
			this.buNichtSenden.Text = "Schließen";
			this.buNichtSenden.Click += this.buNichtSenden_Click;
			this.label1.Location = new Point(8, 70);
			this.label1.Name = "label1";
			this.label1.Size = new Size(306, 32);
			this.label1.TabIndex = 3;
			this.label1.Text = "Möchten sie den Fehlerbericht an die VALNEFEN AG senden?";
			this.label1.TextAlign = ContentAlignment.MiddleLeft;
			this.label2.Location = new Point(8, 16);
			this.label2.Name = "label2";
			this.label2.Size = new Size(306, 54);
			this.label2.TabIndex = 5;
			this.label2.Text = "Während der Abarbeitung eines SQL-Befehls ist ein schwerer Fehler in der Datenbank aufgetreten. ";
			base.AcceptButton = this.buSenden;
			base.AutoScaleBaseSize = new Size(6, 14);
			base.CancelButton = this.buNichtSenden;
			base.ClientSize = new Size(324, 152);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.buNichtSenden);
			base.Controls.Add(this.buSenden);
			base.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "ErrorDialog";
			this.Text = "Datenbankfehler";
			base.ResumeLayout(false);
		}

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private FenvitoLabel label1;
        private Button buSenden;
        private Button buNichtSenden;
        private FenvitoLabel label2;
        #endregion
    }
}

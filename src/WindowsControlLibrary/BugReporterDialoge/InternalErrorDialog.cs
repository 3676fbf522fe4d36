/*
 * Shows a centered internal-error dialog on top of FenvitoDialog and relabels its OkButton and
 * AbbrechenButton as send and ignore. The exception is stored in a BugReporter at construction.
 * Once the dialog has closed, OnClosed opens SendErrorDialog with that reporter, but only for an
 * OK result. Unlike ErrorDialog, it never exits the application.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using WindowsControlLibrary.Base;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Globalization;
using Fenvito.BugReports;

namespace WindowsControlLibrary.BugReporterDialoge
{
    /// <summary>
    /// Fenster für interne Exceptions.
    /// </summary>
    public class InternalErrorDialog : FenvitoDialog
    {
        #region Fields
        /// <summary>
        /// Filled in the constructor and handed to SendErrorDialog from OnClosed.
        /// </summary>
        private BugReporter reporter = null;
        #endregion

        #region Kontruktor
        /// <summary>
        /// Construction
        /// </summary>
        /// <param name="e">Exception</param>
        /// <param name="HandleDiagnose">für Diagnoseaufruf (wenn nicht leer)</param>
        public InternalErrorDialog(Exception e, string HandleDiagnose)
        {
            Trace.WriteLine(e.ToString());
            reporter = new BugReporter(HandleDiagnose);
            reporter.ReportTyp = ReportTyp.Exception;
            reporter.AddException(e, "");
            InitializeComponent();
            // The labels are set after InitializeComponent so the translated text replaces
            // whatever the base dialog assigned.
            this.OkButton.Text = Sprachtools.Translate("Senden");
            // Gives the OK button the default-button appearance, so sending looks like the
            // suggested choice.
            this.OkButton.NotifyDefault(true);
            this.AbbrechenButton.Text = Sprachtools.Translate("Ignorieren");
        }
        #endregion

        #region Events
        /// <summary>
        /// Falls auf OK gedrückt wird, Fehler senden, sonst abbrechen.
        /// </summary>
        /// <param name="e">Event-Argument</param>
        protected override void OnClosed(EventArgs e)
        {
            // The base handler runs first, so Closed subscribers are notified before the send
            // dialog appears.
            base.OnClosed(e);

            // Any other way of closing, such as Ignorieren or the title-bar close box, just ends
            // the dialog without sending.
            if (this.DialogResult == DialogResult.OK)
            {
                // Shown modally while this form's close is still being handled, so the caller's
                // ShowDialog returns only after this dialog is dismissed.
                SendErrorDialog f = new SendErrorDialog(reporter);
                f.ShowDialog();
            }
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }		

        /// <summary>
        /// Each SetChildIndex call moves a label to the front of the z-order above the base
        /// dialog's controls. label2 is moved last, so it ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new FenvitoLabel();
            this.label2 = new FenvitoLabel();
            this.SuspendLayout();

            // label1
            this.label1.Location = new System.Drawing.Point(8, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(367, 40);
            this.label1.TabIndex = 3;
            this.label1.Text = "Bitte helfen Sie uns, unser Produkt zu verbessern.\r\nWollen Sie den Fehlerbericht a" +
                "n die VALNEFEN AG senden?";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // label2		
            this.label2.Location = new System.Drawing.Point(8, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(304, 40);
            this.label2.TabIndex = 5;
            this.label2.Text = "Die Anwendung hat einen internen Fehler entdeckt. Sie können gegebenenfalls weit" +
                "erarbeiten.";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // InternalErrorDialog
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(374, 159);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "InternalErrorDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Interner Fehler";
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.ResumeLayout(false);
        }
        
        private System.ComponentModel.Container components = null;
        private FenvitoLabel label1;
        private FenvitoLabel label2;
        #endregion
    }
}

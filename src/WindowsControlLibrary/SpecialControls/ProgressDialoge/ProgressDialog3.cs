/*
 * Shows a progress form with one bar, a bold centred label above it and an optional Abbrechen
 * button. Every method touches the controls directly with no marshaling, so callers must use the
 * thread that owns the form. The form height follows ShowCancelButton through SizeForm. A click on
 * the button records the abort and closes the form with DialogResult.Cancel, and callers can read
 * that abort through Aborted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Base;
using System.Threading;
using DatabaseLibrary;
using DatabaseLibrary.olddata;

namespace WindowsControlLibrary.SpecialControls.ProgressDialoge
{
    public class ProgressDialog3 : FenvitoBaseDialog
    {
        /// <summary>
        /// Only the cancel button click sets this to true and nothing resets it, so a form stays
        /// aborted once the button has been clicked.
        /// </summary>
        private volatile bool aborted = false;

        /// <summary>
        /// Mirrors the button's visibility; SizeForm reads it to pick the form height and whether
        /// the button is enabled.
        /// </summary>
        private bool _CancelBtn = true;

        //volatile sorgt dafür, dass die Variable zwischen MainThread und Processthread im CommonSpeicher ist und nicht teilweise lokal im Thread

        private IContainer components = null;
        private Button buAbbrechen;
        private FenvitoLabel label;
        public System.Windows.Forms.ProgressBar ProgressBar;

        public ProgressDialog3()
        {
            InitializeComponent();

            Text = "";
            StartPosition = FormStartPosition.CenterScreen;
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SizeForm();
        }


        /// <summary>
        /// keyData carries modifiers, so only plain Tab and Return reach the base handling.
        /// Shift+Tab, Escape and every other combination return true and are swallowed as handled.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Tab:
                case Keys.Return:
                    return base.ProcessCmdKey(ref msg, keyData);

                default:
                    return true; //alle übrigen Tastendrücke abfangen
            }
        }


        public bool ShowCancelButton
        {
            get { return _CancelBtn; }
            // The form is resized at once here, and OnLoad calls SizeForm again, so the value can
            // be set before or after the form is shown.
            set
            {
                buAbbrechen.Visible = value;
                _CancelBtn = value;
                SizeForm();
            }
        }

        public bool Aborted
        {
            get { return aborted; }
        }

        private void SizeForm()
        {
            // 110 leaves room for the button row and 82 drops it; the 28-pixel height difference
            // is the only layout change made here.
            if (_CancelBtn)
            {
                Height = 110;
                buAbbrechen.Enabled = true;
            }
            else
            {
                Height = 82;
                buAbbrechen.Enabled = false;
            }
            Refresh();
        }

        /// <summary>
        /// Setzt den Minimalwert des Progressbars auf den uebergebenen Wert
        /// </summary>
        public void SetMinimum(int val)
        {
            ProgressBar.Minimum = val;
        }

        /// <summary>
        /// Setzt den Maximalwert des Progressbars auf den uebergebenen Wert
        /// </summary>
        public void SetMaximum(int val)
        {
            ProgressBar.Maximum = val;
        }

        /// <summary>
        /// Setzt den Wert des Progressbars auf den uebergebenen Wert
        /// </summary>
        public void SetValue(int val)
        {
            // ProgressBar.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so
            // set the range before the value.
            ProgressBar.Value = val;
        }

        /// <summary>
        /// Setzt den Inkrement des Progressbars auf den uebergebenen Wert
        /// </summary>
        public void SetStep(int val)
        {
            ProgressBar.Step = val;
        }

        /// <summary>
        /// erhoeht den Wert des Progressbars um den uebergebenen Wert
        /// </summary>
        public void Increment(int val)
        {
            // ProgressBar.Increment keeps the value within the range. Refresh repaints
            // immediately, so progress shows even while the caller keeps the UI thread busy.
            ProgressBar.Increment(val);
            this.Refresh();
        }

        /// <summary>
        /// erhoeht den Wert des Progressbars um den Inkrement
        /// </summary>
        public void PerformStep()
        {
            // Unlike Increment, no Refresh follows, so the bar repaints only when messages are
            // pumped.
            ProgressBar.PerformStep();
        }

        /// <summary>
        /// Setzt den Text-Label unter Text-Label auf den uebergebenen Wert
        /// </summary>
        public void SetText(string text)
        {
            label.Text = text;
        }

        /// <summary>
        /// Schliest Dialog
        /// </summary>
        public void CloseDialog(bool aborted)
        {
            // The result goes to the code that showed the dialog; this parameter does not change
            // the Aborted property.
            if (aborted)
            {
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Designer generierter Code

        ///<summary>
        /// Erforderliche Methode fuer die Designerunterstuetzung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geaendert werden.
        ///</summary>
        private void InitializeComponent()
        {
            this.ProgressBar = new System.Windows.Forms.ProgressBar();
            this.label = new WindowsControlLibrary.BaseControls.FenvitoLabel();
            this.buAbbrechen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ProgressBar
            // 
            this.ProgressBar.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ProgressBar.Location = new System.Drawing.Point(8, 44);
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new System.Drawing.Size(588, 20);
            this.ProgressBar.TabIndex = 0;
            // 
            // label
            // 
            this.label.Dock = System.Windows.Forms.DockStyle.Top;
            this.label.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label.Location = new System.Drawing.Point(0, 0);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(604, 40);
            this.label.TabIndex = 1;
            this.label.Text = "Test1\r\nTest2";
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buAbbrechen
            // 
            this.buAbbrechen.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buAbbrechen.Location = new System.Drawing.Point(263, 72);
            this.buAbbrechen.Name = "buAbbrechen";
            this.buAbbrechen.Size = new System.Drawing.Size(80, 23);
            this.buAbbrechen.TabIndex = 2;
            this.buAbbrechen.Text = "Abbrechen";
            this.buAbbrechen.Click += new System.EventHandler(this.buAbbrechen_Click);
            // 
            // ProgressDialog3
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(604, 104);
            this.ControlBox = false;
            this.Controls.Add(this.buAbbrechen);
            this.Controls.Add(this.label);
            this.Controls.Add(this.ProgressBar);
            this.Name = "ProgressDialog3";
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// DialogResult is set before Close so the code that showed the dialog sees Cancel. The
        /// flag is written on the UI thread and may be read by another thread.
        /// </summary>
        private void buAbbrechen_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            aborted = true;
            Close();
        }
    }
}

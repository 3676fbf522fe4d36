using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Threading;

namespace WindowsControlLibrary
{
    /// <summary>	
    /// ProgressDialog class. 
    /// </summary>
    public class ProgressDialog : FenvitoBaseDialog, IProgressDialog
    {
        /// <summary>	
        /// Provides a delegate for setting the minimum property of the progress bar.
        /// </summary>	
        public delegate void SetMinimumDelagate(int val);

        /// <summary>	
        /// Provides a delegate for setting the maximum property of the progress bar.
        /// </summary>	
        public delegate void SetMaximumDeleagte(int val);

        /// <summary>	
        /// Provides a delegate for setting the value property of the progress bar.
        /// </summary>	
        public delegate void SetValueDelegate(int val);

        /// <summary>	
        /// Provides a delegate for setting the step property of the progress bar.
        /// </summary>	
        public delegate void SetStepDelegate(int val);

        /// <summary>	
        /// Provides a delegate for invoke the performing the increment method of the progress bar.
        /// </summary>	
        public delegate void IncrementDelegate(int val);

        /// <summary>	
        /// Provides a delegate for invoke the performing the step method of the progress bar.
        /// </summary>	
        public delegate void PerformStepDelegate();

        /// <summary>	
        /// Provides a delegate for setting the text of the label
        /// </summary>	
        public delegate void SetTextDelegate(string val);

        /// <summary>	
        /// Provides a delegate for showing the dialog
        /// </summary>	
        public delegate void ShowMe_Delegate();

        /// <summary>	
        /// Provides a delegate for hiding the dialog
        /// </summary>	
        public delegate void HideMe_Delegate();

        /// <summary>	
        /// Provides a delegate to close the dialog
        /// </summary>	
        public delegate void CloseDialogDelegate(bool abrorted);

        /// <summary>	
        /// Ther thread to call when the dialog is shown.
        /// </summary>
        public delegate void OnStartThread(Object sender, ProgressDialogStartEvent evt);

        #region private fields

        private OnStartThread fg = null;

        /// <summary>
        /// This flag is set on the UI thread and read by the worker. Volatile makes the worker see
        /// the change without caching.
        /// </summary>
        private volatile bool aborted = false;

        private Thread t = null;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button buAbbrechen;

        private FenvitoLabel label;

        #endregion

        public System.Windows.Forms.ProgressBar ProgressBar;

        /// <summary>	
        /// An event to fire when the dialog is shown.
        /// </summary>
        public event OnStartThread StartThread
        {
            // Synchronized accessors lock on the dialog instance, so handlers can be added or
            // removed from any thread without losing updates to the shared delegate field.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                fg += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                fg -= value;
            }
        }

        public ProgressDialog()
            : this("")
        {
        }

        private bool CancelBtn = true;

        private Point p = new System.Drawing.Point(0, 0);

        public ProgressDialog(string Beschriftung)
        {
            InitializeComponent();

            //Adjust the caption of the dialog
            this.Text = Beschriftung;
        }

        /// <summary>
        /// The window is sized before the worker starts, so the cancel button state matches
        /// ShowCancelButton when work begins. The worker starts only once the form loads, so the
        /// handle exists by the time handlers call the BeginInvoke-based setters.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SizeForm();
            t = new Thread(StartSomething);
            t.Name = "FenvitoWorkerThread";
            // As a background thread it does not keep the process alive after the UI exits.
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// Every key except Return and Tab is swallowed here, so Escape and shortcut keys cannot
        /// close or cancel the dialog. Only the cancel button ends a run early.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            //Only return and tab are passed on, all other keys are swallowed
            if (keyData != Keys.Return && keyData != Keys.Tab)
                return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        public bool ShowCancelButton
        {
            get
            {
                return CancelBtn;
            }
            set
            {
                CancelBtn = value;
                SizeForm();
            }
        }


        public bool Aborted
        {
            get
            {
                return this.aborted;
            }
        }


        /// <summary>
        /// The height is 128 with the cancel button and 96 without. The button is disabled, not
        /// hidden, and the smaller height crops it out of view.
        /// </summary>
        private void SizeForm()
        {
            // if a cancel button is desired adjust the size of the form to fit it in
            if (CancelBtn == true)
            {
                Height = 128;
                buAbbrechen.Enabled = true;
            }

            if (CancelBtn == false)
            {
                Height = 96;
                buAbbrechen.Enabled = false;
            }
        }


        /// <summary>
        /// The setters marshal to the UI thread with BeginInvoke and return at once, so the worker
        /// never blocks on the UI. Calls run in the order they were queued. The window handle must
        /// already exist.
        /// </summary>
        public void SetMinimum(int val)
        {
            SetMinimumDelagate mid = new SetMinimumDelagate(SetMinimumMethod);
            BeginInvoke(mid, val);
        }

        public void SetMaximum(int val)
        {
            SetMaximumDeleagte mad = new SetMaximumDeleagte(SetMaximumMethod);
            BeginInvoke(mad, new object[] { val });
        }

        public void SetValue(int val)
        {
            SetValueDelegate svd = new SetValueDelegate(SetValueMethod);
            BeginInvoke(svd, new object[] { val });
        }

        public void SetStep(int val)
        {
            SetStepDelegate ssd = new SetStepDelegate(SetStepMethod);
            BeginInvoke(ssd, new object[] { val });
        }

        public void Increment(int val)
        {
            IncrementDelegate id = new IncrementDelegate(IncrementMethod);
            BeginInvoke(id, new object[] { val });
        }

        public void PerformStep()
        {
            PerformStepDelegate psd = new PerformStepDelegate(StepMethod);
            BeginInvoke(psd);
        }

        public void SetText(string val)
        {
            SetTextDelegate std = new SetTextDelegate(SetTextMethod);
            BeginInvoke(std, new object[] { val });
        }

        public void CloseDialog(bool aborted)
        {
            BeginInvoke(new CloseDialogDelegate(CloseDialogMethod), aborted);
        }

        /// <summary>
        /// This restores the position that HideMe_Method saved. Before any hide it moves the window
        /// to 0,0.
        /// </summary>
        private void ShowMe_Method()
        {
            if (IsHandleCreated)
                base.Location = p;
        }

        /// <summary>
        /// The dialog is hidden by moving it off-screen rather than hiding the form, so a modal
        /// ShowDialog loop keeps running. The old position is saved for ShowMe_Method.
        /// </summary>
        private void HideMe_Method()
        {
            if (IsHandleCreated)
            {
                p = this.Location;
                base.Location = new Point(-1000, -1000);
            }
        }

        private void SetMinimumMethod(int val)
        {
            ProgressBar.Minimum = val;
        }

        private void SetMaximumMethod(int val)
        {
            ProgressBar.Maximum = val;
        }

        private void SetValueMethod(int val)
        {
            ProgressBar.Value = val;
        }

        private void SetStepMethod(int val)
        {
            ProgressBar.Step = val;
        }

        private void IncrementMethod(int val)
        {
            ProgressBar.Increment(val);
        }

        private void StepMethod()
        {
            ProgressBar.PerformStep();
        }

        private void SetTextMethod(string text)
        {
            label.Text = text;
        }

        /// <summary>
        /// This runs on the worker thread, so subscribers must update the dialog only through the
        /// IProgressDialog setters, not through controls directly.
        /// </summary>
        private void StartSomething()
        {

            if (fg != null)
                fg(this, new ProgressDialogStartEvent(this));
        }

        /// <summary>
        /// Setting DialogResult on a modal form ends ShowDialog. OK marks a normal finish and
        /// Cancel an abort.
        /// </summary>
        private void CloseDialogMethod(bool aborted)
        {
            if (aborted == false)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// The result is set and the flag raised before waiting, so the worker can see Aborted
        /// while the UI thread waits up to 5 seconds. Updates the worker queues in that time run
        /// only after the wait ends.
        /// </summary>
        private void buAbbrechen_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            aborted = true;
            t.Join(5000);
            this.Close();

        }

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

        #region Windows Form Designer generated code

        /// <summary>	
        /// Required method for Designer support -- do not modify.	
        /// </summary>	
        private void InitializeComponent()
        {
            this.ProgressBar = new System.Windows.Forms.ProgressBar();
            this.label = new WindowsControlLibrary.FenvitoLabel();
            this.buAbbrechen = new System.Windows.Forms.Button();
            this.SuspendLayout();

            //progressBar 
            this.ProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)); this.ProgressBar.Location = new System.Drawing.Point(8, 45);
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new System.Drawing.Size(314, 16);
            this.ProgressBar.TabIndex = 0;
            
            //label
            this.label.Dock = System.Windows.Forms.DockStyle.Top;
            this.label.Location = new System.Drawing.Point(0, 0);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(330, 37);
            this.label.TabIndex = 1;
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            
            //buAbbrechen
            this.buAbbrechen.Location = new System.Drawing.Point(232, 72);
            this.buAbbrechen.Name = "buAbbrechen";
            this.buAbbrechen.Size = new System.Drawing.Size(80, 23);
            this.buAbbrechen.TabIndex = 2;
            this.buAbbrechen.Text = "Abbrechen";
            this.buAbbrechen.Click += new System.EventHandler(this.buAbbrechen_Click);

            // ProgressDialog
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(330, 103);
            this.ControlBox = false;
            this.Controls.Add(this.buAbbrechen);
            this.Controls.Add(this.label);
            this.Controls.Add(this.ProgressBar);
            this.Name = "ProgressDialog";
            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>	
    /// Class to hold an event to represent the start
    /// of the thread
    /// </summary>	
    public class ProgressDialogStartEvent
    {
        #region private variabled
        /// <summary>
        /// This is the dialog that raised the start event, passed to handlers through its
        /// interface.
        /// </summary>
        private IProgressDialog ipd;
        #endregion

        /// <summary>	
        /// Constructor
        /// </summary>	
        public ProgressDialogStartEvent(IProgressDialog ipd)
        {
            this.ipd = ipd;
        }

        public IProgressDialog IProgressDialog
        {
            get
            {
                return this.ipd;
            }
        }


    }
}

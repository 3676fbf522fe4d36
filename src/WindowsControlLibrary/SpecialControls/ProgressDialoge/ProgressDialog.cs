/*
 * Runs a caller's work on a background thread started when the form loads, and shows its progress
 * in a bar and a label. The thread raises StartThread with an event object that wraps this dialog,
 * and the handler reports progress through the public setters. Each setter posts its change to the
 * UI thread with BeginInvoke. The cancel button sets a volatile flag that the worker can poll, and
 * CloseDialog ends the dialog by setting DialogResult.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.BaseControls;

namespace WindowsControlLibrary.SpecialControls.ProgressDialoge
{
	/// <summary>
	/// Zusammenfassung für ProgressDialog.
	/// </summary>
	public class ProgressDialog :FenvitoBaseDialog , IProgressDialog
	{
        public event OnStartThread StartThread;
        public System.Windows.Forms.ProgressBar ProgressBar;
	
		private bool cancelBtn = true;

		private Point p = new Point(0,0);
		/// <summary>
		/// The cancel handler writes this on the UI thread and the worker reads it through Aborted,
		/// so volatile keeps the worker from reading a stale value.
		/// </summary>
		private volatile bool aborted = false;
		
		System.Threading.Thread t;

		public delegate void OnStartThread(object sender, ProgressDialogStartEvent evt);
		public delegate void SetMinimumDelagate(int val);
		public delegate void SetMaximumDelegate(int val);
		public delegate void SetValueDelegate(int val);
		public delegate void SetStepDelegate(int val);
		public delegate void IncrementDelegate(int val);
		public delegate void PerformStepDelegate();
		public delegate void SetTextDelegate(string val);
		public delegate void ShowMe_Delegate();
		public delegate void HideMe_Delegate();
		public delegate void CloseDialogDelegate(bool abrorted);
		
        public ProgressDialog() : this("")
        {
        }
        public ProgressDialog(string Beschriftung)
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();
			this.Text = Beschriftung;
        }

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
            
    
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SizeForm();
			// The worker starts after base.OnLoad, so the window handle already exists when the
			// handler first calls the BeginInvoke-based setters. IsBackground lets the process
			// exit while the worker still runs.
			t = new Thread(new ThreadStart(StartSomething));
			t.Name = "FenvitoWorkerThread";
			t.IsBackground = true;
			t.Start();
        }
		

		

		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
		{
			// Keys other than Return and Tab are reported as handled and get no further
			// command-key processing.
			if (keyData != System.Windows.Forms.Keys.Return && keyData != System.Windows.Forms.Keys.Tab)
				return true;
			return base.ProcessCmdKey(ref msg, keyData);
		}

        #region Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
			this.ProgressBar = new System.Windows.Forms.ProgressBar();
			this.label = new WindowsControlLibrary.BaseControls.FenvitoLabel();
			this.buAbbrechen = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// ProgressBar
			// 
			this.ProgressBar.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.ProgressBar.Location = new System.Drawing.Point(8, 45);
			this.ProgressBar.Name = "ProgressBar";
			this.ProgressBar.Size = new System.Drawing.Size(314, 16);
			this.ProgressBar.TabIndex = 0;
			// 
			// label
			// 
			this.label.Dock = System.Windows.Forms.DockStyle.Top;
			this.label.Location = new System.Drawing.Point(0, 0);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(330, 37);
			this.label.TabIndex = 1;
			this.label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buAbbrechen
			//
			this.buAbbrechen.Location = new System.Drawing.Point(232, 72);
			this.buAbbrechen.Name = "buAbbrechen";
			this.buAbbrechen.Size = new System.Drawing.Size(80, 23);
			this.buAbbrechen.TabIndex = 2;
			this.buAbbrechen.Text = "Abbrechen";
			this.buAbbrechen.Click += new System.EventHandler(this.buAbbrechen_Click);
			// 
			// ProgressDialog
			// 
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

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buAbbrechen;
		private BaseControls.FenvitoLabel label;

		public bool ShowCancelButton{
			get{return cancelBtn;}
			set{
				if(cancelBtn != value){
					cancelBtn = value;SizeForm();
				}
			}
		}
		/// <summary>
		/// With cancelBtn true the form is 128 pixels high; otherwise it is 96 pixels high and the
		/// button is disabled.
		/// </summary>
		private void SizeForm(){
			if(cancelBtn){
				this.Height = 128;
				this.buAbbrechen.Enabled = true;
			}else{
				this.Height = 96;
				this.buAbbrechen.Enabled = false;
			}
		}

		public bool Aborted{
			get{return aborted;}
		}


		public void SetMinimum(int val){
			// Calls return at once, and the changes run later on the UI thread in the order they
			// were queued. BeginInvoke needs a created window handle.
			this.BeginInvoke(new SetMinimumDelagate(SetMinimumMethod), new object[] { val});
		}

		public void SetMaximum(int val){
			this.BeginInvoke(new SetMaximumDelegate(SetMaximumMethod), new object[] {val});
		}
		
		public void SetValue(int val){
			this.BeginInvoke(new SetValueDelegate(SetValueMethod), new object[] {val});
		}
		
		public void SetStep(int val){
			this.BeginInvoke(new SetStepDelegate(SetStepMethod), new object[] {val});
		}
		
		public void Increment(int val){
			this.BeginInvoke(new IncrementDelegate(IncrementMethod), new object[] {val});
		}
		
		public void PerformStep(){
			this.BeginInvoke(new PerformStepDelegate(StepMethod));
		}
		
		public void SetText(string val){
			this.BeginInvoke(new SetTextDelegate(SetTextMethod), new object[] {val});
		}
		
		public void CloseDialog(bool aborted){
			this.BeginInvoke(new CloseDialogDelegate(CloseDialogMethod), new object[] {aborted});
		}

		private void ShowMe_Method(){
			if(this.IsHandleCreated)
				Location = p;
		}

		/// <summary>
		/// Hiding moves the window off screen to (-1000,-1000) instead of hiding it. ShowMe_Method
		/// restores the saved position from p.
		/// </summary>
		private void HideMe_Method(){
			if(this.IsHandleCreated){
				this.p = Location;
				Location = new System.Drawing.Point(-1000,-1000);
			}
		}
	

		private void SetMinimumMethod(int val){
			ProgressBar.Minimum = val;
		}
		
		private void SetMaximumMethod(int val){
			ProgressBar.Maximum = val;
		}
		
		private void SetValueMethod(int val){
			// This runs on the UI thread, so a value outside Minimum..Maximum throws there and not
			// in the worker's call.
			ProgressBar.Value = val;
		}
		
		private void SetStepMethod(int val){
			ProgressBar.Step = val;
		}
		
		private void IncrementMethod(int val){
			ProgressBar.Increment(val);
		}
		
		private void StepMethod(){
			ProgressBar.PerformStep();
		}
		
		private void SetTextMethod(string text){
			label.Text = text;
		}
		
		private void StartSomething(){
			// Without a subscriber the worker ends at once, and the dialog stays open until it is
			// closed or cancelled.
			if(this.StartThread != null){
				this.StartThread(this, new ProgressDialogStartEvent(this));
			}
		}
		
		private void CloseDialogMethod(bool aborted){
			// On a form shown with ShowDialog, setting DialogResult closes it, and Cancel or OK
			// tells the caller whether the work was aborted.
			if(aborted)
				this.DialogResult = DialogResult.Cancel;
			else
				this.DialogResult = DialogResult.OK;
		}

		private void buAbbrechen_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			aborted = true;
			// Waits up to five seconds on the UI thread for the worker to finish before closing.
			// Queued setter calls are not processed during that wait.
			t.Join(5000);
			this.Close();
		}
    }
}

/*
 * Modal progress dialog that worker threads can drive, since every public setter marshals itself
 * onto the UI thread. ShowProgressDialog records the start time and starts a background loop
 * before blocking in ShowDialog. That loop either cycles the bar for work without a range or
 * refreshes the elapsed and estimated time each second. Cancelling or closing sets a shared reset
 * event, which ends the loops and which callers poll through IsAborting; cancelling also raises
 * Abort.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

namespace PPS
{
	public class TimeProgressDialog : Form
	{
		private System.ComponentModel.IContainer components;
		private Label label1;
		private Label Description;
		private Button buCancel;
		private ProgressBar progressBar;
		private Label DetailDescription;
		private Label label2;
		private Label lTime;
		private Label lRemainingTime;
		private Label label3;
		private GroupBox groupBox1;
		private PictureBox pictureBox1;

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.Description = new System.Windows.Forms.Label();
			this.buCancel = new System.Windows.Forms.Button();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.DetailDescription = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lTime = new System.Windows.Forms.Label();
			this.lRemainingTime = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Location = new System.Drawing.Point(-8, -9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(433, 69);
			this.label1.TabIndex = 0;
			// 
			// Description
			// 
			this.Description.BackColor = System.Drawing.Color.White;
			this.Description.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Description.Location = new System.Drawing.Point(54, 9);
			this.Description.Name = "Description";
			this.Description.Size = new System.Drawing.Size(350, 38);
			this.Description.TabIndex = 2;
			this.Description.Text = "Description";
			this.Description.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buCancel
			// 
			this.buCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.buCancel.Location = new System.Drawing.Point(165, 142);
			this.buCancel.Name = "buCancel";
			this.buCancel.Size = new System.Drawing.Size(87, 27);
			this.buCancel.TabIndex = 1;
			this.buCancel.Text = "Abbrechen";
			this.buCancel.UseVisualStyleBackColor = true;
			this.buCancel.Click += new System.EventHandler(this.OnCancel);
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(17, 36);
			this.progressBar.Maximum = 20;
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(395, 20);
			this.progressBar.TabIndex = 4;
			// 
			// DetailDescription
			// 
			this.DetailDescription.Location = new System.Drawing.Point(14, 17);
			this.DetailDescription.Name = "DetailDescription";
			this.DetailDescription.Size = new System.Drawing.Size(398, 16);
			this.DetailDescription.TabIndex = 5;
			this.DetailDescription.Text = "Detail-Description";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(14, 59);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(30, 15);
			this.label2.TabIndex = 6;
			this.label2.Text = "Zeit:";
			this.label2.Visible = false;
			// 
			// lTime
			// 
			this.lTime.AutoSize = true;
			this.lTime.Location = new System.Drawing.Point(50, 59);
			this.lTime.Name = "lTime";
			this.lTime.Size = new System.Drawing.Size(55, 15);
			this.lTime.TabIndex = 7;
			this.lTime.Text = "00:00:00";
			this.lTime.Visible = false;
			// 
			// lRemainingTime
			// 
			this.lRemainingTime.AutoSize = true;
			this.lRemainingTime.Location = new System.Drawing.Point(357, 59);
			this.lRemainingTime.Name = "lRemainingTime";
			this.lRemainingTime.Size = new System.Drawing.Size(55, 15);
			this.lRemainingTime.TabIndex = 8;
			this.lRemainingTime.Text = "00:00:00";
			this.lRemainingTime.Visible = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(235, 59);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(106, 15);
			this.label3.TabIndex = 9;
			this.label3.Text = "geschätzte Dauer:";
			this.label3.Visible = false;
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.progressBar);
			this.groupBox1.Controls.Add(this.DetailDescription);
			this.groupBox1.Controls.Add(this.lTime);
			this.groupBox1.Controls.Add(this.lRemainingTime);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Location = new System.Drawing.Point(-8, 54);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(433, 82);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.ErrorImage = global::Fenvito.Properties.Resources.Logo_32_32;
			this.pictureBox1.Image = global::Fenvito.Properties.Resources.Logo_32_32;
			this.pictureBox1.Location = new System.Drawing.Point(9, 9);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.TabIndex = 11;
			this.pictureBox1.TabStop = false;
			// 
			// TimeProgressDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(416, 175);
			this.ControlBox = false;
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.buCancel);
			this.Controls.Add(this.Description);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.groupBox1);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TimeProgressDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Fortschritt";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private Thread thread;
		private DateTime startTime;

		public delegate void AbortEventHandler (object sender,EventArgs e);
		public event AbortEventHandler Abort;

		private ManualResetEvent abortEvent = new ManualResetEvent(false);

		// set in constructor
		private readonly bool bCanCancel = true;
		private readonly bool bHasRange;
		private readonly bool bShowTime = true;

		/// <summary>
		/// Constructor
		/// </summary>
		public TimeProgressDialog(bool bCanCancel, bool bHasRange, bool bShowTime)
		{
			this.InitializeComponent();

			this.bCanCancel = bCanCancel;
			this.bHasRange = bHasRange;
			this.bShowTime = bShowTime;

			// The shorter form cuts off the strip holding the cancel button, which sits at y 142.
			this.Height = bCanCancel ? 202 : 160;

			label2.Visible = bShowTime;	// time
			lTime.Visible = bShowTime;
			label3.Visible = bHasRange && bShowTime; // remaining time
			lRemainingTime.Visible = bHasRange && bShowTime;
		}


		private void OnCancel (object sender,EventArgs e)
		{
			this.abortEvent.Set();
			if (this.Abort != null)
				this.Abort (this,new EventArgs());
		}

		/// <summary>
		/// The event is set so the loop ends, and the thread is aborted if it is still alive.
		/// Unless an abort was already requested, the event is reset afterwards, so a plain close
		/// does not read as a cancel through IsAborting.
		/// </summary>
		private void OnClosing(object sender, FormClosingEventArgs e)
		{
			bool bIsAborting = this.IsAborting;
			this.abortEvent.Set();
			if (this.thread != null && this.thread.IsAlive)
				this.thread.Abort();
			if(!bIsAborting)
				this.abortEvent.Reset();
		}


		public DateTime StartTime
		{
			get { return startTime; }
		}

		public bool IsAborting 
		{
			// A zero timeout polls the event without blocking.
			get { return this.abortEvent.WaitOne(0,false); }
			set 
			{
				if(value)
					abortEvent.Set();
				else
					abortEvent.Reset();
			}
		}

		public DialogResult ShowProgressDialog () 
		{
			// if invoked from another thread
			if (this.InvokeRequired) 
				return (DialogResult) this.Invoke(new ShowDialogMethod(ShowProgressDialog),null);

			startTime = DateTime.Now;
			// Without a range the bar animates; with a range, a thread runs only when time is
			// shown.
			if(!this.bHasRange)
			{
				thread = new Thread(new ThreadStart(TimerThread2));
				thread.Start();
			}
			else if(bShowTime)
			{
				thread = new Thread(new ThreadStart(TimerThread));
				thread.Start();
			}
			
			if(this.IsDisposed)
				return DialogResult.Cancel;
			return ShowDialog();
		}

		public void CloseProgressDialog ()
		{
			// if invoked from another thread
			if (this.InvokeRequired) 
			{
				this.Invoke(new MethodInvoker(CloseProgressDialog),null);
				return;
			}
			if(!this.IsDisposed)
			{
				// Yields until ShowDialog has made the form visible, so a close requested right
				// after showing still reaches the modal dialog.
				while(!this.Visible)
					Thread.Sleep(0);
				Close();
			}
		}

		public void Reset()
		{
			// if invoked from another thread
			if (this.InvokeRequired) 
			{
				this.Invoke(new MethodInvoker(Reset),null);
				return;
			}
			progressBar.Value = 0;
		}

		public void SetRange(int minimum, int maximum)
		{
			// if invoked from another thread
			if (this.InvokeRequired) 
			{
				this.Invoke(new SetRangeHandler(SetRange),new object[]{minimum, maximum});
				return;
			}

			if (this.bHasRange) 
			{
				progressBar.Minimum = minimum;
				progressBar.Maximum = maximum;
				progressBar.Value = minimum;
			}
		}

		public void Increment(int value)
		{
			// if invoked from another thread
			if (this.InvokeRequired) 
			{
				// BeginInvoke queues the update without waiting, unlike the other setters, which
				// block on Invoke until the UI thread has applied them.
				this.BeginInvoke(new IncrementHandler(Increment),new object[]{value});
				return;
			}

			// update the control
			if (this.bHasRange) 
			{
				progressBar.Increment(value);
			}
		}

		public void SetDescription(string text)
		{
			// if invoked from another thread
			if (this.InvokeRequired) 
			{
				this.Invoke(new SetTextHandler(SetDescription),new object[]{text});
				return;
			}
			Description.Text = text;
		}

		public void SetDetailDescription(string text)
		{
			// if invoked from another thread
			if (this.InvokeRequired) 
			{
				this.Invoke(new SetTextHandler(SetDetailDescription),new object[]{text});
				return;
			}
			DetailDescription.Text = text;
		}

		/// <summary>
		/// The estimate is the total duration: elapsed seconds times Maximum, divided by the
		/// current value (at least 1). For example, 30 s at value 5 of 20 gives 120 s, shown as
		/// 00:02:00. Both times are clamped to the range 0 to MAX_TIME ticks and formatted as a
		/// time of day.
		/// </summary>
		private void UpdateTime()
		{
			if(bShowTime)
			{
				long MAX_TIME = 853990000000L;
				System.TimeSpan dt = DateTime.Now- startTime;
				long ticks = dt.Ticks > 0 ? dt.Ticks : 0;
				DateTime rktTime = new DateTime(Math.Min(ticks, MAX_TIME));
				lTime.Text = rktTime.ToLongTimeString();
				if(bHasRange && progressBar.Value != 0)
				{
					double denominator = progressBar.Value;
					double dividend = dt.TotalSeconds ;
					double result = Math.Max(denominator,1);
					double fAvailableTime = dividend * progressBar.Maximum / result ;
					long lAvailableTicks = (TimeSpan.TicksPerSecond * (long)fAvailableTime);
					if(lAvailableTicks < 0) 
						lAvailableTicks=0;
					DateTime rla = new DateTime(Math.Min(lAvailableTicks,MAX_TIME));
					lRemainingTime.Text = rla.ToLongTimeString();
				}
			}
		}

		private void TimerThread()
		{
			// Stops on abort, on disposal, or when time display is off. Updates are posted only
			// while the form is visible.
			while(bShowTime && !IsAborting && !this.IsDisposed)
			{
				if(this.Visible)
					this.BeginInvoke(new MethodInvoker(UpdateTimeAndAddSecond));
				Thread.Sleep(1000);
			}
		}

		long seconds = 0;

		private void UpdateTimeAndAddSecond()
		{
			seconds++;
			UpdateTime();
		}

		private void UpdateProgress()
		{
			// Wraps to 0 after the maximum, so with the designer maximum of 20 and 150 ms steps
			// the bar refills about every 3 s.
			if(progressBar.Value == progressBar.Maximum)
				progressBar.Value = 0;
			else
				progressBar.Increment(1);
			UpdateTime();
		}

		private void TimerThread2()
		{
			// Only an abort ends this loop, triggered by OnCancel, OnClosing or IsAborting = true.
			while(!IsAborting)
			{
				if(this.Visible)
					this.BeginInvoke(new MethodInvoker(UpdateProgress));
				Thread.Sleep(150);
			}
		}

		/// <summary>
		/// These signatures let the public methods re-invoke themselves on the UI thread.
		/// </summary>
		private delegate void IncrementHandler (int value);
		private delegate void SetRangeHandler (int minimum, int maximum);
		private delegate void SetTextHandler (string text);
		private delegate DialogResult ShowDialogMethod();
	}
}

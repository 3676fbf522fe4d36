/*
 * Shows a modal progress form whose cancel state lives in a ManualResetEvent, which other threads
 * poll through IsAborting. ShowProgressDialog records the start time and picks a background loop.
 * Without a range, TimerThread2 cycles the bar every 150 ms as a busy indicator. With a range and
 * time display, TimerThread refreshes the elapsed and estimated times every second. Public setters
 * marshal to the form's thread, Increment without waiting. Closing sets the abort event so the
 * loops stop, then restores the event's earlier state.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WindowsControlLibrary.SpecialControls.ProgressDialoge;

public class TimeProgressDialog : Form
{
	public delegate void AbortEventHandler(object sender, EventArgs e);

	private delegate DialogResult ShowDialogMethod();

	/// <summary>
	/// The event stays signalled until it is reset explicitly, so every poller sees the cancel.
	/// </summary>
	private readonly ManualResetEvent abortEvent = new ManualResetEvent(initialState: false);

	private Thread thread;

	private DateTime startTime;

	private readonly bool bCanCancel = true;

	private readonly bool bHasRange;

	private readonly bool bShowTime = true;

	private long seconds;

	private IContainer components;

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

	public DateTime StartTime => startTime;

	public bool IsAborting
	{
		get
		{
			// A zero timeout tests the state without blocking.
			return abortEvent.WaitOne(0, exitContext: false);
		}
		set
		{
			if (value)
			{
				abortEvent.Set();
			}
			else
			{
				abortEvent.Reset();
			}
		}
	}

	public event AbortEventHandler Abort;

	public TimeProgressDialog(bool bCanCancel, bool bHasRange, bool bShowTime)
	{
		InitializeComponent();
        // With no current user the constructor stops here, so the flags keep their field defaults
        // (cancel and time shown, no range) and the arguments are ignored.
        if (WindowsControlLibrary.Benutzerverwaltung.User.Current == null)
        {
            return;
        }
        WindowsControlLibrary.Globalization.Sprachtools.ControlÜbersetzen(this);
		this.bCanCancel = bCanCancel;
		this.bHasRange = bHasRange;
		this.bShowTime = bShowTime;
		// At the smaller height the cancel button, whose top is at 142, falls outside the form.
		Height = (this.bCanCancel ? 202 : 160);
		label2.Visible = bShowTime;
		lTime.Visible = bShowTime;
		label3.Visible = bHasRange && bShowTime;
		lRemainingTime.Visible = bHasRange && bShowTime;
	}

	private void OnCancel(object sender, EventArgs e)
	{
		abortEvent.Set();
		if (this.Abort != null)
		{
			this.Abort(this, new EventArgs());
		}
	}

	private void OnClosing(object sender, FormClosingEventArgs e)
	{
		// Saves the prior abort state, so closing stops the loops without leaving the event set
		// for callers unless the user had cancelled.
		bool flag = IsAborting;
		abortEvent.Set();
		if (thread != null && thread.IsAlive)
		{
			thread.Abort();
		}
		if (!flag)
		{
			abortEvent.Reset();
		}
	}

	public DialogResult ShowProgressDialog()
	{
		if (base.InvokeRequired)
		{
			return (DialogResult)Invoke(new ShowDialogMethod(ShowProgressDialog));
		}
		startTime = DateTime.Now;
		// Only one loop starts. A ranged dialog without time display gets none and changes only
		// through Increment and SetRange.
		if (!bHasRange)
		{
			thread = new Thread(TimerThread2);
			thread.Start();
		}
		else if (bShowTime)
		{
			thread = new Thread(TimerThread);
			thread.Start();
		}
		if (base.IsDisposed)
		{
			return DialogResult.Cancel;
		}
		return ShowDialog();
	}

	public void CloseProgressDialog()
	{
		if (base.InvokeRequired)
		{
			Invoke(new MethodInvoker(CloseProgressDialog));
			return;
		}
		if (!base.IsDisposed)
		{
			while (!Visible)
			{
				Thread.Sleep(0);
			}
			Close();
		}
	}

	public void Reset()
	{
		if (base.InvokeRequired)
		{
			Invoke(new MethodInvoker(Reset));
		}
		else
		{
			progressBar.Value = 0;
		}
	}

	private delegate void SetRangeHandler(int minimum, int maximum);

	public void SetRange(int minimum, int maximum)
	{
		if (base.InvokeRequired)
		{
			Invoke(new SetRangeHandler(SetRange), minimum, maximum);
			return;
		}
		if (bHasRange)
		{
			progressBar.Minimum = minimum;
			progressBar.Maximum = maximum;
			// A new range restarts the bar at its minimum.
			progressBar.Value = minimum;
		}
	}

	private delegate void IncrementHandler(int value);

	public void Increment(int value)
	{
		if (base.InvokeRequired)
		{
			// BeginInvoke queues the increment without making the worker wait for the UI thread.
			BeginInvoke(new IncrementHandler(Increment), value);
		}
		else if (bHasRange)
		{
			progressBar.Increment(value);
		}
	}

	private delegate void SetTextHandler(string text);

	public void SetDescription(string text)
	{
		if (base.InvokeRequired)
		{
			Invoke(new SetTextHandler(SetDescription), text);
		}
		else
		{
			Description.Text = text;
		}
	}

	public void SetDetailDescription(string text)
	{
		if (base.InvokeRequired)
		{
			Invoke(new SetTextHandler(SetDetailDescription), text);
		}
		else
		{
			DetailDescription.Text = text;
		}
	}

	private void UpdateTime()
	{
		if (!bShowTime)
		{
			return;
		}
		// Tick ceiling for both displayed times; longer spans are shown at this cap.
		long num = 853990000000L;
		TimeSpan timeSpan = DateTime.Now - startTime;
		// The elapsed span becomes a DateTime of that many ticks and is printed as a time of day;
		// negative spans are clamped to zero.
		lTime.Text = new DateTime(Math.Min((timeSpan.Ticks > 0) ? timeSpan.Ticks : 0, num)).ToLongTimeString();
		if (!bHasRange)
		{
			return;
		}
		double num2 = progressBar.Value;
		if (num2 != 0.0)
		{
			double totalSeconds = timeSpan.TotalSeconds;
			double num3 = Math.Max(num2, 1.0);
			// Estimates the total duration, not the remainder, as elapsed × Maximum / Value,
			// treating the bar as starting at zero. Example: 30 s elapsed, Value 10 and Maximum 40
			// give 120 s.
			double num4 = totalSeconds * (double)progressBar.Maximum / num3;
			// Whole seconds times 10,000,000 ticks per second; the fraction is dropped.
			long num5 = 10000000L * (long)num4;
			if (num5 < 0)
			{
				num5 = 0L;
			}
			lRemainingTime.Text = new DateTime(Math.Min(num5, num)).ToLongTimeString();
		}
	}

	private void TimerThread()
	{
		while (!IsAborting && !base.IsDisposed && bShowTime)
		{
			try
			{
				if (Visible)
				{
					// Queues the update only while the form is shown, and asynchronously, so the
					// one-second cadence is kept.
					BeginInvoke(new MethodInvoker(UpdateTimeAndAddSecond));
				}
				Thread.Sleep(1000);
			}
			catch (ThreadAbortException ex)
			{
				// Cancels the automatic rethrow of the abort, so the loop leaves through break.
				Thread.ResetAbort();
				_ = ex.Message;
				break;
			}
		}
	}

	private void UpdateTimeAndAddSecond()
	{
		seconds++;
		UpdateTime();
	}

	private void UpdateProgress()
	{
		// Wraps to zero at Maximum so the bar keeps cycling. With the designer's Maximum of 20, a
		// cycle takes 21 steps × 150 ms, about 3 s.
		if (progressBar.Value == progressBar.Maximum)
		{
			progressBar.Value = 0;
		}
		else
		{
			progressBar.Increment(1);
		}
		UpdateTime();
	}

	private void TimerThread2()
	{
		// Stops only when the abort event is set by Cancel, by closing or by the caller.
		while (!IsAborting)
		{
			if (Visible)
			{
				BeginInvoke(new MethodInvoker(UpdateProgress));
			}
			Thread.Sleep(150);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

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
		base.SuspendLayout();
		this.label1.BackColor = System.Drawing.Color.White;
		this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.label1.Location = new System.Drawing.Point(-8, -9);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(433, 69);
		this.label1.TabIndex = 0;
		this.Description.BackColor = System.Drawing.Color.White;
		this.Description.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.Description.Location = new System.Drawing.Point(54, 9);
		this.Description.Name = "Description";
		this.Description.Size = new System.Drawing.Size(350, 38);
		this.Description.TabIndex = 2;
		this.Description.Text = "Description";
		this.Description.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.buCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
		this.buCancel.Location = new System.Drawing.Point(165, 142);
		this.buCancel.Name = "buCancel";
		this.buCancel.Size = new System.Drawing.Size(87, 27);
		this.buCancel.TabIndex = 1;
		this.buCancel.Text = "Abbrechen";
		this.buCancel.UseVisualStyleBackColor = true;
		this.buCancel.Click += new System.EventHandler(OnCancel);
		this.progressBar.Location = new System.Drawing.Point(17, 36);
		this.progressBar.Maximum = 20;
		this.progressBar.Name = "progressBar";
		this.progressBar.Size = new System.Drawing.Size(395, 20);
		this.progressBar.TabIndex = 4;
		this.DetailDescription.Location = new System.Drawing.Point(14, 17);
		this.DetailDescription.Name = "DetailDescription";
		this.DetailDescription.Size = new System.Drawing.Size(398, 16);
		this.DetailDescription.TabIndex = 5;
		this.DetailDescription.Text = "Detail-Description";
		this.label2.AutoSize = true;
		this.label2.Location = new System.Drawing.Point(14, 59);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(30, 15);
		this.label2.TabIndex = 6;
		this.label2.Text = "Zeit:";
		this.label2.Visible = false;
		this.lTime.AutoSize = true;
		this.lTime.Location = new System.Drawing.Point(50, 59);
		this.lTime.Name = "lTime";
		this.lTime.Size = new System.Drawing.Size(55, 15);
		this.lTime.TabIndex = 7;
		this.lTime.Text = "00:00:00";
		this.lTime.Visible = false;
		this.lRemainingTime.AutoSize = true;
		this.lRemainingTime.Location = new System.Drawing.Point(357, 59);
		this.lRemainingTime.Name = "lRemainingTime";
		this.lRemainingTime.Size = new System.Drawing.Size(55, 15);
		this.lRemainingTime.TabIndex = 8;
		this.lRemainingTime.Text = "00:00:00";
		this.lRemainingTime.Visible = false;
		this.label3.AutoSize = true;
		this.label3.Location = new System.Drawing.Point(235, 59);
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size(106, 15);
		this.label3.TabIndex = 9;
		this.label3.Text = "geschätzte Dauer:";
		this.label3.Visible = false;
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
		this.pictureBox1.ErrorImage = global::WindowsControlLibrary.Properties.Resources.Logo_32_32;
		this.pictureBox1.Image = global::WindowsControlLibrary.Properties.Resources.Logo_32_32;
		this.pictureBox1.Location = new System.Drawing.Point(9, 9);
		this.pictureBox1.Name = "pictureBox1";
		this.pictureBox1.Size = new System.Drawing.Size(32, 32);
		this.pictureBox1.TabIndex = 11;
		this.pictureBox1.TabStop = false;
		base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(416, 175);
		base.ControlBox = false;
		base.Controls.Add(this.pictureBox1);
		base.Controls.Add(this.buCancel);
		base.Controls.Add(this.Description);
		base.Controls.Add(this.label1);
		base.Controls.Add(this.groupBox1);
		this.DoubleBuffered = true;
		base.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "TimeProgressDialog";
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "Fortschritt";
		base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(OnClosing);
		this.groupBox1.ResumeLayout(false);
		this.groupBox1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
		base.ResumeLayout(false);
	}
}

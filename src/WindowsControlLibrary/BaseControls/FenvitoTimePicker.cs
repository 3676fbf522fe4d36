/*
 * Provides a WinForms time-entry control: a text box limited to five characters holding "HH:MM",
 * with up and down buttons and a repeat timer. Typed text is first normalized by parseTime (dots
 * become colons, short digit forms are padded), then ValidateAndAcceptChanges checks its pattern
 * and range, showing failures through the error provider and timeParseError. A button press
 * validates, steps the hour or minute depending on the caret, then starts the timer, which repeats
 * that step until release. TimeSpan and DateTime slice the text at fixed positions, so they rely
 * on it already being in "HH:MM" form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WindowsControlLibrary.Base;

namespace WindowsControlLibrary.BaseControls
{
	public class FenvitoTimePicker : FenvitoUserControl, IFenvitoControl, IProtectableControl, IContentchangeableControl, IValidatableControl
	{
		private Panel panel;
		/// <summary>
		/// Set by ValidateAndAcceptChanges; while true the MouseUp handlers neither stop the timer
		/// nor refocus the box.
		/// </summary>
		private bool timeParseError;
		/// <summary>
		/// Direction used by timer_Tick: true repeats timeUp, false repeats timeDown.
		/// </summary>
		private bool timerUp = true;
		private System.ComponentModel.IContainer components;
		private FenvitoTextBox tbTime;
		private Button bUp;
		private Button bDown;
		private ErrorProvider errorProvider;
		private Timer timer;
		public event EventHandler ContentChanged;
		/// <summary>
		/// When false, text changes do not raise ContentChanged.
		/// </summary>
		public bool FireDirtyOn = true;
		private int _minuteStepping = 1;
		private int _hourStepping = 1;

		public FenvitoTimePicker()
		{
			InitializeComponent();
		}

		[DefaultValue(false)]
		public bool Protected
		{
			get => this.tbTime.Protected;
			set
			{
				this.tbTime.Protected = value;

				if (value)
				{
					// Clears any shown validation error, since a protected control is not
					// validated.
					this.errorProvider.SetError(this, "");
					this.bUp.Enabled = false;
					this.bDown.Enabled = false;
				}
				else
				{
					// On unprotecting, the caret goes to the end with nothing selected.
					this.tbTime.SelectionLength = 0;
					this.tbTime.SelectionStart = this.tbTime.Text.Length;
					this.bUp.Enabled = true;
					this.bDown.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Reads characters 0–1 as the hour. The setter wraps above 23 to 0 and below 0 to 24 minus
		/// HourStepping (stepping 2: -2 becomes 22), then keeps the ":MM" tail.
		/// </summary>
		private int hour
		{
			get => Convert.ToInt32(this.tbTime.Text.Substring(0, 2));
			set
			{
				if (value > 23)
					value = 0;
				else if (value < 0)
					value = 24 - this.HourStepping;

				this.tbTime.Text = (value < 10 ? "0" : "") + value + this.tbTime.Text.Substring(2, 3);
			}
		}

		/// <summary>
		/// Reads characters 3–4 as the minute; wraps like hour, e.g. with stepping 15 a value of
		/// -15 becomes 45.
		/// </summary>
		private int minute
		{
			get => Convert.ToInt32(this.tbTime.Text.Substring(3, 2));
			set
			{
				if (value > 59)
					value = 0;
				else if (value < 0)
					value = 60 - this.MinuteStepping;

				this.tbTime.Text = this.tbTime.Text.Substring(0, 3) + (value < 10 ? "0" : "") + value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public TimeSpan TimeSpan
		{
			get => new TimeSpan(this.hour, this.minute, 0);
			set
			{
				// The text is reset first because the hour and minute setters splice into existing
				// text at fixed positions.
				this.tbTime.Text = WindowsControlLibrary.Globalization.Sprachtools.Translate("00:00");
				this.hour = value.Hours;
				this.minute = value.Minutes;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public DateTime DateTime
		{
			// The date part is today's date; only hour and minute come from the text.
			get => new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, this.hour, this.minute, 0);
			set
			{
				this.tbTime.Text = WindowsControlLibrary.Globalization.Sprachtools.Translate("00:00");
				this.hour = value.Hour;
				this.minute = value.Minute;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Gibt den Inhalt als Text zurück.\r\nWeitere: DateTime und TimeSpan")]
		[System.ComponentModel.Category("Value")]
		public override string Text
		{
			get => this.tbTime.Text;
			set
			{
				// Null, empty and a single space all clear the box.
				if (value == null || value == "" || value == " ")
				{
					this.tbTime.Text = "";
				}
				else
				{
					this.tbTime.Text = value;
				}
			}
		}

        [DefaultValue(1)]
		[Browsable(true)]
		[Description("Schrittweite des Inkrements/Dekrements der Minute.")]
		[System.ComponentModel.Category("Stepping")]
		public int MinuteStepping
		{
			get => this._minuteStepping;
			set
			{
				// Clamped to 0..60; a stepping of 0 makes the buttons leave the minute unchanged.
				if (value < 0)
					value = 0;
				else if (value > 60)
					value = 60;

				this._minuteStepping = value;
			}
		}

        [DefaultValue(1)]
        [Browsable(true)]
		[Description("Schrittweite des Inkrements/Dekrements der Stunde.")]
		[System.ComponentModel.Category("Stepping")]
		public int HourStepping
		{
			get => this._hourStepping;
			set
			{
				if (value < 0)
					value = 0;
				else if (value > 24)
					value = 24;

				this._hourStepping = value;
			}
		}

		private void timeUp()
		{
			int pos = this.tbTime.SelectionStart;
			int selection = this.tbTime.SelectionLength;

			// A caret at positions 0–2 (before or at the colon) steps the hour; any later position
			// steps the minute.
			if (this.tbTime.SelectionStart < 3)
			{
				this.hour = this.hour + this.HourStepping;
			}
			else
			{
				// Carry into the hour: at 10:55 with stepping 10, 65 > 59 so the hour becomes 11
				// and the minute wraps to 0, giving 11:00.
				if (this.minute + this.MinuteStepping > 59) {
					this.hour = this.hour + this.HourStepping;
				}
				this.minute = this.minute + this.MinuteStepping;
			}
			this.tbTime.Text = this.Text;
			// Caret and selection are restored because rewriting the text moves them.
			this.tbTime.SelectionStart = pos;
			this.tbTime.SelectionLength = selection;
		}

		private void timeDown()
		{
			int pos = this.tbTime.SelectionStart;
			int selection = this.tbTime.SelectionLength;

			if (this.tbTime.SelectionStart < 3)
			{
				this.hour = this.hour - this.HourStepping;
			}
			else
			{
				// Borrow from the hour: at 10:05 with stepping 10, -5 < 0 so the hour becomes 9
				// and the minute wraps to 60 - 10, giving 09:50.
				if (this.minute - this.MinuteStepping < 0) {
					this.hour = this.hour - this.HourStepping;
				}
				this.minute = this.minute - this.MinuteStepping;
			}

			this.tbTime.Text = this.Text;
			this.tbTime.SelectionStart = pos;
			this.tbTime.SelectionLength = selection;
		}

		private void bUp_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				return;

			// Invalid text blocks stepping; the error is already shown by the validation call.
			if (!this.ValidateAndAcceptChanges())
				return;

			tbTime.BackColor = WindowsControlLibrary.Misc.FenvitoColors.FenvitoBackColor;
			this.timeUp();
			this.timerUp = true;
			// The first repeat comes after one second; timer_Tick then shortens the interval.
			this.timer.Interval = 1000;
			this.timer.Start();
		}

		private void bDown_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				return;

			if (!this.ValidateAndAcceptChanges())
				return;

			tbTime.BackColor = WindowsControlLibrary.Misc.FenvitoColors.FenvitoBackColor;
			this.timeDown();
			this.timerUp = false;
			this.timer.Interval = 1000;
			this.timer.Start();
		}

		private void bUp_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				return;

			if (this.timeParseError)
				return;

			this.timer.Stop();
			this.tbTime.Focus();
		}

		private void bDown_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				return;

			if (this.timeParseError)
				return;

			this.timer.Stop();
			this.tbTime.Focus();
		}

		private void tbTime_Validating(object sender, CancelEventArgs e)
		{
			if (Protected) return;
			
			// Cancelling keeps focus in the box until the text is valid.
			if (!this.ValidateAndAcceptChanges())
				e.Cancel = true;
		}

		public bool ValidateAndAcceptChanges()
		{
			bool result = true;

			// Saved because parseTime may rewrite the text and move the caret.
			int pos = this.tbTime.SelectionStart;
			int selection = this.tbTime.SelectionLength;
			this.errorProvider.SetError(this, "");

			try
			{
				this.parseTime();

				// The regex alone admits hours 24–29, so the numeric range checks reject those.
				if (this.tbTime.Text.Length < 5 || Regex.IsMatch(this.tbTime.Text, @"^[0-2][0-9]:[0-5][0-9]$") == false ||
					Convert.ToInt32(this.tbTime.Text.Substring(0, 2)) < 0 || Convert.ToInt32(this.tbTime.Text.Substring(0, 2)) > 23 ||
					Convert.ToInt32(this.tbTime.Text.Substring(3, 2)) < 0 || Convert.ToInt32(this.tbTime.Text.Substring(3, 2)) > 59)
				{
					// Thrown as InvalidCastException so that the catch below handles it and shows
					// its message.
					throw new InvalidCastException(WindowsControlLibrary.Globalization.Sprachtools.Translate("Dies ist keine gültige Uhrzeit."));
				}

				this.timeParseError = false;
			}
			catch (InvalidCastException ex)
			{
				result = false;
				this.timeParseError = true;

				this.errorProvider.SetError(this, ex.Message);
			}

			this.tbTime.SelectionStart = pos;
			this.tbTime.SelectionLength = selection;

			return result;
		}

		private void parseTime()
		{
			// A dot is accepted as separator and turned into a colon.
			this.tbTime.Text = this.tbTime.Text.Replace(".", ":");

			// Empty input becomes the translated default with the caret after it.
			if (this.tbTime.Text.Length == 0)
			{
				this.tbTime.Text = WindowsControlLibrary.Globalization.Sprachtools.Translate("00:00");
                this.tbTime.SelectionStart = 5;
				return;
			}

			// Three digits: "930" becomes "0930", then "09:30".
			if (Regex.IsMatch(this.tbTime.Text, @"^[0-9][0-9][0-9]$")) { this.tbTime.Text = this.tbTime.Text.Insert(0, "0"); this.tbTime.Text = this.tbTime.Text.Insert(2, ":"); return; }
			// Four digits: "1230" becomes "12:30".
			if (Regex.IsMatch(this.tbTime.Text, @"^[0-9][0-9][0-9][0-9]$")) { this.tbTime.Text = this.tbTime.Text.Insert(2, ":"); return; }
			// "9:5" becomes "09:5", then "09:05".
			if (Regex.IsMatch(this.tbTime.Text, @"^[0-9]:[0-9]$")) { this.tbTime.Text = this.tbTime.Text.Insert(0, "0"); this.tbTime.Text = this.tbTime.Text.Insert(3, "0"); return; }
			// "9:30" becomes "09:30".
			if (Regex.IsMatch(this.tbTime.Text, @"^[0-9]:[0-9][0-9]$")) { this.tbTime.Text = this.tbTime.Text.Insert(0, "0"); return; }
			// A single trailing minute digit is padded on the right: "12:5" becomes "12:50".
			if (Regex.IsMatch(this.tbTime.Text, @"^[0-9][0-9]:[0-9]$")) { this.tbTime.Text = this.tbTime.Text + "0"; }
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			// Drops the interval to 100 ms after the first tick, so holding a button speeds up the
			// repeat.
			if (this.timer.Interval > 100)
				this.timer.Interval = 100;

			if (this.timerUp)
				this.timeUp();
			else
				this.timeDown();
		}

		private void FenvitoTimePicker_Enter(object sender, EventArgs e)
		{
			// Normalizes the text when focus enters the control, unless protected.
			if (!Protected)
            {
				this.parseTime();
            }
		}

		private void FireDirty(object sender, EventArgs e)
		{
			if (!Protected && FireDirtyOn && this.ContentChanged != null)
				this.ContentChanged(sender, e);
		}

		private void tbTime_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Swallows any key other than digits, dot, colon, backspace and the Ctrl+X, Ctrl+C and
			// Ctrl+V control characters.
			if (Regex.IsMatch(e.KeyChar.ToString(), @"[^0-9\.:\b\cX\cC\cV]"))
				e.Handled = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// components owns the error provider and the timer created in InitializeComponent.
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WindowsControlLibrary.BaseControls.FenvitoTimePicker));
			this.tbTime = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
			this.bUp = new System.Windows.Forms.Button();
			this.bDown = new System.Windows.Forms.Button();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.panel = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// tbTime
			// 
			this.tbTime.Location = new System.Drawing.Point(0, 0);
			this.tbTime.MaxLength = 5;
			this.tbTime.Name = "tbTime";
			this.tbTime.Size = new System.Drawing.Size(58, 21);
			this.tbTime.TabIndex = 0;
			this.tbTime.TextChanged += new System.EventHandler(this.FireDirty);
			this.tbTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbTime_KeyPress);
			this.tbTime.Validating += new System.ComponentModel.CancelEventHandler(this.tbTime_Validating);
			// 
			// bUp
			// 
			this.bUp.Image = ((System.Drawing.Image)(resources.GetObject("bUp.Image")));
			this.bUp.Location = new System.Drawing.Point(40, 2);
			this.bUp.Name = "bUp";
			this.bUp.Size = new System.Drawing.Size(16, 8);
			this.bUp.TabIndex = 1;
			this.bUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bUp_MouseDown);
			this.bUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.bUp_MouseUp);
			// 
			// bDown
			// 
			this.bDown.Image = ((System.Drawing.Image)(resources.GetObject("bDown.Image")));
			this.bDown.Location = new System.Drawing.Point(40, 11);
			this.bDown.Name = "bDown";
			this.bDown.Size = new System.Drawing.Size(16, 8);
			this.bDown.TabIndex = 2;
			this.bDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bDown_MouseDown);
			this.bDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.bDown_MouseUp);
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// timer
			// 
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// panel
			// 
			this.panel.BackColor = System.Drawing.SystemColors.Window;
			this.panel.Location = new System.Drawing.Point(40, 2);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(16, 17);
			this.panel.TabIndex = 3;
			// 
			// FenvitoTimePicker
			// 
			this.Controls.Add(this.bDown);
			this.Controls.Add(this.bUp);
			this.Controls.Add(this.panel);
			this.Controls.Add(this.tbTime);
			this.Name = "FenvitoTimePicker";
			this.Size = new System.Drawing.Size(58, 21);
			this.Enter += new System.EventHandler(this.FenvitoTimePicker_Enter);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}

/*
 * A user control that edits a time of day as "HH:MM" text in a text box with up and down buttons.
 * Keystrokes are limited to digits, separators and control characters; parseTime expands short
 * forms on Enter and during validation, and ValidateAndAcceptChanges checks the result and shows
 * errors through the ErrorProvider. A button press validates, steps the hour or the minute
 * depending on the caret, and starts a timer that repeats the step, first after 1 s and then every
 * 100 ms, until release. The hour and minute accessors read and write fixed character positions,
 * so stepping and the TimeSpan and DateTime getters need the validated five-character form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Fenvito.Globalization;

namespace WindowsControlLibrary
{
	public class FenvitoTimePicker : FenvitoUserControl, Interfaces.IFenvitoControl, Interfaces.IProtectableControl, Interfaces.IContentchangeableControl, Interfaces.IValidatableControl
	{
		private System.ComponentModel.IContainer components;
		private FenvitoTextBox tbTime;
		private System.Windows.Forms.Button bUp;
		private System.Windows.Forms.Button bDown;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.Timer timer;
		private System.Windows.Forms.Panel panel;

		public FenvitoTimePicker()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Bereinigt alle verwendeten Ressourcen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FenvitoTimePicker));
			this.tbTime = new FenvitoTextBox();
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
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.bDown,
																		  this.bUp,
																		  this.panel,
																		  this.tbTime});
			this.Name = "FenvitoTimePicker";
			this.Size = new System.Drawing.Size(58, 21);
			this.Enter += new System.EventHandler(this.FenvitoTimePicker_Enter);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		// eventhandler zum ändern von TextProperies
		public event System.EventHandler ContentChanged;
		
		/// <summary>
		/// Direction used by timer ticks: true steps up, false steps down.
		/// </summary>
		private bool timerUp = true;
		public bool FireDirtyOn = true;
		private int _minuteStepping = 1;
		private int _hourStepping = 1;

		[DefaultValue(false)]
		public bool Protected
		{
			get
			{
				return tbTime.Protected;
			}
			set
			{
				tbTime.Protected = value;
				// Protecting clears any shown error and disables the buttons; unprotecting puts
				// the caret at the end of the text.
				if (value)  // erforderlich
				{
					errorProvider.SetError(this, "");
					bUp.Enabled = false;
					bDown.Enabled = false;
				}
				else
				{
					tbTime.SelectionLength = 0;
					tbTime.SelectionStart = tbTime.Text.Length;
					bUp.Enabled = true;
					bDown.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Reads characters 0–1 and rewrites them, keeping ":MM". Values above 23 wrap to 0, values
		/// below 0 to 24 minus HourStepping, e.g. step 2 from 00 down gives -2, which becomes 22.
		/// </summary>
		private int hour
		{
			get
			{
				return Convert.ToInt32(tbTime.Text.Substring(0,2));
			}
			set
			{
				if (value > 23)
					value = 0;
				else if (value < 0)
					value = 24-HourStepping;
				tbTime.Text = (value < 10?"0":"") + value.ToString() + tbTime.Text.Substring(2,3);
			}
		}

		/// <summary>
		/// Reads characters 3–4 and rewrites them, keeping "HH:". Values above 59 wrap to 0, below
		/// 0 to 60 minus MinuteStepping, e.g. step 15 from 00 down gives 45.
		/// </summary>
		private int minute
		{
			get
			{
				return Convert.ToInt32(tbTime.Text.Substring(3,2));
			}
			set
			{
				if (value > 59)
					value = 0;
				else if (value < 0)
					value = 60-MinuteStepping;
				tbTime.Text = tbTime.Text.Substring(0,3) + (value < 10?"0":"") + value.ToString();
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeSpan TimeSpan
		{
			get
			{
				return new TimeSpan(hour, minute, 0);
			}
			set
			{
				// The text is reset first so the hour and minute setters have five characters to
				// splice into; days are dropped, e.g. 1.02:30 yields 02:30.
				tbTime.Text = Sprachtools.Translate("00:00");
				hour = value.Hours;
				minute = value.Minutes;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DateTime DateTime
		{
			get
			{
				// The date part is today's date at the moment of reading.
				return new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hour, minute, 0);
			}
			set
			{
				tbTime.Text = Sprachtools.Translate("00:00");
				hour = value.Hour;
				minute = value.Minute;
			}
		}

		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue("")]
		[Category("Value"), Description("Gibt den Inhalt als Text zurück.\r\nWeitere: DateTime und TimeSpan")]
		public override string Text
		{
			get
			{
				return tbTime.Text;
			}
			set
			{
				// Null, empty or a single space all clear the text box.
				if (value == null || value == "" || value == " ")
				{
					tbTime.Text = "";
				}
				else
					tbTime.Text = value;
			}
		}
			
		[Browsable(true), DefaultValue(1), Category("Stepping")]
		[Description("Schrittweite des Inkrements/Dekrements der Minute.")]
		public int MinuteStepping
		{
			get
			{
				return _minuteStepping;
			}
			// Clamped to 0..60; a step of 0 makes the buttons leave the minute unchanged.
			set
			{
				if (value < 0)
					value = 0;
				else if (value > 60)
					value = 60;
				_minuteStepping = value;
			}
		}

		[Browsable(true), DefaultValue(1), Category("Stepping")]
		[Description("Schrittweite des Inkrements/Dekrements der Stunde.")]
		public int HourStepping
		{
			get
			{
				return _hourStepping;
			}
			set
			{
				if (value < 0)
					value = 0;
				else if (value > 24)
					value = 24;
				_hourStepping = value;
			}
		}

		/// <summary>
		/// A caret before index 3 steps the hour; otherwise the minute, carrying into the hour past
		/// 59. The wrap goes to 0, not the remainder: 10:50 with step 15 becomes 11:00.
		/// </summary>
		private void timeUp()
		{
			int oldpos = tbTime.SelectionStart;
			int oldlen = tbTime.SelectionLength;
			if (tbTime.SelectionStart < 3)
			{
				hour += HourStepping;
			}
			else
			{
				if (minute+MinuteStepping > 59)
					hour += HourStepping;
				minute += MinuteStepping;
			}
			tbTime.Text = Text;
			// Selection is put back so a held button keeps stepping the same field.
			tbTime.SelectionStart = oldpos;
			tbTime.SelectionLength = oldlen;
		}

		/// <summary>
		/// Mirror of timeUp with a borrow, e.g. 10:05 with step 15 gives hour 9 and minute -10,
		/// which wraps to 45: 09:45.
		/// </summary>
		private void timeDown()
		{
			int oldpos = tbTime.SelectionStart;
			int oldlen = tbTime.SelectionLength;
			if (tbTime.SelectionStart < 3)
			{
				hour -= HourStepping;
			}
			else
			{
				if (minute-MinuteStepping < 0)
					hour -= HourStepping;
				minute -= MinuteStepping;
			}
			tbTime.Text = Text;
			tbTime.SelectionStart = oldpos;
			tbTime.SelectionLength = oldlen;
		}

		private void bUp_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// No stepping while validation fails, because hour/minute would have to
			// parse malformed text.
			if (e.Button == MouseButtons.Right || !ValidateAndAcceptChanges())
				return;
			tbTime.BackColor = FenvitoColors.FenvitoBackColor;
			timeUp();
			timerUp = true;
			// One-second delay before the first repeat; timer_Tick shortens it afterwards.
			timer.Interval = (int)(1000);
			timer.Start();
		}

		private void bDown_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right || !ValidateAndAcceptChanges())
				return;
			tbTime.BackColor = FenvitoColors.FenvitoBackColor;
			timeDown();
			timerUp = false;
			timer.Interval = (int)(1000);
			timer.Start();
		}

		private void bUp_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// After a failed validation MouseDown never started the timer, so there is nothing to
			// stop.
			if (e.Button == MouseButtons.Right || timeParseError)
				return;
			timer.Stop();
			tbTime.Focus();
		}

		private void bDown_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right || timeParseError)
				return;
			timer.Stop();
			tbTime.Focus();
		}

		/// <summary>
		/// Cancelling keeps focus in the text box while the time is invalid; protected pickers are
		/// not checked.
		/// </summary>
		private void tbTime_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!Protected)
				if(!ValidateAndAcceptChanges())
					e.Cancel = true;
		}

		/// <summary>
		/// First normalises through parseTime, then checks the pattern and ranges. A failure is
		/// thrown as InvalidCastException and caught here to set the error text and timeParseError.
		/// The caret and selection are restored afterwards.
		/// </summary>
		public bool ValidateAndAcceptChanges()
		{
			bool rv = true;
			int oldpos = tbTime.SelectionStart;
			int oldlen = tbTime.SelectionLength;
			errorProvider.SetError(this, "");
			try
			{
				parseTime();
				// The pattern admits hours 20–29, so the range check is what rejects "24:00".
				if (tbTime.Text.Length < 5 || 
					!System.Text.RegularExpressions.Regex.IsMatch(tbTime.Text, @"^[0-2][0-9]\:[0-5][0-9]$")
					|| Convert.ToInt32(tbTime.Text.Substring(0,2)) < 0
					|| Convert.ToInt32(tbTime.Text.Substring(0,2)) > 23
					|| Convert.ToInt32(tbTime.Text.Substring(3,2)) < 0
					|| Convert.ToInt32(tbTime.Text.Substring(3,2)) > 59)
				{
					throw new InvalidCastException(Sprachtools.Translate("Dies ist keine gültige Uhrzeit."));
				}
				timeParseError = false;
			}
			catch (InvalidCastException fe)
			{
				rv = false;
				timeParseError = true;
				errorProvider.SetError(this, fe.Message);
			}
			tbTime.SelectionStart = oldpos;
			tbTime.SelectionLength = oldlen;
			return rv;
		}

		/// <summary>
		/// Result of the last validation; read by the MouseUp handlers.
		/// </summary>
		bool timeParseError = false;

		// repariert gewisse Eingaben nach dem DatumsMuster nn:nn
		private void parseTime()
		{
			tbTime.Text = tbTime.Text.Replace(".", ":");
			if (tbTime.Text.Length == 0)
			{
				tbTime.Text = Sprachtools.Translate("00:00");
				tbTime.SelectionStart = 5;
				return;
			}
			if (System.Text.RegularExpressions.Regex.IsMatch(tbTime.Text, @"^[0-9][0-9][0-9]$"))
			{
				tbTime.Text = Sprachtools.Translate("0") + tbTime.Text.Substring(0,1) + Sprachtools.Translate(":") + tbTime.Text.Substring(1,2);
				return;
			}
			if (System.Text.RegularExpressions.Regex.IsMatch(tbTime.Text, @"^[0-9][0-9][0-9][0-9]$"))
			{
				tbTime.Text = tbTime.Text.Substring(0,2) + Sprachtools.Translate(":") + tbTime.Text.Substring(2,2);
				return;
			}
			if (System.Text.RegularExpressions.Regex.IsMatch(tbTime.Text, @"^[0-9]:[0-9]$"))
			{
				tbTime.Text = Sprachtools.Translate("0") + tbTime.Text;
				tbTime.Text = tbTime.Text.Substring(0,3) + Sprachtools.Translate("0") + tbTime.Text.Substring(3,1);
				return;
			}
			if (System.Text.RegularExpressions.Regex.IsMatch(tbTime.Text, @"^[0-9]:[0-9][0-9]$"))
			{
				tbTime.Text = Sprachtools.Translate("0") + tbTime.Text;
				return;
			}
			if (System.Text.RegularExpressions.Regex.IsMatch(tbTime.Text, @"^[0-9][0-9]:[0-9]$"))
			{
				tbTime.Text += Sprachtools.Translate("0");
				return;
			}
		}

		private void timer_Tick(object sender, System.EventArgs e)
		{
			// Only the first tick takes the full second; later ticks repeat every 100 ms.
			if (timer.Interval > 100)
			{
				timer.Interval = (int)(100);
			}
			if (timerUp)
				timeUp();
			else
				timeDown();
		}


		private void FenvitoTimePicker_Enter(object sender, System.EventArgs e)
		{
			if (!Protected)
				parseTime();
		}

		/// <summary>
		/// Forwards every text box change, including those made by stepping and parseTime, unless
		/// protected or FireDirtyOn is false.
		/// </summary>
		private void FireDirty(object sender, System.EventArgs e)
		{
			if (!Protected && FireDirtyOn && this.ContentChanged != null)
				ContentChanged(sender, e);
		}

		private void tbTime_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Blocks any character other than digits, '.', ':', backspace and the Ctrl+X, Ctrl+C
			// and Ctrl+V control characters.
			if (System.Text.RegularExpressions.Regex.IsMatch(e.KeyChar.ToString(), @"[^0-9\.:\b\cX\cC\cV]"))
				e.Handled = true;
		}

	}
}

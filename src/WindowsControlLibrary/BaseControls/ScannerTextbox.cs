/*
 * Wraps a FenvitoTextBox and a clear button into a scanner input that decides when a scan is
 * finished. KeyPress rewrites the text by hand: after a completed scan the next printable key
 * starts fresh text, Escape clears, and Backspace deletes left of the caret. Return or Ctrl+J, or
 * the optional timer after a pause in typing, completes the scan, and timer_Tick then raises
 * ScanComplete. Protected and ProtectedSperre lock the control, and an attached DescriptionLabel
 * turns bold and blue while the control has focus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary.Misc;

namespace WindowsControlLibrary.BaseControls {
	public class ScannerTextbox : UserControl, IFenvitoControl, IProtectableControl, IContentchangeableControl, IValidatableControl, IProtectedHelperMessageEnabled,IProtectableSperre {
		private int counter = 0;
		private bool bScanComplete;
		private Label descriptionLabel;
		private Font fettFont;
		private bool fontChanging;

		/// <summary>
		/// Holds DateTime.Now.Ticks of the last timer_Tick call, so that a second completion
		/// arriving within 10000 ticks (1 ms) can be dropped.
		/// </summary>
		private long ticks;
		private bool useTimer;
		/// <summary>
		/// Set when the inner box loses focus, so that the next typed key first empties the old
		/// text.
		/// </summary>
		private bool lostFocus;
		private bool isFocused;

		private bool isProtected;
		private bool protectableSperre;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private string protectedHelperMessage = "";

		public event EventHandler ContentChanged;
		public event EventHandler ScanComplete;
		public event EventHandler Clear;

		private FenvitoTextBox ztbScanner;
		private System.Windows.Forms.Timer timer;
		private System.Windows.Forms.Button buDelete;
		private ToolTip toolTip1;

		public ScannerTextbox() {
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			ztbScanner.isScannerTextBox = true;
		}

		public Label DescriptionLabel {
			get { return descriptionLabel; }
			set {
				// Handlers are detached from the old label first, so replacing the label leaves no
				// duplicate Enter or Leave subscriptions.
				if (descriptionLabel != null) {
					this.Enter -= new EventHandler(OnEnter);
					this.Leave -= new EventHandler(OnLeave);
					descriptionLabel.FontChanged -= new EventHandler(descriptionLabel_FontChanged);
				}
				descriptionLabel = value;
				if (value != null) {
					fontChanging = true;
					fettFont = new Font(value.Font, FontStyle.Bold);
					descriptionLabel.FontChanged += new EventHandler(descriptionLabel_FontChanged);
					fontChanging = false;
					this.Leave += new EventHandler(OnLeave);
					this.Enter += new EventHandler(OnEnter);
				}
			}
		}

		protected virtual void descriptionLabel_FontChanged(object sender, EventArgs e) {
			if (!fontChanging) {
				fontChanging = true;
				fettFont = new Font(descriptionLabel.Font, FontStyle.Bold);
				fontChanging = false;
			}
		}

		protected virtual void OnEnter(object sender, EventArgs e) {
			if (descriptionLabel != null) {
				descriptionLabel.ForeColor = Color.Blue;
				descriptionLabel.Font = fettFont;
				isFocused = true;
			}
		}

		protected virtual void OnLeave(object sender, EventArgs e) {
			if (descriptionLabel != null) {
				descriptionLabel.ForeColor = Color.Black;
				// Restores this control's Font, not the font the label had before.
				descriptionLabel.Font = this.Font;
			}
			isFocused = false;
		}

		private void buDelete_Click(object sender, EventArgs e) {
			timer.Enabled = false;
			ztbScanner.Text = "";
			ztbScanner.Select();
			ztbScanner.Focus();
			ztbScanner.BackColor = SystemColors.Window;
			if (Clear != null)
				Clear(this, e);
			this.ActiveControl = ztbScanner;
		}

		private void ztbScanner_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (!isProtected) {
				// Return or Ctrl+J (the line-feed key) ends the scan. The key is swallowed, the
				// box turns green only if it holds text, and timer_Tick is called directly.
				if (e.KeyCode == Keys.J && e.Control || e.KeyCode == Keys.Return) {
					timer.Enabled = false;
					e.Handled = true;
					e.SuppressKeyPress = true;
					ztbScanner.BackColor = ztbScanner.Text == "" ? SystemColors.Window : Color.LightGreen;
					bScanComplete = true;
					timer_Tick(this, e);
				}
			}
		}

		private void ztbScanner_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			if (!isProtected) {
				timer.Enabled = false;
				if (lostFocus) {
					lostFocus = false;
					ztbScanner.Text = "";
				}
				int x = ztbScanner.SelectionStart;
				if (e.KeyChar == 27) // ESCAPE
				{
					buDelete_Click(sender, EventArgs.Empty);
					e.Handled = true;
				} else if (e.KeyChar >= 33 && e.KeyChar <= 255) {
					string s;
					if (bScanComplete) {
						s = e.KeyChar.ToString();
						x = 0;
					} else
						s = ztbScanner.Text.Insert(x, e.KeyChar.ToString());
					ztbScanner.Text = s;
					ztbScanner.SelectionStart = x + 1;
					e.Handled = true;
				} else if (e.KeyChar == 8) {
					// With the caret at 0, x becomes -1, so nothing is removed and the key passes
					// through unhandled.
					if ((x = x - 1) >= 0) {
						ztbScanner.Text = ztbScanner.Text.Remove(x, 1);
						ztbScanner.SelectionStart = x;
						e.Handled = true;
					}
				}
				// Every key press clears the completion state. With UseTimer on, the timer
				// restarts, so a pause in typing completes the scan.
				bScanComplete = false;
				ztbScanner.BackColor = SystemColors.Window;
				System.Diagnostics.Trace.WriteLine("#> " + ((int)e.KeyChar).ToString());
				if (useTimer)
					timer.Enabled = true;
			}
		}

		private void ztbScanner_ContentChanged(object sender, EventArgs e) {
			if (ContentChanged != null)
				ContentChanged(sender, e);
		}

		private void ztbScanner_Leave(object sender, EventArgs e) {
			lostFocus = true;
		}

		private void timer_Tick(object sender, EventArgs e) {
			timer.Enabled = false;
			long now = System.DateTime.Now.Ticks;
			// Drops a completion that follows the previous one within 1 ms and only refreshes the
			// timestamp.
			if (now - ticks < 10000) {
				ticks = now;
				return;
			}
			ticks = now;
			if (!isProtected) {
				// An index past the text (MaxLength is 128) puts the caret at the end.
				ztbScanner.SelectionStart = 10000;
				counter++;
				if (ScanComplete != null)
					ScanComplete(this, e);
			}
		}

		public void Reset() {
			// Clear subscribers receive null sender arguments from here.
			buDelete_Click(null, null);
		}

		public void SetScanComplete(bool Value) {
			bScanComplete = Value;
			ztbScanner.BackColor = Value ? Color.LightGreen : SystemColors.Window;
		}

		public bool IsScanComplete { get { return bScanComplete; } }

		public bool IsFocused { get { return isFocused; } }

		[DefaultValue(false)]
		public bool UseTimer {
			get { return useTimer; }
			set {
				if (useTimer != value) {
					// Switching off stops a pending tick. Switching on starts nothing until the
					// next key press.
					if (useTimer)
						timer.Enabled = false;
					useTimer = value;
				}
			}
		}

		[DefaultValue("")]
		public override string Text {
			get { return ztbScanner.Text; }
			set { ztbScanner.Text = value; }
		}

		[DefaultValue("")]
		public string Scantext {
			get { return ztbScanner.Text; }
			set {
				ztbScanner.Text = value;
				// Unlike Text, clearing through Scantext also resets the completion state and
				// colour.
				if (string.IsNullOrEmpty(value))
					SetScanComplete(false);
			}
		}

		[DefaultValue(false)]
		public bool Protected {
			get { return isProtected; }
			set {
				// While ProtectedSperre is set, Protected cannot be turned off, but setting it to
				// true still works.
				if (protectableSperre && !value)
					return;
				isProtected = value;
				ztbScanner.Protected = value;
				// Unprotecting restores the green background of a completed scan.
				if (!value && bScanComplete)
					SetScanComplete(true);
				buDelete.Enabled = !value;
				timer.Enabled = false;
				Enabled = !value;
				TabStop = !value;
			}
		}

		[DefaultValue(false)]
		public bool ProtectedSperre {
			get { return protectableSperre; }
			set {
				protectableSperre = value;
				// Setting the lock forces protection, but clearing it does not unprotect the
				// control.
				if (value && !isProtected) {
					Protected = true;
				}
			}
		}

		protected override void OnEnter(EventArgs e) {
			System.Diagnostics.Trace.WriteLine("OnEnter <#> SCANNER");
			base.OnEnter(e);
			FenvitoControlHelper.ProtectedHelperMessage(this);
		}

		public bool ValidateAndAcceptChanges() {
			// Always accepts.
			return true;
		}

		[DefaultValue("")]
		public string ProtectedHelperMessage {
			get { return protectedHelperMessage; }
			set {
				protectedHelperMessage = value;
			}
		}

		private void ScannerTextbox_Enter(object sender, EventArgs e) {
			ztbScanner.Select();
			ztbScanner.Focus();
		}

		private void ScannerTextbox_FontChanged(object sender, EventArgs e) {
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Font = (sender as Control).Font;
			// Keeps the control's height equal to the inner text box after a font change.
			this.Size = new Size(Width, ztbScanner.Height);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			timer = new System.Windows.Forms.Timer(components);
			buDelete = new System.Windows.Forms.Button();
			toolTip1 = new System.Windows.Forms.ToolTip(components);
			ztbScanner = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
			SuspendLayout();
			// 
			// timer
			// 
			timer.Tick += new System.EventHandler(timer_Tick);
			// 
			// buDelete
			// 
			buDelete.Dock = System.Windows.Forms.DockStyle.Right;
			buDelete.Location = new System.Drawing.Point(154, 0);
			buDelete.Margin = new System.Windows.Forms.Padding(1);
			buDelete.Name = "buDelete";
			buDelete.Size = new System.Drawing.Size(21, 20);
			buDelete.TabIndex = 1;
			buDelete.TabStop = false;
			buDelete.Text = "X";
			toolTip1.SetToolTip(buDelete, "Eingabe löschen");
			buDelete.Click += new System.EventHandler(buDelete_Click);
			// 
			// ztbScanner
			// 
			ztbScanner.Dock = System.Windows.Forms.DockStyle.Fill;
			ztbScanner.Location = new System.Drawing.Point(0, 0);
			ztbScanner.MaxLength = 128;
			ztbScanner.Name = "ztbScanner";
			ztbScanner.Size = new System.Drawing.Size(154, 21);
			ztbScanner.TabIndex = 0;
			ztbScanner.ContentChanged += new System.EventHandler(ztbScanner_ContentChanged);
			ztbScanner.KeyDown += new KeyEventHandler(ztbScanner_KeyDown);
			ztbScanner.KeyPress += new KeyPressEventHandler(ztbScanner_KeyPress);
			ztbScanner.Leave += new EventHandler(ztbScanner_Leave);
			// 
			// ScannerTextbox
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(ztbScanner);
			Controls.Add(buDelete);
			Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			Name = "ScannerTextbox";
			Size = new System.Drawing.Size(175, 20);
			FontChanged += new System.EventHandler(ScannerTextbox_FontChanged);
			Enter += new System.EventHandler(ScannerTextbox_Enter);
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion
	}
}

/*
 * A progress window with a label, a progress bar and an optional cancel button. The caller drives
 * the bar through the Set*, Increment and PerformStep methods and the label through SetText.
 * ShowCancelButton shows or hides the button and resizes the form through SizeForm, which OnLoad
 * also runs. Pressing the button sets Aborted and closes with DialogResult.Cancel. CloseDialog
 * ends the dialog from code instead.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Summary for Fenvito Dialog with ProgressBar
	/// </summary>
	public class ProgressDialog3: FenvitoBaseDialog
	{
		#region Designer
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buAbbrechen;
		private FenvitoLabel label;
		public System.Windows.Forms.ProgressBar ProgressBar;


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

		#region Vom Designer generierter Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ProgressBar = new System.Windows.Forms.ProgressBar();
			this.label = new WindowsControlLibrary.FenvitoLabel();
			this.buAbbrechen = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// ProgressBar
			// 
			this.ProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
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
			// ProgressDialog3
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(330, 103);
			this.ControlBox = false;
			this.Controls.Add(this.buAbbrechen);
			this.Controls.Add(this.label);
			this.Controls.Add(this.ProgressBar);
			this.Name = "ProgressDialog3";
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
		
		//members
		private bool CancelBtn = true;
		/// <summary>
		/// Set only in buAbbrechen_Click and read through Aborted; volatile makes a read from
		/// another thread see the latest write.
		/// </summary>
		private volatile bool aborted;

		public ProgressDialog3()
		{
			InitializeComponent();

			this.Text = "";
			this.StartPosition = FormStartPosition.CenterScreen;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			SizeForm();
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			//	Alle Tasten außer Enter und Tab abfangen
			if((keyData != Keys.Return) && (keyData != Keys.Tab))
			{
				// Returning true marks the key as handled, so it never reaches the controls;
				// modified keys such as Shift+Tab differ from Keys.Tab and are swallowed too.
				return true;
			}
			return base.ProcessCmdKey (ref msg, keyData);
		}
		#region Properties
		public bool ShowCancelButton
		{
			get{ return this.CancelBtn; }
			set
			{
				buAbbrechen.Visible = value; this.CancelBtn = value;
				SizeForm();
			}
		}
		public bool Aborted
		{
			get{ return aborted; }
		}
		#endregion
		#region Methods
		private void SizeForm()
		{
			if(CancelBtn)
			{
				// With the button the form is 128 high, without it 96; the button is also disabled
				// when hidden.
				this.Height = 128;
				this.buAbbrechen.Enabled = true;
			}
			else
			{
				this.Height = 96;
				this.buAbbrechen.Enabled = false;
			}			
			this.Refresh();
		}
		public void SetMinimum(int val)
		{
			ProgressBar.Minimum = val;
		}
		public void SetMaximum(int val)
		{
			ProgressBar.Maximum = val;
		}
		public void SetValue(int val)
		{
			// ProgressBar rejects a value outside Minimum..Maximum with
			// ArgumentOutOfRangeException, so set the range first.
			ProgressBar.Value = val;
		}
		public void SetStep(int val)
		{
			ProgressBar.Step = val;
		}
		public void Increment(int val)
		{
			ProgressBar.Increment(val);
			// Increment repaints at once, while PerformStep does not.
			this.Refresh();
		}
		public void PerformStep()
		{
			ProgressBar.PerformStep();
		}
		public void SetText(string text)
		{
			label.Text = text ;
		}
		public void CloseDialog(bool aborted)
		{
			// The parameter only chooses the DialogResult; the aborted field and Aborted stay
			// unchanged.
			if(aborted)
				this.DialogResult = DialogResult.Cancel;
			else
				this.DialogResult = DialogResult.OK;
			
			this.Close();
		}
		private void buAbbrechen_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.aborted = true;
			this.Close();
		}
		#endregion
    }
}

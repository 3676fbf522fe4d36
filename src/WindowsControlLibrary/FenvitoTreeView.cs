using System.ComponentModel;
using System.Windows.Forms;


namespace WindowsControlLibrary
{
	/// <summary>
	/// Tree view that can be switched into a protected, read-only mode.
	/// </summary>
	public class FenvitoTreeView : System.Windows.Forms.TreeView, IProtectableControl 
	{
		/// <summary>
		/// False by default, so a new tree accepts ticks until Protected is set.
		/// </summary>
		bool bProtected = false;
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public FenvitoTreeView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		private void Before_Check(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			// Cancelling here blocks only the tick change. Calls that set Checked in code still
			// raise BeforeCheck, so while protected they are cancelled too, not just user clicks.
			e.Cancel = bProtected; 
		}
		//
		// Summary:
		//     Gets or sets a value indicating whether the control is in a lockdown mode
		//
		// Returns:
		//     true if the control is locked-down; otherwise, false. The default is
		//     false.
		public bool Protected
		{
			get { return bProtected;}
			// Setting the property always reapplies tab stop and colours, even if the value is
			// unchanged. Setting false therefore always forces TabStop back to true, including on
			// a tree that had it off before being protected.
			set { bProtected = value;
				  if (bProtected)
				  {
					  this.TabStop = false;
					  this.BackColor = FenvitoColors.ProtectedBackColor;
					  this.ForeColor = FenvitoColors.ProtectedFontColor;
				  }
				  else
				  {
					  this.TabStop = true;
					  this.BackColor = FenvitoColors.DefaultBackColor;
					  this.ForeColor = FenvitoColors.DefaultFontColor;
				  }


			}

		}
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
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.Before_Check);
			this.ResumeLayout(false);

		}
		#endregion

	}
}

namespace BelegeModul
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using WindowsControlLibrary;
	using WindowsControlLibrary.Belege;

	/// <summary>
	/// Summary description for StücklistenImportTypeControl.
	/// </summary>
	public class StücklistenImportTypeControl : WindowsControlLibrary.FenvitoComboBox
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			// 
			// StücklistenImportTypeControl
			// 
			this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Size = new System.Drawing.Size(376, 21);
			this.ResumeLayout(false);

		}
		#endregion

		public StücklistenImportTypeControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Items follow the order of Enum.GetValues. Flags maps list index directly to the enum
		/// value, so ExportType values must run 0, 1, 2 without gaps.
		/// </summary>
		public void FillExportType()
		{
			this.Items.Clear();
			foreach(ExportType exportType in Enum.GetValues(typeof(ExportType)))
			{
				this.Items.Add(DruckSteuerzeichen.GetBezeichnung(exportType));				
			}
		}
		

		/// <summary>
		/// Hidden so the designer never writes a value before the items exist. Setting
		/// SelectedIndex past the item count throws.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ExportType Flags
		{
			get
			{
				// With no selection this returns (ExportType)(-1).
				return (ExportType)this.SelectedIndex;
			}
			set
			{
				this.SelectedIndex = (int)value;
			}
		}
	}
}

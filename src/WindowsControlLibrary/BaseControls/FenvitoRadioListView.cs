/*
 * Makes a list view act as a single-choice list: a click sets every item to image 0 and the
 * selected one to image 1, and GetMarkedItem reads that mark back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsControlLibrary.BaseControls
{
	[System.ComponentModel.DesignerCategory("Form")]
	public class FenvitoRadioListView : BaseControls.ListViewControl.FenvitoListView
	{
		private System.Windows.Forms.ImageList ilRadioButtons;
		private System.ComponentModel.IContainer components;

		public FenvitoRadioListView()
		{
			InitializeComponent();
      // Runs after InitializeComponent, which creates the image list.
      this.SmallImageList = this.ilRadioButtons;
		}

		private void FenvitoRadioListView_Click(object sender, EventArgs e)
		{
			// Clicks with no selection, or while Protected, keep the current mark.
			if (this.SelectedItems.Count == 0 || this.Protected)
				return;
			foreach (ListViewItem item in this.Items)
				item.ImageIndex = 0;
			this.SelectedItems[0].ImageIndex = 1;
		}

		public ListViewItem GetMarkedItem()
		{
			foreach (ListViewItem item in this.Items)
				if (item.ImageIndex == 1)
					return item;
			// Null until some item carries image 1.
			return null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

    #region Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FenvitoRadioListView));
			this.ilRadioButtons = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// ilRadioButtons
			// 
			this.ilRadioButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilRadioButtons.ImageStream")));
			this.ilRadioButtons.TransparentColor = System.Drawing.Color.Transparent;
			this.ilRadioButtons.Images.SetKeyName(0, "");
			this.ilRadioButtons.Images.SetKeyName(1, "");
			this.Click += new System.EventHandler(this.FenvitoRadioListView_Click);
			this.ResumeLayout(false);
		}
		#endregion
	}
}

/*
 * A dialog for reordering the pages of a given TabControl. The constructor wraps each tab page in
 * a PageInfo with its original index and lists them in a listbox. The up and down buttons move the
 * selected entry one place, and PageOrderArray reads the current listbox order back as page names.
 * The dialog leaves the TabControl's pages untouched; the new order is only read out through
 * PageOrderArray.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Fenvito.Globalization;

namespace WindowsControlLibrary
{
	public class TabControlEditor : FenvitoDialog
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox grpTabPageEditor;
		private System.Windows.Forms.ListBox lbTabPages;
		private System.Windows.Forms.Button buHoch;
		private System.Windows.Forms.Button buRunter;

		private System.Windows.Forms.TabControl tc;
		private PageInfo[] pageInfo;
		private ToolTip ttHoch = new ToolTip();
		private ToolTip ttRunter = new ToolTip();

		public TabControlEditor(TabControl tc)
		{
			this.tc = tc;
			InitializeComponent();
			// The array has one entry per page, and PageOrderArray relies on the listbox holding
			// exactly this many items.
			pageInfo = new PageInfo[tc.TabPages.Count];
			// Get page information
			for (int i=0; i < tc.TabPages.Count; i++)
			{
				// Add item info into this list...
				pageInfo[i] = new PageInfo();
				pageInfo[i].tabPage = tc.TabPages[i];
				pageInfo[i].index = i;
			}
			// Add them into the listbox
			foreach (PageInfo p in pageInfo)
			{
				lbTabPages.Items.Add(p);
			}
			ttHoch.SetToolTip(buHoch,Sprachtools.Translate("Hoch"));
			ttRunter.SetToolTip(buRunter,Sprachtools.Translate("Runter"));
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabControlEditor));
			this.grpTabPageEditor = new System.Windows.Forms.GroupBox();
			this.lbTabPages = new System.Windows.Forms.ListBox();
			this.buHoch = new System.Windows.Forms.Button();
			this.buRunter = new System.Windows.Forms.Button();
			this.grpTabPageEditor.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpTabPageEditor
			// 
			this.grpTabPageEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grpTabPageEditor.Controls.Add(this.lbTabPages);
			this.grpTabPageEditor.Controls.Add(this.buHoch);
			this.grpTabPageEditor.Controls.Add(this.buRunter);
			this.grpTabPageEditor.Location = new System.Drawing.Point(0, 0);
			this.grpTabPageEditor.Name = "grpTabPageEditor";
			this.grpTabPageEditor.Size = new System.Drawing.Size(200, 168);
			this.grpTabPageEditor.TabIndex = 2;
			this.grpTabPageEditor.TabStop = false;
			// 
			// lbTabPages
			// 
			this.lbTabPages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lbTabPages.ItemHeight = 15;
			this.lbTabPages.Location = new System.Drawing.Point(10, 16);
			this.lbTabPages.Name = "lbTabPages";
			this.lbTabPages.Size = new System.Drawing.Size(128, 139);
			this.lbTabPages.TabIndex = 9;
			// 
			// buHoch
			// 
			this.buHoch.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.buHoch.Image = ((System.Drawing.Image)(resources.GetObject("buHoch.Image")));
			this.buHoch.Location = new System.Drawing.Point(152, 56);
			this.buHoch.Name = "buHoch";
			this.buHoch.Size = new System.Drawing.Size(32, 32);
			this.buHoch.TabIndex = 8;
			this.buHoch.Click += new System.EventHandler(this.buHoch_Click);
			// 
			// buRunter
			// 
			this.buRunter.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.buRunter.Image = ((System.Drawing.Image)(resources.GetObject("buRunter.Image")));
			this.buRunter.Location = new System.Drawing.Point(152, 96);
			this.buRunter.Name = "buRunter";
			this.buRunter.Size = new System.Drawing.Size(32, 32);
			this.buRunter.TabIndex = 7;
			this.buRunter.Click += new System.EventHandler(this.buRunter_Click);
			// 
			// TabControlEditor
			// 
			
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = null;
			this.ClientSize = new System.Drawing.Size(200, 208);
			this.Controls.Add(this.grpTabPageEditor);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MinimumSize = new System.Drawing.Size(208, 232);
			this.Name = "TabControlEditor";
			this.Text = "Karteikarten anordnen";
			this.Controls.SetChildIndex(this.grpTabPageEditor, 0);
			this.grpTabPageEditor.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		
		public string[] PageOrderArray
		{
			get 
			{
				// Form the page order from the listbox
				string[] titleArray = new string[pageInfo.Length];
				for (int i=0; i<pageInfo.Length; i++)
				{
					// The listbox holds the same PageInfo objects as pageInfo, only reordered, so
					// every index below pageInfo.Length is valid.
					titleArray[i] = ((PageInfo) lbTabPages.Items[i]).tabPage.Name;
				}	
				return titleArray;
			}			
		}

		private void buHoch_Click(object sender, System.EventArgs e)
		{
			if (this.lbTabPages.SelectedItems.Count == 0)
				return;

			// Only the first selected entry is moved.
			int position = this.lbTabPages.SelectedIndices[0];
			object p = this.lbTabPages.SelectedItems[0];
			this.lbTabPages.Items.Remove(p);

			// An entry already at the top is reinserted at 0, so it stays where it is.
			if (position > 0)
				position --;

			this.lbTabPages.Items.Insert(position, p);
			// Reselecting the entry lets repeated clicks keep moving it.
			this.lbTabPages.SelectedItem = p;
		}

		private void buRunter_Click(object sender, System.EventArgs e)
		{
			if (this.lbTabPages.SelectedItems.Count == 0)
				return;

			int position = this.lbTabPages.SelectedIndices[0];
			object p = this.lbTabPages.SelectedItems[0];
			this.lbTabPages.Items.Remove(p);

			// After the removal, Count is one less. With 3 entries and the last one (position 2)
			// selected, Count drops to 2, the test fails, and the entry goes back at 2, the end.
			if (position < this.lbTabPages.Items.Count)
				position ++;

			this.lbTabPages.Items.Insert(position, p);
			this.lbTabPages.SelectedItem = p;
		}
	}
}

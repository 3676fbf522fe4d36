/*
 * Wraps a category tree view with a search box and a "next" button. Init, InsertNode and every
 * label edit flatten the tree depth-first into nodeList. Typing stores a trimmed, lower-case
 * search text, collapses the tree and selects the first node whose text contains it. The button
 * continues the search after the currently selected node. The tree's ItemActivate is raised again
 * as this control's own ItemActivate event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsControlLibrary
{
	public class KategorienControl : WindowsControlLibrary.FenvitoUserControl
	{
		private System.ComponentModel.IContainer components;
		private WindowsControlLibrary.FenvitoTextBox tbSuche;
		private WindowsControlLibrary.FenvitoButton buNext;
		private WindowsControlLibrary.KategorienTreeView tvGrouptree;
		private System.Windows.Forms.Label label1;
		public KategorienControl()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
			// Set after InitializeComponent, because that method assigns null to User.
			tvGrouptree.User=Benutzerverwaltung.User.Current;
		}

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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KategorienControl));
			this.tvGrouptree = new WindowsControlLibrary.KategorienTreeView();
			this.tbSuche = new WindowsControlLibrary.FenvitoTextBox();
			this.buNext = new WindowsControlLibrary.FenvitoButton();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// tvGrouptree
			// 
			this.tvGrouptree.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right) ) );
			this.tvGrouptree.ImageIndex = 0;
			this.tvGrouptree.LabelEdit = true;
			this.tvGrouptree.Location = new System.Drawing.Point(0, 32);
			this.tvGrouptree.Name = "tvGrouptree";
			this.tvGrouptree.SelectedImageIndex = 0;
			this.tvGrouptree.Size = new System.Drawing.Size(320, 248);
			this.tvGrouptree.Sorted = true;
			this.tvGrouptree.TabIndex = 0;
			this.tvGrouptree.User = null;
			this.tvGrouptree.ItemActivate += new System.EventHandler(this.tvGrouptree_ItemActivate);
			this.tvGrouptree.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvGrouptree_AfterLabelEdit);
			// 
			// tbSuche
			// 
			this.tbSuche.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right) ) );
			this.tbSuche.BackColor = System.Drawing.SystemColors.Window;
			this.tbSuche.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbSuche.Location = new System.Drawing.Point(52, 0);
			this.tbSuche.Name = "tbSuche";
			this.tbSuche.Size = new System.Drawing.Size(188, 21);
			this.tbSuche.TabIndex = 0;
			this.tbSuche.TextChanged += new System.EventHandler(this.tbSuche_TextChanged);
			// 
			// buNext
			// 
			this.buNext.Anchor = ( (System.Windows.Forms.AnchorStyles)( (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) 
            ) );
			this.buNext.Enabled = false;
			this.buNext.Image = ((System.Drawing.Image)(resources.GetObject("buNext.Image")));
			this.buNext.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buNext.Location = new System.Drawing.Point(248, 0);
			this.buNext.Name = "buNext";
			this.buNext.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
			this.buNext.Size = new System.Drawing.Size(72, 22);
			this.buNext.TabIndex = 1;
			this.buNext.Text = "Nächste";
			this.buNext.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip.SetToolTip(this.buNext, "Klicken Sie hier, um zur nächsten zum Suchbegriff passenden Kategorie zu springen" +
					".");
			this.buNext.Click += new System.EventHandler(this.buNext_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(52, 21);
			this.label1.TabIndex = 2;
			this.label1.Text = "Suchen";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// KategorienControl
			// 
			this.Controls.Add(this.buNext);
			this.Controls.Add(this.tbSuche);
			this.Controls.Add(this.tvGrouptree);
			this.Controls.Add(this.label1);
			this.Name = "KategorienControl";
			this.Size = new System.Drawing.Size(320, 280);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public event System.EventHandler ItemActivate;

		public int KategorienID
		{
			get
			{
				return tvGrouptree.NodePK;
			}
		}

		public void InsertNode(string name, int parentid)
		{
			tvGrouptree.InsertNode(name,parentid);
			// The flat list is rebuilt after every change to the tree so that searches see the
			// newly inserted node.
			nodeList=new System.Collections.ArrayList();
			NodeListeErstellen(tvGrouptree.Nodes);
		}
			
			
		public System.Windows.Forms.TreeNode SelectedNode
		{
			get
			{
				return tvGrouptree.SelectedNode;
			}
			set
			{
				tvGrouptree.SelectedNode=value;
			}
		}
		
		public void New()
		{
			tvGrouptree.New();
		}
		
		public void RenameSelected()
		{
			tvGrouptree.RenameSelected();
		}
		
		public void Init(KategorienTyp gruppenTyp, int lieferantID)
		{
			tvGrouptree.Init(gruppenTyp, lieferantID);
			tvGrouptree.HideSelection=false;
			nodeList=new System.Collections.ArrayList();
			NodeListeErstellen(tvGrouptree.Nodes);
		}
		string SuchText="";
		private void tbSuche_TextChanged(object sender, System.EventArgs e)
		{
			buNext.Protected=(tbSuche.Text=="");
			SuchText=tbSuche.Text.Trim().ToLower();
			tvGrouptree.CollapseAll();
			Suchen(-1);
		}

		/// <summary>
		/// Holds the nodes in depth-first order, each parent before its children, so a list
		/// position is the order in which a search walks the tree.
		/// </summary>
		System.Collections.IList nodeList;

		void NodeListeErstellen(TreeNodeCollection tnc)
		{
			foreach(TreeNode tn in tnc)
			{
				nodeList.Add(tn);
				NodeListeErstellen(tn.Nodes);
			}
		}

		/// <summary>
		/// Selects the first node whose list index is greater than startindex and whose text
		/// contains SuchText, expands its ancestors and returns true; -1 searches from the start.
		/// There is no wraparound: with matches at indexes 2 and 7 and node 7 selected, Next finds
		/// nothing and the selection stays. An empty search text matches nothing.
		/// </summary>
		private bool Suchen(int startindex)
		{
			if(SuchText!="")
			{
				int indx=0;
				foreach(TreeNode tn in nodeList)
				{
					if(indx++>startindex)
					{
						if(tn.Text.ToLower().IndexOf(SuchText)!=-1)
						{
							TreeNode ptn=tn;
							while((ptn=ptn.Parent)!=null)
							{
								ptn.Expand();
							}
							tn.EnsureVisible();
							tvGrouptree.SelectedNode=tn;
							return true;
						}
					}
				}
			}	
			return false;
		}

		private void buNext_Click(object sender, System.EventArgs e)
		{
			if(tvGrouptree.SelectedNode!=null)
			{
				// IndexOf yields -1 for a node that is not in the list, which restarts the search
				// from the top.
				Suchen(nodeList.IndexOf(tvGrouptree.SelectedNode));
			}
		}

		private void tvGrouptree_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			nodeList=new System.Collections.ArrayList();
			NodeListeErstellen(tvGrouptree.Nodes);
		}

		private void tvGrouptree_ItemActivate(object sender, System.EventArgs e)
		{
			if(ItemActivate!=null)ItemActivate(this,System.EventArgs.Empty);
		}
	}
}

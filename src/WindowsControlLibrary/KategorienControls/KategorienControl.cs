/*
 * Puts a KategorienTreeView under a search box and a "next" button. Init, InsertNode and label
 * edits rebuild nodeList, a depth-first pre-order flattening of the tree that the search walks by
 * index. Typing collapses the tree and searches from the top, while the button continues after the
 * selected node. A hit expands its ancestors and becomes the selected node. The tree's
 * ItemActivate is re-raised with this control as sender.
 */
using WindowsControlLibrary.Base;
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Strukturen;

namespace WindowsControlLibrary.KategorienControls
{
    public class KategorienControl : FenvitoUserControl
    {
        #region Private Felder und Properties
        /// <summary>
        /// Null until Init or InsertNode runs, so one of them must come before any search. Its
        /// order must match the current tree, so it is rebuilt after every change.
        /// </summary>
        private IList nodeList;

        /// <summary>
        /// Trimmed and lowercased. While it is empty, Suchen finds nothing.
        /// </summary>
        private string suchText = "";

        private System.ComponentModel.IContainer components;
        private WindowsControlLibrary.BaseControls.FenvitoTextBox tbSuche;
        private FenvitoButton buNext;
        public KategorienTreeView tvGrouptree;
        private System.Windows.Forms.Label label1;

        #endregion Private Felder und Properties

        #region public Felder und Properties

        public KategorienControl()
        {
            InitializeComponent();

            tvGrouptree.User = User.Current;
        }

        public int KategorienID
        {
            get
            {
                return this.tvGrouptree.NodePK;
            }
        }

        public void InsertNode(string name, int parentid)
        {
            tvGrouptree.InsertNode(name, parentid, false);
            // Rebuilt so the inserted node can be found and its position counts for "next".
            this.nodeList = new System.Collections.ArrayList();
            this.NodeListeErstellen(this.tvGrouptree.Nodes);
        }

        public TreeNode SelectedNode
	    {
		    get
		    { 
			    return tvGrouptree.SelectedNode;
    	    }
		    set
		    {
			    tvGrouptree.SelectedNode = value;
    	    }
    	}

        public event EventHandler ItemActivate;

        #endregion public Felder und Properties

        #region Kontextmenu für Kategorienbaum
        public void New()
        {
            tvGrouptree.New();
        }

        public void RenameSelected()
        {
            tvGrouptree.RenameSelected();
        }

        #endregion Kontextmenu für Kategorienbaum

        public void Init(KategorienTyp gruppenTyp, int lieferantID)
        {
            this.tvGrouptree.Init(gruppenTyp, lieferantID);
            this.tvGrouptree.HideSelection = false;
            this.nodeList = new System.Collections.ArrayList();
            this.NodeListeErstellen(this.tvGrouptree.Nodes);
            tvGrouptree.struktur = null;
        }

        public void Init(Struktur struktur)
        {
            this.tvGrouptree.Init(struktur, -1);
            this.tvGrouptree.HideSelection = false;
            this.nodeList = new System.Collections.ArrayList();
            this.NodeListeErstellen(this.tvGrouptree.Nodes);
        }

        private void tbSuche_TextChanged(object sender, EventArgs e)
        {
            buNext.Protected = string.IsNullOrEmpty(tbSuche.Text);
            // Both sides are lowercased with the current culture, so matching ignores case. Only
            // the term is trimmed: " ab " matches "xaby".
            suchText = tbSuche.Text.Trim().ToLower();
            tvGrouptree.CollapseAll();
            // -1 lets the very first node (index 0) qualify.
            Suchen(-1);
        }

        private void NodeListeErstellen(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                nodeList.Add(node);
                NodeListeErstellen(node.Nodes);
            }
        }

        /// <summary>
        /// Example: with nodeList [A, A1, B] and startindex 0, A is skipped and A1 is the first
        /// node tested. Returns false when no later node matches; it does not wrap around to the
        /// top.
        /// </summary>
        private bool Suchen(int startindex)
        {
            if (!string.IsNullOrEmpty(suchText))
            {
                int i = 0;
                foreach (TreeNode node in nodeList)
                {
                    // The post-increment compares each node's own index before moving on.
                    if (i++ > startindex && node.Text.ToLower().IndexOf(suchText) != -1)
                    {
                        TreeNode currentNode = node;
                        while ((currentNode = currentNode.Parent) != null)
                        {
                            currentNode.Expand();
                        }
                        node.EnsureVisible();
                        tvGrouptree.SelectedNode = node;
                        return true;
                    }
                }
            }
            return false;
        }

        private void buNext_Click(object sender, EventArgs e)
        {
            // Does nothing without a selection. A selected node missing from nodeList gives
            // IndexOf -1, which restarts the search from the top.
            if (tvGrouptree.SelectedNode != null)
                Suchen(nodeList.IndexOf(tvGrouptree.SelectedNode));
        }

        /// <summary>
        /// The tree is Sorted, so a rename can move the node and change the pre-order indexes.
        /// </summary>
        private void tvGrouptree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            this.nodeList = new System.Collections.ArrayList();
            this.NodeListeErstellen(this.tvGrouptree.Nodes);
        }

        private void tvGrouptree_ItemActivate(object sender, EventArgs e)
        {
            if (this.ItemActivate != null)
                ItemActivate(this, EventArgs.Empty);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sorted tree, editable labels and a "next" button that starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KategorienControl));
            this.tvGrouptree = new WindowsControlLibrary.KategorienControls.KategorienTreeView();
            this.tbSuche = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
            this.buNext = new WindowsControlLibrary.BaseControls.FenvitoButton();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tvGrouptree
            // 
            this.tvGrouptree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.tbSuche.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSuche.BackColor = System.Drawing.SystemColors.Window;
            this.tbSuche.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbSuche.Location = new System.Drawing.Point(75, 1);
            this.tbSuche.Name = "tbSuche";
            this.tbSuche.Size = new System.Drawing.Size(140, 21);
            this.tbSuche.TabIndex = 0;
            this.tbSuche.TextChanged += new System.EventHandler(this.tbSuche_TextChanged);
            // 
            // buNext
            // 
            this.buNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buNext.Enabled = false;
            this.buNext.Image = ((System.Drawing.Image)(resources.GetObject("buNext.Image")));
            this.buNext.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buNext.Location = new System.Drawing.Point(221, 0);
            this.buNext.Name = "buNext";
            this.buNext.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.buNext.Size = new System.Drawing.Size(99, 23);
            this.buNext.TabIndex = 1;
            this.buNext.Text = "Nächste";
            this.toolTip.SetToolTip(this.buNext, "Klicken Sie hier, um zur nächsten zum Suchbegriff passenden Kategorie zu springen" +
        ".");
            this.buNext.Click += new System.EventHandler(this.buNext_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 21);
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
    }
}

/*
 * A TreeView that shows a hierarchy of Struktur records for one StrukturTyp and hangs records from
 * a caller-supplied list beneath the structure node whose id matches their UnterTypID. User must
 * be set before Init, because it supplies both the database connection and the argument to
 * Struktur.GetListe. Init clears the tree and calls the recursive Füllen, which walks the flat,
 * level-ordered list and nests nodes by their Level values. Structure nodes carry their StrukturID
 * as Tag, while attached records carry the TreeViewObject itself; NodePK reads these tags back
 * from the selection. A context menu offers expanding and collapsing everything.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;
using DatabaseLibrary;


namespace WindowsControlLibrary.SpecialControls
{	
    public class StrukturenAnzeigeTreeView : System.Windows.Forms.TreeView
	{
		private System.ComponentModel.IContainer components;

		private ImageList imageList1;
		private ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuAllesAufklappen;
		private System.Windows.Forms.MenuItem menuAllesZuklappen;


		DB_Connection dbConn;
		private StrukturTyp strukturTyp;
		private Benutzerverwaltung.User user;
			
		private TreeNodeCollection tnc;
		private IList strukturen;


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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrukturenAnzeigeTreeView));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			//
			// StrukturenAnzeigeTreeView
			//
			this.ImageIndex = 0;
			this.ImageList = this.imageList1;
			this.LabelEdit = true;
			this.SelectedImageIndex = 0;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Setting User also takes over its Datenbankverbindung; assigning null leaves the previous
		/// dbConn in place.
		/// </summary>
		public Benutzerverwaltung.User User
		{
			get	{return user;}
			set 
			{
				user = value;
				if (user != null)
				{
					dbConn = user.Datenbankverbindung;
				}
			}
		}
		
		public StrukturenAnzeigeTreeView():base()
		{
			InitializeComponent();

			this.contextMenu1 = new ContextMenu();
		
			// As a MenuItem caption, a lone "-" is drawn as a separator line.
			this.contextMenu1.MenuItems.Add(new System.Windows.Forms.MenuItem(Fenvito.Globalization.Sprachtools.Translate("-")));
			this.contextMenu1.MenuItems.Add(this.menuAllesAufklappen = new System.Windows.Forms.MenuItem(Fenvito.Globalization.Sprachtools.Translate("Alles Aufklappen"), new System.EventHandler(this.Expand)));
			this.contextMenu1.MenuItems.Add(this.menuAllesZuklappen = new System.Windows.Forms.MenuItem(Fenvito.Globalization.Sprachtools.Translate("Alles Zuklappen"), new System.EventHandler(this.Collapse)));
									
			this.ContextMenu = contextMenu1;
			// The Popup handler selects the node under the mouse before the menu appears.
			this.ContextMenu.Popup += new EventHandler(this.WillPopUp);

			this.KeyDown += new KeyEventHandler(this.KeyWasPressed);
		}//ctor


		/// <param name="DatensatzListe">
		/// Eine Liste mit Objekten vom Typ TreeViewObject,
		/// diese können in die Strukturbaumanzeige eingehängt werden
		/// durch Setzen des UntertypID in den TreeViewObject auf einen gültigen
		/// PK in eine bestehende Struktur
		/// </param>
		public void Init(StrukturTyp strukturTyp, IList DatensatzListe)
		{
			// Kept so NodePK can return it when nothing is selected.
			this.strukturTyp = strukturTyp;

			this.Nodes.Clear();
			// Recursion starts at list index 0, level 1, on the root collection.
			this.Füllen(Struktur.GetListe(user, this.strukturTyp), this.Nodes, 0, 1, DatensatzListe);
		}//Init

		/// <summary>
		/// Adds entries of the current level to tnc. A deeper entry recurses into the child
		/// collection of the node added last, and a shallower entry above level 1 ends this call.
		/// It returns the index of the last entry it handled. With levels 1,2,3,2: entry 0 goes to
		/// the root, entry 1 under 0, entry 2 under 1, the level-3 call returns 2 on entry 3, and
		/// entry 3 is then added under 0.
		/// </summary>
		private int Füllen(IList strukturen, TreeNodeCollection tnc, int id, int level, IList DatensatzListe)
		{
			this.tnc                 = tnc;
			TreeNodeCollection tempTnc = tnc;
			TreeNode tempNode;
			

			this.strukturen = strukturen;

			int i = id;
			for (; i < strukturen.Count; i++)
			{
				Struktur tempStrukturObj = ((Struktur)strukturen[i]);
				if (tempStrukturObj.Level > level)
				{
					i = Füllen(strukturen, tempTnc, i, level + 1, DatensatzListe);
				}
				else if (tempStrukturObj.Level < level & tempStrukturObj.Level > 1)
				{
					// Returning i - 1 lets the caller's loop increment land on this same entry and
					// handle it at its own level.
					return i - 1;
				}
				else
				{
                    tempNode = new TreeNode(tempStrukturObj.Bezeichnung);

					tempNode.Tag = tempStrukturObj.StrukturID;

					// A following deeper entry is nested under this node.
					tempTnc = tempNode.Nodes;
					tnc.Add(tempNode);

					//setzen der bereits verknüpften Strukturen deren UntertypID auf diese Struktur verweisst
					for (int k = 0; k < DatensatzListe.Count; k++)
					{
						TreeViewObject tempTvObj = (TreeViewObject)DatensatzListe[k];
						if (tempTvObj.UnterTypID == tempStrukturObj.StrukturID)
						{
							// Image index 3 for both states marks attached records apart from
							// structure nodes.
							TreeNode tempTNode = new TreeNode(tempTvObj.Bezeichnung, 3, 3);
							tempTNode.Tag = tempTvObj;
							tempNode.Nodes.Add(tempTNode);
						}
					}					

				}
			}
			
			return i - 1;
		}//Füllen
		
		public TreeNode AktuelleNode
		{
			get
			{
				TreeNode tempNode = new TreeNode();
				tempNode = this.SelectedNode;
				return tempNode;
			}
		}//AktuelleNode

		public string Path
		{
			get
			{
				// FullPath joins the labels from the root to the selected node with PathSeparator.
				if (this.SelectedNode == null)
				{
					return "";
				}
				else
				{
					return SelectedNode.FullPath;
				}
			}
		}

		public int NodePK
		{
			get
			{
				// For an attached record this gives the parent structure's id; for a structure
				// node it gives its own StrukturID.
				if (this.SelectedNode == null)
				{
					return (int)this.strukturTyp;
				}
				else
				{
					if (SelectedNode.Tag is TreeViewObject)
					{
						return (int)SelectedNode.Parent.Tag;
					}
					return (int)SelectedNode.Tag;
				}
			}
		}//NodePK


		private void Expand(object sender, System.EventArgs e)
		{
			this.ExpandAll();	
		}//Expand

		private void Collapse(object sender, System.EventArgs e)
		{
			this.CollapseAll();			
		}//Collapse

		private void KeyWasPressed(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Insert:
				case Keys.F2:
				// Insert, F2 and F7 are marked as handled by this control.
				case Keys.F7:  e.Handled = true;	break;
			}
		}//KeyWasPressed

		private void WillPopUp(object sender, EventArgs e)
		{
			// GetNodeAt yields null over empty space, which clears the selection.
			this.SelectedNode = this.GetNodeAt(this.PointToClient(Control.MousePosition));
			this.menuAllesAufklappen.Enabled = true;
			this.menuAllesZuklappen.Enabled = true;
		}

		/// <summary>
		/// Falls back to the first root node, so the tree needs at least one root node when nothing
		/// is selected.
		/// </summary>
		private TreeNode Current()
		{
			if (this.SelectedNode != null)
				return this.SelectedNode;
			else
				return this.Nodes[0];
		}

		private void New()
		{
			if (this.SelectedNode == null)
			{
				return;
			}

			int tempID       = (int)Current().Tag;
		}//New

		private void TreeItemContext_New(object sender, System.EventArgs e)
		{
			New();
		}//TreeItemContext_New

		private void DeleteSelected()
		{
			// Does nothing without a selection or when the selected node's tag is 0.
			if (this.SelectedNode == null || (int)SelectedNode.Tag == 0)
			{
				return;
			}

			MessageBox.Show(Fenvito.Globalization.Sprachtools.Translate("Möchten Sie diese Struktur wirklich löschen?"), Fenvito.Globalization.Sprachtools.Translate("Struktur löschen"), MessageBoxButtons.OKCancel);
		}//DeleteSelected
	}
}//WindowsControlLibrary.SpecialControls

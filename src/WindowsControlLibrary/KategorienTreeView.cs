/*
 * Shows the categories of one KategorienTyp and lieferantID as a tree, loaded through
 * Kategorie.GetListe. Users can add, rename and delete categories through the context menu, keys
 * and label editing. User must be set before Init, because loading and every database action use
 * it. Inserts and deletes go to the database before the tree, and renames are written when the
 * label edit ends. After a change, an attached KategorienEditDialog is asked to refresh. Node tags
 * hold category ids.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Fenvito.Globalization;
using DatabaseLibrary;
using Benutzerverwaltung;
using WindowsControlLibrary.Benutzerverwaltung;
using System.Collections;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Summary description for KategorienTreeView.
	/// </summary>	
	public class KategorienTreeView : System.Windows.Forms.TreeView
	{
		/// <summary>
		/// Raised by double-click on a selected node and by the Zuordnen item. The sender is the
		/// tree for a double-click and the menu item for the menu.
		/// </summary>
		public event EventHandler ItemActivate;

		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuNeuerStamm;
		private System.Windows.Forms.MenuItem menuNeu;
		private System.Windows.Forms.MenuItem menuLöschen;
		private System.Windows.Forms.MenuItem menuUmbenennen;
		private System.Windows.Forms.MenuItem menuAllesAufklappen;
		private System.Windows.Forms.MenuItem menuAktivieren;
		private System.Windows.Forms.MenuItem menuAllesZuklappen;
		
		private DB_Connection dbConn;
		private KategorienTyp kategorienTyp;
		private Benutzerverwaltung.User user;
		
		public Benutzerverwaltung.User User
		{
			get
			{
				return this.user;
			}
			set
			{
				this.user = value;
				if(value != null)
					this.dbConn = user.Datenbankverbindung;
			}
		}
		
		private int lieferantID;

		private KategorienEditDialog editDlg = null;

		public KategorienTreeView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.contextMenu1 = new ContextMenu();

			this.contextMenu1.MenuItems.Add(this.menuNeuerStamm = new MenuItem(Sprachtools.Translate("Neuer Stamm"), new EventHandler(this.TreeItemContext_NewRoot)));
			this.contextMenu1.MenuItems.Add(this.menuNeu = new MenuItem(Sprachtools.Translate("Neu"), new EventHandler(this.TreeItemContext_New)));
			this.contextMenu1.MenuItems.Add(this.menuLöschen = new MenuItem(Sprachtools.Translate( "Löschen"), new EventHandler(this.TreeItemContext_Löschen)));
			this.contextMenu1.MenuItems.Add(this.menuUmbenennen = new MenuItem(Sprachtools.Translate("Umbenennen"), new EventHandler(this.TreeItemContext_Umbenennen)));

			this.contextMenu1.MenuItems.Add(new MenuItem(Sprachtools.Translate( "-")));
			this.contextMenu1.MenuItems.Add(this.menuAllesAufklappen = new MenuItem(Sprachtools.Translate("Alles Aufklappen"), new EventHandler(this.Expand)));
			this.contextMenu1.MenuItems.Add(this.menuAllesZuklappen = new MenuItem(Sprachtools.Translate("Alles Zuklappen"), new EventHandler(this.Collapse)));
			this.contextMenu1.MenuItems.Add("-");
			this.contextMenu1.MenuItems.Add(this.menuAktivieren = new MenuItem(Sprachtools.Translate("Zuordnen"), new EventHandler(OnItemActivate)));

			this.ContextMenu = this.contextMenu1;
			this.ContextMenu.Popup += new System.EventHandler(this.WillPopUp);
			this.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.AfterEdit);

			this.KeyDown += new KeyEventHandler(KeyWasPressed);

			// In a sorted tree, nodes appear in text order whatever their insert order, including
			// those added by InsertNode.
			this.Sorted = true;
		}

		public void Init(KategorienTyp kategorienTyp, int lieferantID)
		{
			this.lieferantID = lieferantID;
			this.kategorienTyp = kategorienTyp;
			// Requires User to be set. The list read for this user, type and lieferantID replaces
			// all current nodes.
			this.Nodes.Clear();
			Füllen( Kategorie.GetListe( this.user, this.kategorienTyp , lieferantID ), this.Nodes, 0, 2 );

			this.ExpandAll();
			
			if(this.SelectedNode == null && this.Nodes.Count != 0)
				this.SelectedNode = this.Nodes[0];
		}
		
		/// <summary>
		/// Builds nested nodes from a flat list of items with Level values. It starts at index id
		/// with nodes of depth level in tnc, and returns the index of the first item that does not
		/// belong here.
		/// </summary>
		private int Füllen(IList kategorien, TreeNodeCollection tnc, int id, int level)
		{
			TreeNodeCollection currentTnc = tnc;

			int i = id;
			for(; i < kategorien.Count; i++)
			{
				Kategorie kat = (Kategorie) kategorien[i];

				// A deeper item goes into the children of the last node added here, or into tnc if
				// none was added yet. The -1 undoes the loop increment, so the item that ended the
				// recursion is handled at this level. Example with levels root 1, A 2, B 3, C 2: B
				// recurses with level 3, C returns 3, i becomes 2 then 3, and C is added beside A.
				if(kat.Level > level)
					i = Füllen(kategorien, currentTnc, i, level + 1) - 1;
				else
				{
					// Shallower items go back to the caller, except level 1 items, which stay in
					// this collection.
					if(kat.Level < level && kat.Level > 1)
						return i;

					// The category whose id equals the kategorienTyp value is not shown.
					// InsertNode uses that id as the parent of top-level nodes.
					if(kat.KategorienID != (int)kategorienTyp)
					{
						TreeNode tr = new TreeNode(kat.Bezeichnung);
						tr.Tag = kat.KategorienID;
						currentTnc = tr.Nodes;
						tnc.Add(tr);
					}
				}
			}
			return i;
		}
		
		public KategorienEditDialog KategorienEditDialog
		{
			set
			{
				this.editDlg = value;
			}
		}
		
		public string Path
		{
			get
			{
				if(this.SelectedNode == null)
					return "";
				return this.SelectedNode.FullPath;
			}
		}

		/// <summary>
		/// id des selektierten Nodes
		/// </summary>
		public int NodePK
		{
			get
			{
				// With no selection this returns the kategorienTyp value, the same id InsertNode
				// treats as the top-level parent.
				if(this.SelectedNode == null)
					return (int) this.kategorienTyp;
				return (int)this.SelectedNode.Tag;
			}
		}

		private void Expand(Object sender, EventArgs e)
		{
			this.ExpandAll();
		}
		
		private void Collapse(Object sender, EventArgs e)
		{
			this.CollapseAll();
		}
		
		protected override void DefWndProc(ref Message m)
		{
			// Left double-click messages skip the default window procedure, so the native control
			// does not act on them itself.
			if(m.Msg == 0x203) //wm_LDBLCLK
			{
				// do nothing
			}
			else
				base.DefWndProc (ref m);
		}
		
		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			if(this.SelectedNode != null)
				OnItemActivate(this, EventArgs.Empty);
		}
		
		private void OnItemActivate(object sender, EventArgs e)
		{
			if(this.ItemActivate != null)
				this.ItemActivate(sender, e);
		}
		
		private void KeyWasPressed(Object sender, KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.F2:
				case Keys.F4:
					e.Handled = true;
					RenameSelected();
					break;
				case Keys.Delete:
					e.Handled = true;
					DeleteSelected(null);
					break;
				case Keys.F7:
				case Keys.Insert:
					e.Handled = true;
					New();
					break;
				default:
					break;
			}
		}
		
		private void WillPopUp(Object sender, EventArgs e)
		{
			// Right-click selects the node under the pointer, or clears the selection on empty
			// space, so the menu acts on that node.
			this.SelectedNode = this.GetNodeAt(this.PointToClient(Control.MousePosition));

			if(this.SelectedNode == null)
			{
				this.menuNeu.Enabled = false;
				this.menuLöschen.Enabled = false;
				this.menuUmbenennen.Enabled = false;
			}
			else
			{
				if((int)this.SelectedNode.Tag == 0)
					this.menuLöschen.Enabled = false;
				else
					this.menuLöschen.Enabled = true;

				this.menuNeu.Enabled = true;
				this.menuUmbenennen.Enabled = true;
			}

			// Nodes counts only top-level nodes, so with a single root the expand and collapse
			// items stay disabled even if it has children.
			if(this.Nodes.Count < 2)
			{
				this.menuAllesAufklappen.Enabled = false;
				this.menuAllesZuklappen.Enabled = false;
			}
			else
			{
				this.menuAllesAufklappen.Enabled = true;
				this.menuAllesZuklappen.Enabled = true;
			}
		}
		
		private void AfterEdit(object sender, NodeLabelEditEventArgs e)
		{
			if(e.CancelEdit || e.Label == null)
				return;

			// The tree label has already changed at this point. The database rename follows, and
			// the edit dialog is only refreshed if it succeeds.
			Kategorie k = new Kategorie(this.user, (int)e.Node.Tag );
			try
			{
				k.Rename(((e.Label == null)? e.Node.Text : e.Label));
				UpdateDialog();
			}
			catch (ApplicationException caughtException)
			{
				FenvitoEvents.Notification(caughtException);

				{
					// When the rename is rejected, the old name from the database is restored and
					// editing restarts so the user can enter another. Other exception types are
					// not caught here.
					e.CancelEdit = true;
					e.Node.Text = k.Bezeichnung;
					e.Node.BeginEdit();
				}
			}
		}
		
		private bool Löschen(int pk, KategorienTyp KT)
		{
			if(this.SelectedNode == null)
				return true;

			try
			{
				Kategorie k = new Kategorie(user, pk);
				k.Delete(KT);
			}
			catch(Exception ex)
			{
				// Returns false after showing the error, so the caller keeps the node in the tree.
				MessageBox.Show(ex.Message);
				return false;
			}
			return true;
		}
		
		private TreeNode Current()
		{
			if(this.SelectedNode != null)
				return this.SelectedNode;
			return this.Nodes[0];
		}
		
		private void TreeItemContext_NewRoot(object sender, System.EventArgs e)
		{
			InsertNode("Neuer Stamm", (int) this.kategorienTyp);
		}

		private void UpdateDialog()
		{
			if(this.editDlg != null)
				editDlg.AktualisiereAnderesTreeView(this);
		}
		
		public void New()
		{
			if(this.SelectedNode == null)
				return;

			int parentId = (int)this.Current().Tag;
			InsertNode("Neue Gruppe", parentId);
		}

		public void InsertNode(string bez, int parentID)
		{
			try
			{
				// The category is created in the database first. If AddChild throws, no node is
				// added and only a notification appears.
				Kategorie parentKat = new Kategorie( this.user, parentID );
				
				TreeNode tr = new TreeNode(bez);

				Kategorie kat = parentKat.AddChild(tr.Text, lieferantID);
				
				// Non-root inserts go under Current() and are not looked up by parentID. Callers
				// must therefore pass the current node's id, as New does.
				if(parentID == (int)this.kategorienTyp)
					this.Nodes.Add(tr);
				else
				{
					this.Current().Nodes.Add(tr);
					this.Current().Expand();
				}
			
				tr.Tag = kat.KategorienID;
				// Editing starts at once on the placeholder name, and AfterEdit then writes the
				// name the user chooses.
				tr.BeginEdit();
				UpdateDialog();
			}
			catch(Exception)
			{
				FenvitoEvents.Notification(Sprachtools.Translate("Die Kategorie konnte nicht erstellt werden"));
			}
		}

		public void InsertNode(string bez, int parentID, ref TreeNode tr)
		{
			try
			{
				Kategorie parentKat = new Kategorie( this.user, parentID );
				
				TreeNode node = new TreeNode(bez);

				Kategorie kat = parentKat.AddChild(node.Text, lieferantID);
				
				if(parentID == (int)this.kategorienTyp)
					this.Nodes.Add(node);
				else
				{
					this.Current().Nodes.Add(node);
					this.Current().Expand();
				}
			
				node.Tag = kat.KategorienID;
				tr = node;
				node.BeginEdit();
				UpdateDialog();
			}
			catch(Exception)
			{
				FenvitoEvents.Notification(Sprachtools.Translate("Die Kategorie konnte nicht erstellt werden"));
			}
		}
		
		private void TreeItemContext_New(object sender, System.EventArgs e)
		{
			this.New();
		}
		
		public void DeleteSelected(KategorienTyp KT)
		{
			if(this.SelectedNode == null || (int)this.SelectedNode.Tag == 0)
				return;

			DialogResult dr = MessageBox.Show(Sprachtools.Translate("Möchten Sie diese Kategorie wirklich löschen?"), Sprachtools.Translate("Kategorie löschen"), MessageBoxButtons.OKCancel);
			if(dr == DialogResult.OK)
			{
				// A failed delete leaves the node in place; the edit dialog is refreshed in either
				// case.
				if(this.Löschen((int)this.Current().Tag,KT))		//Löscht die Kategorie aus der Datenbank
					this.Current().Remove();					//Löscht die Kategorie aus der TreeView
				UpdateDialog();
			}
		}
		
		public void RenameSelected()
		{
			if(this.SelectedNode == null)
				return;
			this.Current().BeginEdit();
		}
		
		private void TreeItemContext_Löschen(object sender, System.EventArgs e)
		{
			this.DeleteSelected( null );
		}
		
		private void TreeItemContext_Umbenennen(object sender, System.EventArgs e)
		{
			this.RenameSelected();
		}
		
		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageList1;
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
		
		/// <summary>
		/// Gives every node the same image and turns on label editing, which renaming and the
		/// auto-edit of new nodes rely on.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(KategorienTreeView));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			//
			// imageList1
			//
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			//
			// KategorienTreeView
			//
			this.ImageIndex = 0;
			this.ImageList = this.imageList1;
			this.LabelEdit = true;
			this.SelectedImageIndex = 0;

		}
		
		#endregion
	}
}

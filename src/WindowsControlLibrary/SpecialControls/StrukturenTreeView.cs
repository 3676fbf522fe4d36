/*
 * Shows the structure records of one StrukturTyp as an editable tree, with adding, renaming and
 * deleting through a context menu, keys and in-place label editing. Init passes the user set
 * through User to Struktur.GetListe and builds nodes recursively from the flat, level-ordered list
 * it returns. Each node's Tag holds its StrukturID, which the rename, delete and insert paths hand
 * to new Struktur instances to write the change. The StrukturTyp value itself serves as parent ID
 * for new top-level nodes and as NodePK when nothing is selected.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Collections;
using DatabaseLibrary;
using DatabaseLibrary.Base;
using DatabaseLibrary.Db_Access;
using DatabaseLibrary.Db_Access.Base;

using Benutzerverwaltung;
using WindowsControlLibrary.Benutzerverwaltung;
using Fenvito.Globalization;

namespace WindowsControlLibrary.SpecialControls
{
	public class StrukturenTreeView : System.Windows.Forms.TreeView
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuNeuerStamm;
		private System.Windows.Forms.MenuItem menuNeu;
		private System.Windows.Forms.MenuItem menuLöschen;
		private System.Windows.Forms.MenuItem menuUmbenennen;
		private System.Windows.Forms.MenuItem menuAllesAufklappen;
		private System.Windows.Forms.MenuItem menuAllesZuklappen;

		private DB_Connection dbConn;
		private StrukturTyp strukturTyp;
		private User user;


		public User User
		{
			set
			{
				// A null value is ignored, so the previous user and its connection stay in place.
				if (value == null)
					return;
				user = value;
				dbConn = user.Datenbankverbindung;
			}
			get
			{
				return user;
			}
		}

		public StrukturenTreeView()
		{
			InitializeComponent();
			// Added after InitializeComponent, which creates contextMenu1; the items are kept in
			// fields so WillPopUp can enable or disable them.
			contextMenu1.MenuItems.Add(menuNeuerStamm = new MenuItem(Sprachtools.Translate("Neuer Stamm"), new EventHandler(TreeItemContext_NewRoot) ));
			contextMenu1.MenuItems.Add(menuNeu = new MenuItem(Sprachtools.Translate("Neu"), new EventHandler(TreeItemContext_New) ));
			contextMenu1.MenuItems.Add(menuLöschen = new MenuItem(Sprachtools.Translate("Löschen"), new EventHandler(TreeItemContext_Löschen) ));
			contextMenu1.MenuItems.Add(menuUmbenennen = new MenuItem(Sprachtools.Translate("Umbenennen"), new EventHandler(TreeItemContext_Umbenennen) ));
			contextMenu1.MenuItems.Add(new MenuItem(Sprachtools.Translate("-") ));
			contextMenu1.MenuItems.Add(menuAllesAufklappen = new MenuItem(Sprachtools.Translate("Alles Aufklappen"), new EventHandler(Expand) ));
			contextMenu1.MenuItems.Add(menuAllesZuklappen = new MenuItem(Sprachtools.Translate("Alles Zuklappen"), new EventHandler(Collapse) ));
			contextMenu1.Popup += new EventHandler(WillPopUp);
			ContextMenu = contextMenu1;

		}

		public void Init(StrukturTyp strukturTyp)
		{
			this.strukturTyp = strukturTyp;
			Nodes.Clear();
			IList l = Struktur.GetListe(user, this.strukturTyp); //Alle Objekte des Typs ermitteln
			// Starts at list entry 0 with level 2, so level-2 entries become top-level nodes.
			Füllen(l, Nodes, 0, 2); //Baum füllen (Rekursiv)
			ExpandAll(); //Baum aufklappen
		}

		private int Füllen(IList strukturen, TreeNodeCollection tnc, int id, int level) // Rekursive Methode, die den Baum erzeugt
		{												//id und level enthalten die Art der erzeugung der Nodecollection gemäß id

			TreeNodeCollection nodesCollection = tnc;	//wir erzeugen eine eigene Referenz aus dem Parameter, weil der Parameter schon auf die Aktuelle Node zeigt
			for(int i = id; i < strukturen.Count; i++) //Alle Einträge der Liste, bei 0 starten
			{
				Struktur st = (Struktur)strukturen[i]; //Aktuelle Node
				// Deeper entries go into the children of the node added last. Levels 1,2,3,3,2
				// give: entry 0 skipped, entry 1 added as A, entries 2 and 3 added under A by the
				// recursive call, which returns 3 on meeting entry 4; the loop then adds entry 4
				// beside A.
				if(st.Level>level)	//Wenn das Level des Folgenden größer ist, dann erzeuge die Childnodes und überspringe diese if beim nächsten Eintrag
				{
					i = Füllen(strukturen, nodesCollection, i, level+1); 
				}
				else 
				{ 
					// Returning i-1 lets the caller's i++ land on this same entry, so the
					// shallower level handles it.
					if(st.Level<level && st.Level>1) //Wenn das aktuelle Level kleiner ist, beende die Rekursion
						return i-1;

					// Level-1 entries create no node and are skipped.
					if(st.Level!=1)
					{
						TreeNode temp = new TreeNode(st.Bezeichnung); //Datensätze mit dem Level 1 sind immer Root-Nodes der Strukturen
						temp.Tag = st.StrukturID;		//Die ID für diese Node speichern
						// Later deeper entries attach beneath this newly added node.
						nodesCollection = temp.Nodes;	//Die aktuelle Node auswählen
						tnc.Add(temp);					//Node dem Baum hinzufügen
					}
				}
			}
			// Reached at list end, so each enclosing loop stops as well.
			return strukturen.Count - 1;				//wird immer zurückgegeben
		}

		public string Path
		{
			get
			{
				return SelectedNode==null ?
					"" :
					SelectedNode.FullPath;
			}
		}

		public int NodePK
		{
			get
			{
				return SelectedNode==null ?
					(int)strukturTyp :
					(int)SelectedNode.Tag;
			}
		}

		private void Expand(object sender, EventArgs e)
		{
			ExpandAll();
		}

		private void Collapse(object sender, EventArgs e)
		{
			CollapseAll();
		}

		private void KeyWasPressed(object sender, System.Windows.Forms.KeyEventArgs e)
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
					DeleteSelected();
					break;
				case Keys.F7:
				case Keys.Insert:
					e.Handled = true;
					New();
					break;
			}
		}

		private void WillPopUp(object sender, EventArgs e)
		{
			// Selects the node under the mouse so the menu acts on the clicked node; clicking
			// empty space leaves no selection and disables the node commands.
			this.SelectedNode = GetNodeAt( this.PointToClient( Control.MousePosition ) );
			if( this.SelectedNode == null )
			{
				menuNeu.Enabled = false;
				menuLöschen.Enabled = false;
				menuUmbenennen.Enabled = false;
			}
			else
			{
				// A node tagged 0 cannot be deleted; DeleteSelected checks the same.
				if( (int)this.SelectedNode.Tag == 0 )
				{
					menuLöschen.Enabled = false;
				}
				else
				{
					menuLöschen.Enabled = true;
				}
				menuNeu.Enabled = true;
				menuUmbenennen.Enabled = true;
			}
			// Expand and collapse all are offered only with at least two top-level nodes.
			if( this.Nodes.Count < 2 )
			{
				menuAllesAufklappen.Enabled = false;
				menuAllesZuklappen.Enabled = false;
			}
			else
			{
				menuAllesAufklappen.Enabled = true;
				menuAllesZuklappen.Enabled = true;
			}
			if (strukturTyp == StrukturTyp.Betriebskalendar)
				menuNeu.Enabled = false;
		}

		private void AfterEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			if( e.CancelEdit )
				return;
			try
			{
				// Label is null when the text was left unchanged, so the current text is written
				// back.
				new Struktur( user, (int)e.Node.Tag ).Rename( ( e.Label == null ) ?
					e.Node.Text :
					e.Label );
			}
			catch(ApplicationException ex)
			{
				FenvitoEvents.Notification(ex);
				// Reopens editing so the name can be corrected after a failed rename.
				e.Node.BeginEdit();
			}
		}

		/// <summary>
		/// Returns true without a database call when nothing is selected; false only on a
		/// constraint violation, after notifying, while other exceptions propagate.
		/// </summary>
		private bool Löschen(int pk)
		{
			if( SelectedNode == null )
				return true;

			try
			{
				new Struktur( user, pk ).Delete();
			}
			catch( FenvitoConstraintException )
			{
				FenvitoEvents.Notification(Sprachtools.Translate("Die Struktur kann nicht gelöscht werden da sie bereits verwendet wird."));
				return false;
			}
			return true;
		}

		private TreeNode Current()
		{
			if (SelectedNode != null)
				return SelectedNode;
			// Falls back to the first top-level node when nothing is selected.
			return Nodes[0];
		}

		private void TreeItemContext_NewRoot(object sender, EventArgs e)
		{
			InsertNode("Neuer Stamm", (int)strukturTyp);
		}

		private void New()
		{
			if( SelectedNode == null )
				return;

			int parentID = (int)Current().Tag;
			InsertNode("Neue Gruppe", parentID);
		}

		private void InsertNode(string bez, int parentID)
		{
			try
			{
				Struktur struk = new Struktur(user, parentID);

				TreeNode tn = new TreeNode(bez);
				// The record is created first, with the placeholder text; the node joins the tree
				// only after that succeeds.
				Struktur str = struk.AddChild(tn.Text);
				if (parentID==(int)strukturTyp)
					Nodes.Add(tn);
				else
				{
					Current().Nodes.Add(tn);
					Current().Expand();
				}
				tn.Tag = str.StrukturID;
				// Opens label editing so the user names the new entry; AfterEdit then stores that
				// name.
				tn.BeginEdit();
			}
			catch(Exception)
			{
				FenvitoEvents.Notification(Sprachtools.Translate("Die Struktur konnte nicht erstellt werden"));
			}
		}

		private void TreeItemContext_New(object sender, EventArgs e)
		{
			New();
		}

		private void DeleteSelected()
		{
			if( SelectedNode == null || (int)SelectedNode.Tag == 0 )
				return;

			// The node leaves the tree only after the database delete succeeded.
			if( MessageBox.Show(Sprachtools.Translate("Möchten Sie diese Struktur wirklich löschen?"), Sprachtools.Translate("Struktur löschen"), MessageBoxButtons.OKCancel ) == DialogResult.OK )
				if( Löschen( (int)Current().Tag ) )
					Current().Remove();
		}

		private void RenameSelected()
		{
			if( SelectedNode == null )
				return;
			Current().BeginEdit();
		}


		private void TreeItemContext_Löschen(object sender, EventArgs e)
		{
			DeleteSelected();
		}

		private void TreeItemContext_Umbenennen(object sender, EventArgs e)
		{
			RenameSelected();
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
					// Also disposes imageList1, which was created inside this container.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrukturenTreeView));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			// 
			// StrukturenTreeView
			// 
			this.ImageIndex = 0;
			this.ImageList = this.imageList1;
			this.LabelEdit = true;
			this.SelectedImageIndex = 0;
			this.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.AfterEdit);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyWasPressed);
			this.ResumeLayout(false);

		}
	}
}

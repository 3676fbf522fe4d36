/*
 * Shows a database-backed hierarchy of structures for one StrukturTyp as an editable tree and
 * writes each create, rename and delete made in the tree back through Struktur objects. The User
 * property must be set before Init, which loads a flat list of entries with Level numbers and
 * turns it into nested nodes through Füllen. Every node's Tag holds its StrukturID. Context menu
 * items and keys share the New, RenameSelected and DeleteSelected paths, and a finished label edit
 * ends in AfterEdit, which saves the new name. TreeViewObject is a separate value holder whose
 * position and type setters ignore zero.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.KategorienControls;

namespace WindowsControlLibrary.Strukturen
{
	public class StrukturenTreeView : System.Windows.Forms.TreeView
	{
		private System.Windows.Forms.MenuItem menuNeuerStamm;
		private System.Windows.Forms.MenuItem menuNeu;
		private System.Windows.Forms.MenuItem menuLöschen;
		private System.Windows.Forms.MenuItem menuUmbenennen;
		private System.Windows.Forms.MenuItem menuAllesAufklappen;
		private System.Windows.Forms.MenuItem menuAllesZuklappen;
		private DatabaseLibrary.DB_Connection dbConn;
		private StrukturTyp strukturTyp;
		private User user;
		/// <summary>
		/// tempnode and zwischenspeicher hold the node and its text from before an edit. ausgewählt
		/// is true while a failed rename is being retried, so BeforeLabelEdit keeps the original
		/// text rather than the rejected one.
		/// </summary>
		private System.Windows.Forms.TreeNode tempnode;
		private bool ausgewählt;
		private string zwischenspeicher;


		public User User
		{
			set
			{
				// A null user is ignored, so the previous user and its connection stay in place;
				// dbConn is always taken from the user, so both change together.
				if (value == null) return;

				this.user = value;
				this.dbConn = this.user.Datenbankverbindung;
			}
			get { return user; }
		}

		/// <summary>
		/// The menu is built after InitializeComponent because contextMenu1 is only created there;
		/// item labels come from Sprachtools translations.
		/// </summary>
		public StrukturenTreeView()
		{
			// Erforderlich für die Unterstützung des Windows Form-Designers
			InitializeComponent();

			//'ContextMenu-Eventhandler
			this.contextMenu1.MenuItems.Add(this.menuNeuerStamm = new MenuItem(Kategorie.NeuerStamm, new System.EventHandler(this.TreeItemContext_NewRoot)));
			this.contextMenu1.MenuItems.Add(this.menuNeu = new MenuItem(Sprachtools.Translate("Neu"), new System.EventHandler(this.TreeItemContext_New)));
			this.contextMenu1.MenuItems.Add(this.menuLöschen = new MenuItem(Sprachtools.Translate("Löschen"), new System.EventHandler(this.TreeItemContext_Löschen)));
			this.contextMenu1.MenuItems.Add(this.menuUmbenennen = new MenuItem(Sprachtools.Translate("Umbenennen"), new System.EventHandler(this.TreeItemContext_Umbenennen)));
			this.contextMenu1.MenuItems.Add(new MenuItem("-"));
			this.contextMenu1.MenuItems.Add(this.menuAllesAufklappen = new MenuItem(Sprachtools.Translate("Alles aufklappen"), new System.EventHandler(this.Expand)));
			this.contextMenu1.MenuItems.Add(this.menuAllesZuklappen = new MenuItem(Sprachtools.Translate("Alles zuklappen"), new System.EventHandler(this.Collapse)));			
			this.ContextMenu = this.contextMenu1;
			// WillPopUp runs each time the menu opens, so item states follow the node under the
			// mouse at that moment.
			this.ContextMenu.Popup += new System.EventHandler(this.WillPopUp);
		}

		/// <summary>
		/// Replaces all nodes with the current list from Struktur.GetListe, which is given
		/// this.user, so set User first. Füllen starts at index 0 and level 2, so level 1 entries
		/// never become nodes and level 2 entries form the top of the tree.
		/// </summary>
		public void Init(StrukturTyp strukturTyp)
		{
			this.strukturTyp = strukturTyp;
			this.Nodes.Clear();			
			Füllen(Struktur.GetListe(this.user, this.strukturTyp), this.Nodes, 0, 2);
			ExpandAll();
		}

		/// <summary>
		/// Walks the list from index id, which must be in depth-first order, and adds entries of
		/// the given level to tnc. It returns the index of the last entry it consumed, so the
		/// caller's loop continues right after it. Example with levels 1,2,3,3,2: index 0 is
		/// skipped, index 1 becomes A, index 2 recurses at level 3 and adds B and C under A, index
		/// 4 makes that recursion return 3, and the outer loop then adds index 4 as D beside A.
		/// </summary>
		private int Füllen(List<Struktur> strukturen, TreeNodeCollection tnc, int id, int level)
		{
			TreeNodeCollection curnodes = tnc;
			int i = id;

			for (; i < strukturen.Count; i++)
			{
				Struktur currentNode = (Struktur)strukturen[i];

				// A deeper entry belongs under the last node added at this level, whose child
				// collection is curnodes; before any node is added here, curnodes is still tnc.
				if (currentNode.Level > level)
				{
					//rekursiver Aufruf falls neue Level
					i = Füllen(strukturen, curnodes, i, level + 1);
				}
				else
				{
					// A shallower entry ends this recursion. Returning i-1 makes the caller's i++
					// revisit the same entry at its own level. Level 1 entries are excluded, so
					// they never end a recursion.
					if (currentNode.Level < level & currentNode.Level > 1)
					{
						return i-1;
					}
					// Level 1 entries are skipped and add no node.
					if (currentNode.Level != 1)
					{
						//baumknoten hinzufügen
						TreeNode tn = new TreeNode(currentNode.Bezeichnung);
						tn.Tag = currentNode.StrukturID;
						// The new node's children become the target for any deeper entries that
						// follow.
						curnodes = tn.Nodes;
						tnc.Add(tn);
					}
					
				}

			}
			// At the end of the list this returns Count-1, which makes every caller's loop stop as
			// well.
			return (i-1);
		}

		public string Path {
			get
			{
				if (this.SelectedNode == null)
					return "";

				return this.SelectedNode.FullPath;
			}
		}
		/// <summary>
		/// With no selection, the StrukturTyp's integer value is returned; InsertNode treats that
		/// same value as the parent ID of top-level nodes.
		/// </summary>
		public int NodePK
		{
			get
			{
				if (this.SelectedNode == null)
					return (int)strukturTyp;

				return (int)this.SelectedNode.Tag;
			}
		}

		#region KeyDown, MouseDown

		private void Expand(object sender, System.EventArgs e)
		{
			ExpandAll();
		}
		private void Collapse(object sender, System.EventArgs e)
		{
			CollapseAll();
		}

		/// <summary>
		/// Handled is set so the TreeView does no default processing of these keys.
		/// </summary>
		private void KeyWasPressed(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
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
			case Keys.Insert:
			case Keys.F7:
				e.Handled = true;
				New();
				break;
			}
		}

		private void WillPopUp(object sender, System.EventArgs e)
		{
			// Selects the node under the mouse when the menu opens, so a right-click on empty
			// space clears the selection and disables the node commands.
			this.SelectedNode = this.GetNodeAt(this.PointToClient(Control.MousePosition));

			if (this.SelectedNode == null)
			{			
				menuNeu.Enabled = false;
				menuLöschen.Enabled = false;
				menuUmbenennen.Enabled = false;
			}
			else 
			{
				// Nodes tagged 0 can't be deleted; DeleteSelected applies the same rule.
				if((int)this.SelectedNode.Tag == 0)
					menuLöschen.Enabled = false;
				else
					menuLöschen.Enabled = true;

				menuNeu.Enabled = true;
				menuUmbenennen.Enabled = true;
			}
			
			// Expand all and collapse all are enabled only when there are at least two top-level
			// nodes.
			if (this.Nodes.Count < 2)
			{
				menuAllesAufklappen.Enabled = false;
				menuAllesZuklappen.Enabled = false;
			}
			else
			{
				menuAllesAufklappen.Enabled = true;
				menuAllesZuklappen.Enabled = true;				
			}
			//Betriebskalender
			if (strukturTyp == StrukturTyp.Betriebskalender) this.menuNeu.Enabled = false;
		}

		#endregion KeyDown, MouseDown

		#region -= AfterEdit =-

		/// <summary>
		/// A cancelled or unchanged edit (Label null) saves nothing. If it follows a failed rename,
		/// the text saved in BeforeLabelEdit is restored and editing reopens on that node.
		/// Otherwise the name is saved through Struktur.Rename, using the Tag as StrukturID.
		/// </summary>
		private void AfterEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			if (e.CancelEdit || e.Label == null)
			{
				if (ausgewählt)
				{
					ausgewählt = false;
					this.tempnode.Text = zwischenspeicher;
					this.SelectedNode = tempnode;
					this.SelectedNode.BeginEdit();
				}
				
				return;
			}

			try
			{
				new Struktur(this.user, (int)e.Node.Tag).Rename(e.Label == null ? e.Node.Text : e.Label);
				ausgewählt = false;
			}
			catch (ApplicationException ex)
			{
				// A rejected name is reported, ausgewählt marks the retry, and editing restarts so
				// the user can correct the name.
				FenvitoEvents.Notification(ex);
				ausgewählt = true;				
				e.Node.BeginEdit();
			}

		}

		/// <summary>
		/// Saves the node and its text before editing starts, except during a retry, so the
		/// restored text is the one from before the first attempt.
		/// </summary>
		private void StrukturenTreeView_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			if (!ausgewählt)
			{
				zwischenspeicher = e.Node.Text;
				tempnode = e.Node;
			}
		}
		
		/// <summary>
		/// Counts rows in the resource tables whose structure lies inside st's nested-set range,
		/// meaning lft and rgt within st's Left and Right and the same Root. Returns true when the
		/// node may leave the tree: after st.Delete(), or when nothing is selected, in which case
		/// nothing is deleted. Returns false on No, on Cancel, or on a FenvitoConstraintException.
		/// </summary>
		public bool Löschen(Struktur st)
		{
			if (this.SelectedNode == null) return (true);

			try 
			{
				// Starting with Yes means a structure with no uses is deleted without a second
				// question.
				System.Windows.Forms.DialogResult answer = System.Windows.Forms.DialogResult.Yes;
				//gleich welcher Ressourcentyp, man kann sie löschen. Allerdings hat man dann die Nebeneffekte, daß die Ressourcen im Objektbaum beim jeweiligen Bereich fehlen.
				if (Convert.ToInt32(this.user.Datenbankverbindung.getScalar("SELECT SUM(Cnt) FROM ((SELECT Count(*) AS Cnt FROM ARBEITSGANG  ag JOIN strukturtyp s ON s.strukturtypid=ag.untertypid " +
					"WHERE lft>=" + st.Left.ToString() + " AND rgt<=" + st.Right.ToString() + " AND root=" + st.Root.ToString() + ") UNION ALL " +
					"(SELECT Count(*) AS Cnt FROM Arbeitskraft  ak JOIN strukturtyp s ON s.strukturtypid=ak.untertypid " +
					"WHERE lft>=" + st.Left.ToString() + " AND rgt<=" + st.Right.ToString() + " AND root=" + st.Root.ToString() + ") UNION ALL " +
					"(SELECT Count(*) AS Cnt FROM Werkzeug w JOIN strukturtyp s ON s.strukturtypid=w.untertypid " +
					"WHERE lft>=" + st.Left.ToString() + " AND rgt<=" + st.Right.ToString() + " AND root=" + st.Root.ToString() + ") UNION ALL " +
					"(SELECT Count(*) AS Cnt FROM Maschine m JOIN strukturtyp s ON s.strukturtypid=m.untertypid " +
					"WHERE lft>=" + st.Left.ToString() + " AND rgt<=" + st.Right.ToString() + " AND root=" + st.Root.ToString() + ") UNION ALL " +
					"(SELECT Count(*) AS Cnt FROM fahrtenbuch f JOIN strukturtyp s ON s.strukturtypid=f.KategorieID " +
					"WHERE lft>=" + st.Left.ToString() + " AND rgt<=" + st.Right.ToString() + " AND root=" + st.Root.ToString() + ") UNION ALL " +
					"(SELECT Count(*) AS Cnt FROM betriebskalender bk JOIN strukturtyp s ON s.strukturtypid=bk.untertypid " +
					"WHERE lft>=" + st.Left.ToString() + " AND rgt<=" + st.Right.ToString() + " AND root=" + st.Root.ToString() + ") UNION ALL " +
					"(SELECT Count(*) AS Cnt FROM fahrzeug fz JOIN strukturtyp s ON s.strukturtypid=fz.KategorieID " +
					"WHERE lft>=" + st.Left.ToString() + " AND rgt<=" + st.Right.ToString() + " AND root=" + st.Root.ToString() + ") UNION ALL " +
					"(SELECT Count(*) AS Cnt FROM poolressourcen prs JOIN strukturtyp s ON s.strukturtypid=prs.eResUntertyp " +
					"WHERE lft>=" + st.Left.ToString() + " AND rgt<=" + st.Right.ToString() + " AND root=" + st.Root.ToString() + "))AS t ")) > 0)
				{
					// Asked only when uses exist; the default button is the second one, No.
					answer = System.Windows.Forms.MessageBox.Show(this, Sprachtools.Translate("Die Struktur wird bereits verwendet.\r\n\n" + 
						"Möchten Sie sie trotzdem löschen."), 
						Sprachtools.S_Hinweis,
						System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2);
				}

				switch(answer)
				{
					case DialogResult.Cancel:
						return false;

					case DialogResult.No:
						return false;

					case DialogResult.Yes:
						st.Delete();
						return (true);
				}	
			}
			catch(DatabaseLibrary.Base.FenvitoConstraintException)
			{
				return (false);
			}
			return true;
		}
		#endregion AfterEdit

		#region Menü-Eventhandling

		/// <summary>
		/// Falls back to the first top-level node when nothing is selected, which throws if the
		/// tree is empty.
		/// </summary>
		private TreeNode Current()
		{
			if (this.SelectedNode != null)
				return this.SelectedNode;
			else
				return this.Nodes[0];
		}

		/// <summary>
		/// Passes the StrukturTyp value as the parent ID, which InsertNode recognizes as a new
		/// top-level node.
		/// </summary>
		private void TreeItemContext_NewRoot(object sender, System.EventArgs e)
		{
			InsertNode(Kategorie.NeuerStamm, (int)strukturTyp);
		}

		private void New()
		{
			if (this.SelectedNode == null) return;
			int parentID = (int)this.Current().Tag;
			InsertNode(Kategorie.NeueGruppe, parentID);
		}

		/// <summary>
		/// Creates the record first through parent.AddChild, then adds the node, stores the new
		/// StrukturID in its Tag and starts label editing. The user can rename it right away, and
		/// AfterEdit saves that name. Any exception only shows a generic notice.
		/// </summary>
		private void InsertNode(string bez, int parentID)
		{
			try
			{
				Struktur parent = new Struktur(this.user, parentID);
				TreeNode nTn = new TreeNode(bez);
				Struktur newNode = parent.AddChild(nTn.Text);

				// Comparing with the StrukturTyp value decides between adding at top level and
				// adding a child of the current node.
				if (parentID == (int)strukturTyp)
				{
					this.Nodes.Add(nTn);
				}
				else
				{
					this.Current().Nodes.Add(nTn);
					this.Current().Expand();
				}

				nTn.Tag = newNode.StrukturID;
				nTn.BeginEdit();
			}
			catch (Exception)
			{
				FenvitoEvents.Notification(Sprachtools.Translate("Die Struktur konnte nicht erstellt werden"));	
			}
			
		}
		
		private void TreeItemContext_New(object sender, System.EventArgs e)
		{
			New();
		}

		/// <summary>
		/// Asks for confirmation, then lets Löschen check usage and delete; the node is removed
		/// only when Löschen returns true. The Struktur is built with User.Current rather than the
		/// User property.
		/// </summary>
		private void DeleteSelected()
		{
			if (this.SelectedNode == null || (int)this.SelectedNode.Tag == 0) 
				return;

			if (MessageBox.Show(this, Sprachtools.Translate("Möchten Sie diese Struktur wirklich löschen?"), Sprachtools.Translate("Struktur löschen"), MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				if (this.Löschen(new Struktur(User.Current, (int)Current().Tag)))
					this.Current().Remove();
			}
		}
		private void RenameSelected()
		{
			if (this.SelectedNode == null) 
				return;
			Current().BeginEdit();
		}

		private void TreeItemContext_Löschen(object sender, System.EventArgs e)
		{
			DeleteSelected();
		}

		private void TreeItemContext_Umbenennen(object sender, System.EventArgs e)
		{
			RenameSelected();
		}

		/// <summary>
		/// A right-click selects the clicked node, so the menu commands act on it.
		/// </summary>
		private void StrukturenTreeView_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				this.SelectedNode = e.Node;
		}


		#endregion Menü-Eventhandling

		/// <summary>
		/// Verwendete Ressourcen bereinigen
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

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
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
			this.LineColor = System.Drawing.Color.Black;
			this.SelectedImageIndex = 0;
			this.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.StrukturenTreeView_BeforeLabelEdit);
			this.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.AfterEdit);
			this.NodeMouseClick+= new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.StrukturenTreeView_NodeMouseClick);
			this.KeyDown  += new System.Windows.Forms.KeyEventHandler(this.KeyWasPressed);
			this.ResumeLayout(false);

		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ContextMenu contextMenu1;	
		#endregion Vom Windows Form-Designer generierter Code
	}

	/// <summary>
	/// Data holder for one tree entry. RightValue, LeftValue, RootValue, TypID and UnterTypID
	/// ignore an assignment of zero, so once set they can't be reset to 0; Bezeichnung, DatensatzID
	/// and StrukturTyp take any value.
	/// </summary>
	public class TreeViewObject: ITreeViewObject
	{
		private string bezeichnung;
		private int rightValue;
		private int leftValue;
		private int rootValue;
		private int datensatzID;
		private int typID;
		private int untertypID;
		private StrukturTyp strukturTyp;

		/// <summary>
		/// Bezeichnung eines TreeNode-Objekts
		/// </summary>
		public string Bezeichnung
		{
			set
			{
				bezeichnung = value;
			}
			get
			{
				return (bezeichnung);
			}
		}
		/// <summary>
		/// rechter Wert
		/// </summary>
		public int RightValue
		{
			set
			{
				if (value != 0)  rightValue = value;
			}
			get
			{
				return (rightValue);
			}
		}

		/// <summary>
		/// linker Wert
		/// </summary>
		public int LeftValue
		{
			set
			{
				if (value != 0)  leftValue = value;
			}
			get
			{
				return (leftValue);
			}
		}

		/// <summary>
		/// Root-Wert
		/// </summary>
		public int RootValue
		{
			set
			{
				if (value != 0)  rootValue = value;
			}
			get
			{
				return (rootValue);
			}
		}

		/// <summary>
		/// Eindeutige Datensatz-ID
		/// </summary>
		public int DatensatzID
		{
			set
			{
				datensatzID = value;
			}
			get
			{
				return (datensatzID);
			}
		}

		/// <summary>
		/// Zugeordneter Strukturtyp
		/// </summary>
		public StrukturTyp StrukturTyp
		{
			set
			{
				strukturTyp = value;
			}
			get
			{
				return (strukturTyp);
			}
		}

		/// <summary>
		/// Tabellen-Identifkation
		/// </summary>
		public int TypID
		{
			set
			{
				if (value != 0)  typID = value;
			}
			get
			{
				return (typID);
			}
		}

		public int UnterTypID
		{
			set
			{
				if (value != 0)  untertypID = value;
			}
			get
			{
				return (untertypID);
			}
		}
	}
}

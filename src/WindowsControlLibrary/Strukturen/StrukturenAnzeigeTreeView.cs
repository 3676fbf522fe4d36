/*
 * Shows one category tree with the records assigned to its categories, built from the
 * depth-annotated flat list of Struktur.GetListe. Category nodes carry the structure id as their
 * Tag, and record leaves carry their TreeViewObject. A context menu offers expand and collapse
 * all, and it first selects the node under the mouse. The User property must be set before Init,
 * because Init loads the list through it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DatabaseLibrary;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.SpecialControls;

namespace WindowsControlLibrary.Strukturen;

public class StrukturenAnzeigeTreeView : TreeView
{
	private ContextMenu contextMenu1;

	private MenuItem menuAllesAufklappen;

	private MenuItem menuAllesZuklappen;

	private IContainer components;

	private DB_Connection dbConn;

	private StrukturTyp strukturTyp;

	private User user;

	private TreeNodeCollection tnc;

	private IList strukturen;

	private ImageList imageList1;

	public User User
	{
		get
		{
			return user;
		}
		// The stored connection is replaced only for a non-null user, so setting null keeps the
		// previous one.
		set
		{
			user = value;
			if (user != null)
			{
				dbConn = user.Datenbankverbindung;
			}
		}
	}

	public StrukturenAnzeigeTreeView()
	{
		InitializeComponent();
		contextMenu1 = new ContextMenu();
		contextMenu1.MenuItems.Add(new MenuItem("-"));
		contextMenu1.MenuItems.Add(menuAllesAufklappen = new MenuItem(Sprachtools.Translate("Alles aufklappen"), Expand));
		contextMenu1.MenuItems.Add(menuAllesZuklappen = new MenuItem(Sprachtools.Translate("Alles zuklappen"), Collapse));
		ContextMenu = contextMenu1;
		ContextMenu.Popup += WillPopUp;
		KeyDown += KeyWasPressed;
	}

	/// <summary>
	/// Rebuilds the tree from scratch, starting at list index 0 with depth 1.
	/// </summary>
	public void Init(StrukturTyp strukturTyp, IList DatensatzListe)
	{
		this.strukturTyp = strukturTyp;
		Nodes.Clear();
		Füllen(Struktur.GetListe(user, this.strukturTyp), Nodes, 0, 1, DatensatzListe);
	}

	/// <summary>
	/// Walks the flat list from index id and adds nodes at the given depth to tnc. A deeper item
	/// starts a recursive call into the children of the last node added. It returns the last index
	/// it handled, so the caller's loop continues after it. Example: levels 1,2,3,2 add A to the
	/// root, B under A and C under B. C's call meets the level-2 item, returns 2, and that item
	/// goes under A as well.
	/// </summary>
	private int Füllen(IList strukturen, TreeNodeCollection tnc, int id, int level, IList DatensatzListe)
	{
		this.tnc = tnc;
		TreeNodeCollection treeNodeCollection = tnc;
		this.strukturen = strukturen;
		int i = id;
		for (; i < strukturen.Count; i++)
		{
			Struktur struktur = (Struktur)strukturen[i];
			if (struktur.Level > level)
			{
				i = Füllen(strukturen, treeNodeCollection, i, level + 1, DatensatzListe);
				continue;
			}
			if (struktur.Level < level && struktur.Level > 1)
			{
				// Returning i - 1 lets the caller's i++ revisit this shallower item at its own
				// depth.
				return i - 1;
			}
			string text = struktur.Bezeichnung;
			if (text == "Betriebskalender")
			{
				text = Sprachtools.Translate("Betriebskalender");
			}
			TreeNode treeNode = new TreeNode(text);
			treeNode.Tag = struktur.StrukturID;
			treeNodeCollection = treeNode.Nodes;
			tnc.Add(treeNode);
			// Records are attached as leaves with image 3 under the category whose id equals their
			// UnterTypID.
			for (int j = 0; j < DatensatzListe.Count; j++)
			{
				TreeViewObject treeViewObject = (TreeViewObject)DatensatzListe[j];
				if (treeViewObject.UnterTypID == struktur.StrukturID)
				{
					TreeNode treeNode2 = new TreeNode(treeViewObject.Bezeichnung, 3, 3);
					treeNode2.Tag = treeViewObject;
					treeNode.Nodes.Add(treeNode2);
				}
			}
		}
		return i - 1;
	}

	public TreeNode AktuelleNode
	{
		get
		{
			new TreeNode();
			return base.SelectedNode;
		}
	}

	public string Path
	{
		get
		{
			if (base.SelectedNode != null)
			{
				return base.SelectedNode.FullPath;
			}
			return "";
		}
	}

	public int NodePK
	{
		get
		{
			if (base.SelectedNode != null)
			{
				// Category nodes carry an int Tag, while record leaves carry their TreeViewObject,
				// so a selected leaf yields the id of its category.
				if (base.SelectedNode.Tag is TreeViewObject)
				{
					return (int)base.SelectedNode.Parent.Tag;
				}
				return (int)base.SelectedNode.Tag;
			}
			// With nothing selected, returns the id of the tree's root type.
			return (int)(EnumWrapper)strukturTyp;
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

	private void KeyWasPressed(object sender, KeyEventArgs e)
	{
		switch (e.KeyCode)
		{
		// These keys are marked handled, so the tree takes no action on them.
		case Keys.Insert:
		case Keys.F2:
		case Keys.F7:
			e.Handled = true;
			break;
		}
	}

	private void WillPopUp(object sender, EventArgs e)
	{
		// Moves the selection to the node under the mouse so the menu acts on it, or to none when
		// clicking empty space.
		base.SelectedNode = GetNodeAt(PointToClient(Control.MousePosition));
		menuAllesAufklappen.Enabled = true;
		menuAllesZuklappen.Enabled = true;
	}

	private TreeNode Current()
	{
		if (base.SelectedNode != null)
		{
			return base.SelectedNode;
		}
		// Falls back to the first top-level node, which needs a non-empty tree.
		return Nodes[0];
	}

	private void New()
	{
		if (base.SelectedNode != null)
		{
			int num = (int)Current().Tag;
		}
	}

	private void TreeItemContext_New(object sender, EventArgs e)
	{
		New();
	}

	private void DeleteSelected()
	{
		if (base.SelectedNode != null && (int)base.SelectedNode.Tag != 0)
		{
			MessageBox.Show(this, Sprachtools.Translate("Möchten Sie diese Struktur wirklich löschen?"), Sprachtools.Translate("Struktur löschen"), MessageBoxButtons.OKCancel);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WindowsControlLibrary.Strukturen.StrukturenAnzeigeTreeView));
		this.imageList1 = new System.Windows.Forms.ImageList(this.components);
		base.SuspendLayout();
		this.imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList1.ImageStream");
		this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
		this.imageList1.Images.SetKeyName(0, "");
		this.imageList1.Images.SetKeyName(1, "");
		this.imageList1.Images.SetKeyName(2, "");
		this.imageList1.Images.SetKeyName(3, "");
		base.ImageIndex = 0;
		base.ImageList = this.imageList1;
		base.LabelEdit = true;
		base.SelectedImageIndex = 0;
		base.ResumeLayout(false);
	}
}

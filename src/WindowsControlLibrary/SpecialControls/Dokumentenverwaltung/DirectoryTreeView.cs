/*
 * Shows a folder and its subfolders as a tree and fills each level lazily. InsertDir adds a root
 * node whose Tag holds the folder path, together with the root's first level of subfolders.
 * OnBeforeExpand then loads the children of every child of the node being expanded, so the next
 * level is ready before it is shown. The context menu, the Delete and Insert keys and
 * drag-and-drop only raise events that carry a node's FullPath and node, or the drop target and
 * the dropped items. MyPath and MyNode are shared state: selection, menu popup and key handling
 * write them, and the menu handlers read them; call GetDirs after setting SetDir and SetRootName.
 */
using WindowsControlLibrary.BaseControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WindowsControlLibrary.Globalization;
using Microsoft.Win32;

namespace WindowsControlLibrary.SpecialControls.Dokumentenverwaltung
{
    public class DirectoryTreeView : FenvitoTreeView
	{
        #region Bitmaps
        /// <summary>
        /// Shared by all instances and loaded once in the static constructor; InsertDir clones them
        /// into ImageList indices 0, 1 and 2 in this order.
        /// </summary>
        private static Bitmap bmRoot;
        private static Bitmap bmOpenDir;
        private static Bitmap bmCloseDir;
		#endregion
		#region Events

		public event TreeViewEditEventHandler OnVerzeichnisErstellen;
		public event TreeViewEditEventHandler OnVerzeichnisUmbenennen;
		public event TreeViewEditEventHandler OnNeu;
		public event TreeViewEditEventHandler OnLoeschen;
		public event TreeViewDropEventHandler OnDrop;

		#endregion

		#region Properties
        /// <summary>
        /// Chooses the drag effect in DirectoryTreeView_DragEnter: Move when true, Copy otherwise.
        /// </summary>
        internal bool LocalDrop { get; set; }

		#endregion

		#region Variablen
		internal MenuItem VerzeichnisErstellen;
		internal MenuItem VerzeichnisUmbenennen;
		internal MenuItem neu;
		internal MenuItem loeschen;

		/// <summary>
		/// Tree FullPath of the last targeted node, built from node texts starting with the root's
		/// display name, e.g. "Akten\Kunde\Briefe"; it is not a disk path.
		/// </summary>
		private string MyPath;
		private TreeNode MyNode;
		private IContainer components;
		private ContextMenu contextMenu;
		#endregion

		#region Win32
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern uint ExtractIconEx(string lpszFile, int nIconIndex, IntPtr[] phiconLarge, IntPtr[] phiconSmall, uint nIcons);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern uint DestroyIcon(IntPtr HICON);
		#endregion

        /// <summary>
        /// If any icon extraction throws, that icon falls back to a blank 16x16 bitmap, so the
        /// three bitmaps are never null.
        /// </summary>
        static DirectoryTreeView()
        {
            try { DirectoryTreeView.bmRoot = DirectoryTreeView.GetIconBitmap(41); }
            catch { DirectoryTreeView.bmRoot = new Bitmap(16, 16); }
            try { DirectoryTreeView.bmOpenDir = DirectoryTreeView.GetIconBitmap(3); }
            catch { DirectoryTreeView.bmOpenDir = new Bitmap(16, 16); }
            try { DirectoryTreeView.bmCloseDir = DirectoryTreeView.GetIconBitmap(4); }
            catch { DirectoryTreeView.bmCloseDir = new Bitmap(16, 16); }
        }

		public DirectoryTreeView()
		{
			// This call is required by the Windows.Forms Designer.
            this.InitializeComponent();
		}

		/// <summary>
		/// Only this constructor creates the menu items and hooks up the context menu and
		/// AfterSelect; the parameterless constructor runs just InitializeComponent.
		/// </summary>
		public DirectoryTreeView(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			this.InitializeComponent();

			VerzeichnisErstellen = new MenuItem(Sprachtools.Translate("Verzeichnis Erstellen"), Erstellen);
			VerzeichnisUmbenennen = new MenuItem(Sprachtools.Translate("Umbenennen"), Umbenennen);
			neu = new MenuItem(Sprachtools.Translate("Neues Unterverzeichnis"), Neu);
			loeschen = new MenuItem("Löschen", Loeschen);

            // Starts off; ContextMenu_Popup switches it on only when the popup is over a non-root
            // node.
            this.LabelEdit = false;

			contextMenu.MenuItems.Add(VerzeichnisErstellen);
			contextMenu.MenuItems.Add(neu);
			contextMenu.MenuItems.Add(VerzeichnisUmbenennen);
			contextMenu.MenuItems.Add(loeschen);

			this.ContextMenu = contextMenu;
			this.ContextMenu.Popup += new EventHandler(ContextMenu_Popup);
			this.AfterSelect += new TreeViewEventHandler(DirectoryTreeView_AfterSelect);
			this.ContextMenu = contextMenu;
		}

		public string SetDir { get; set; }

        public string SetRootName { get; set; }

        /// <summary>
        /// When IsNächsterKnoten is true, existing roots are kept and another root is added; when
        /// false, the tree is cleared first. The appended backslash lets AddDirectories append a
        /// relative path to the root Tag.
        /// </summary>
        public void GetDirs(bool IsNächsterKnoten)
		{
            if (!string.IsNullOrEmpty(this.SetDir) && !string.IsNullOrEmpty(this.SetRootName))
                InsertDir(this.SetDir + @"\", this.SetRootName, IsNächsterKnoten);
            this.ExpandAll();
		}

        /// <summary>
        /// Asks the system shell32.dll for one large and one small icon at the index; a result of
        /// uint.MaxValue means failure. Only the small icon becomes the bitmap, and both handles
        /// are destroyed after the bitmap is made; if nothing was extracted, a blank 16x16 bitmap
        /// is returned.
        /// </summary>
        private static Bitmap GetIconBitmap(int iconindex)
        {
            IntPtr[] pointers = new IntPtr[1];
            IntPtr[] pointers2 = new IntPtr[1];
            uint test = DirectoryTreeView.ExtractIconEx(Environment.SystemDirectory + @"\shell32.dll", iconindex, pointers, pointers2, 1);

            Bitmap icon = null;
            if (test != uint.MaxValue)
            {
                if (pointers2[0] != IntPtr.Zero)
                {
                    icon = Icon.FromHandle(pointers2[0]).ToBitmap();
                    DirectoryTreeView.DestroyIcon(pointers2[0]);
                }
                if (pointers[0] != IntPtr.Zero)
                    DirectoryTreeView.DestroyIcon(pointers[0]);
            }

            if (icon == null)
                return new Bitmap(16, 16);
            return icon;
        }

		/// <summary>
		/// erzeugt die Verzeichnisstrukturen im TreeView
		/// </summary>
		/// <param name="pfad">vollständiger Name</param>
		/// <param name="name">anzuzeigender Name für Hauptknoten</param>
		private void InsertDir(string pfad, string name, bool IsNächsterKnoten)
		{
            // A fresh ImageList on each call keeps indices 0 to 2 matched to the root, open and
            // closed bitmaps used by the node constructors below.
            this.ImageList = new ImageList();
            this.ImageList.Images.Add(DirectoryTreeView.bmRoot.Clone() as Bitmap);
            this.ImageList.Images.Add(DirectoryTreeView.bmOpenDir.Clone() as Bitmap);
            this.ImageList.Images.Add(DirectoryTreeView.bmCloseDir.Clone() as Bitmap);

			BeginUpdate();
			if(!IsNächsterKnoten)
				Nodes.Clear();
            // The root uses image 0 both selected and unselected; its Tag is the only place the
            // absolute folder path is stored.
            TreeNode knoten1 = new TreeNode(name, 0, 0);
			knoten1.Tag = pfad;
			Nodes.Add(knoten1);
			knoten1.Nodes.Clear();

			DirectoryInfo dir = new DirectoryInfo(pfad);
			DirectoryInfo[] subdirs;

			// If listing fails, for example on a missing or inaccessible folder, the root stays
			// without children, and EndUpdate still balances BeginUpdate.
			try
			{
				subdirs = dir.GetDirectories();
				List<DirectoryInfo> lst = new List<DirectoryInfo>(subdirs);
				lst.Sort(new DirectoryComparer());
				subdirs = lst.ToArray();

			}
			catch
			{
				EndUpdate();
				return;
			}

			foreach (DirectoryInfo subdir in subdirs)
			{
                // Subfolder nodes get no Tag; AddDirectories rebuilds their disk path from
                // FullPath and the root Tag.
                TreeNode newNode = new TreeNode(subdir.Name, 1, 2);
				knoten1.Nodes.Add(newNode);
			}
			EndUpdate();

		}

		/// <summary>
		/// fügt eine Hierarchieebene hinzu
		/// </summary>
		/// <param name="tn">Node dem Unterknoten hinzugefügt werden sollen</param>
        private void AddDirectories(TreeNode tn)
		{
			tn.Nodes.Clear();
			// Removing everything up to the first backslash drops the root's display name.
			// Example: root "Akten" with Tag "C:\Daten\" and node "Akten\Kunde\Briefe" gives
			// "Kunde\Briefe", so the path is "C:\Daten\Kunde\Briefe". It is only called for
			// children of an expanding node, so tn always has a parent here.
			string filepath = tn.FullPath;
			filepath = filepath.Remove(0, filepath.IndexOf(@"\")+1);

			TreeNode root = tn;
			while (root.Parent != null)
				root = root.Parent;
			// Falls back to SetDir plus a backslash when the root has no string Tag.
			DirectoryInfo di = new DirectoryInfo(((root.Tag as string) ?? (this.SetDir + @"\")) + filepath);
			DirectoryInfo[] subdirs;
			// On a listing failure tn keeps no children, because they were cleared above, so it
			// shows no expand sign.
			try
			{
				subdirs = di.GetDirectories();
				List<DirectoryInfo> lst = new List<DirectoryInfo>(subdirs);
				lst.Sort(new DirectoryComparer());
				subdirs = lst.ToArray();

			}
			catch
			{
				return;
			}
			foreach (DirectoryInfo subdir in subdirs)
			{
				TreeNode newNode = new TreeNode(subdir.Name, 1, 2);
				tn.Nodes.Add(newNode);
			}
			tn = null;
		}

		/// <summary>
		/// Loads one level ahead: each child of the expanding node gets its own subfolders, so it
		/// can show an expand sign. Expanding again reloads them from disk, because AddDirectories
		/// clears them first.
		/// </summary>
		protected override void OnBeforeExpand(TreeViewCancelEventArgs tvcea)
		{
			base.OnBeforeExpand(tvcea);

				BeginUpdate();
				foreach(TreeNode tn in tvcea.Node.Nodes)
					AddDirectories(tn);
				EndUpdate();
		}

		///<summary> Event für Loeschen Verzeichnis</summary>
		private void Loeschen(object sender, EventArgs e)
		{
			// Carries whatever MyPath and MyNode were last recorded; both are null if no node has
			// been recorded yet.
			if (OnLoeschen != null)
				OnLoeschen(this, new TreeViewEditEventArgs(MyPath, MyNode));
		}

        ///<summary> Event für das hinzufügen eines neuen Unterverzeichnis</summary>
		private void Neu(object sender, EventArgs e)
		{
			if (OnNeu != null)
				OnNeu( this, new TreeViewEditEventArgs(MyPath, MyNode));
		}

		///<summary> Event für Verzeichnis Erstellen</summary>
		private void Erstellen(object sender, EventArgs e)
		{
			if (OnVerzeichnisErstellen != null)
				OnVerzeichnisErstellen(this, new TreeViewEditEventArgs(MyPath, MyNode));
        }

        ///<summary> Event für Umbenennen des Verzeichnisses</summary>
		private void Umbenennen(object sender, EventArgs e)
		{
			if (OnVerzeichnisUmbenennen != null)
				OnVerzeichnisUmbenennen(this, new TreeViewEditEventArgs(MyPath, MyNode));
        }

		/// <summary>
		/// Runs before each showing. The target node is found from the mouse position rather than
		/// the selection, and a node counts as the root when its text equals SetRootName.
		/// </summary>
		private void ContextMenu_Popup(object sender, EventArgs e)
		{
			if(this.Protected)
			{
				VerzeichnisUmbenennen.Enabled = 
					neu.Enabled = 
					loeschen.Enabled = 
                    this.LabelEdit = false;
				VerzeichnisErstellen.Enabled = false;
				return;
			}

			// PointToClient turns the screen cursor position into control coordinates; GetNodeAt
			// returns null over empty space.
			TreeNode knoten = this.GetNodeAt(PointToClient(Cursor.Position));
			if (knoten == null || knoten.Text == SetRootName)
			{
				VerzeichnisErstellen.Enabled = !string.IsNullOrEmpty(SetRootName);
				VerzeichnisUmbenennen.Enabled = 
					neu.Enabled = 
					loeschen.Enabled = 
                    this.LabelEdit = false;
			}
			else
			{
				/// Hier liegt der Hacken, ohne diese Anweisung (Optionen --> Aktivieren Bearbeiten)
				/// ist der OnLabelEdit Eventhandler wirkungslos
                this.LabelEdit = true;
				VerzeichnisErstellen.Enabled = 
				VerzeichnisUmbenennen.Enabled = 
					neu.Enabled = 
					loeschen.Enabled = true;
				MyPath = knoten.FullPath;
				MyNode = knoten;
			}

			// An item whose event has no subscribers is removed, and nothing here adds it back for
			// later popups.
			if(OnNeu==null)
				contextMenu.MenuItems.Remove(neu);
			if(OnLoeschen==null)
				contextMenu.MenuItems.Remove(loeschen);
			if(OnVerzeichnisErstellen==null)
				contextMenu.MenuItems.Remove(VerzeichnisErstellen);
			if(OnVerzeichnisUmbenennen==null)
				contextMenu.MenuItems.Remove(VerzeichnisUmbenennen);

		}

		/// <summary>
		/// The selected node becomes the edit target before the request is raised. Delete is
		/// ignored on a root node, and Insert on a root node raises a create request instead of a
		/// new-subfolder request.
		/// </summary>
		private void DirectoryTreeView_KeyDown(object sender, KeyEventArgs e)
		{
			// Key requests are ignored while the tree is protected.
			if(this.Protected || this.SelectedNode == null) return;
			MyPath = SelectedNode.FullPath;
			MyNode = SelectedNode;
			// A node without a parent is a root node, whether or not the tree is scrolled.
			if(e.KeyData == Keys.Delete && SelectedNode.Parent != null)
				Loeschen(sender, EventArgs.Empty);
			if(e.KeyData == Keys.Insert)
				if (SelectedNode.Parent != null)
					Neu(sender, EventArgs.Empty);
				else
					Erstellen(sender, EventArgs.Empty);
		}

		/// <summary>
		/// Keeps MyPath and MyNode on the selected node, so that Delete, Insert and the menu act on
		/// it.
		/// </summary>
		private void DirectoryTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (this.SelectedNode == null) return;
			MyPath = SelectedNode.FullPath;
			MyNode = SelectedNode;
		}

		/// <summary>
		/// The effect stays at its default unless file-drop data is present, so other data cannot
		/// be dropped here.
		/// </summary>
		private void DirectoryTreeView_DragEnter(object sender, DragEventArgs e)
		{
			if(Protected || !Enabled) return;   // Write Protection für gesperrte Verzeichnisse
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = LocalDrop ? DragDropEffects.Move : DragDropEffects.Copy;
		}

		private void DirectoryTreeView_DragDrop(object sender, DragEventArgs e)
		{
			if (Protected || !Enabled) return;   // Write Protection für gesperrte Verzeichnisse
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
			    // e.X and e.Y are screen coordinates; the target node is null when the drop lands
			    // on empty space.
			    Point targetPoint = this.PointToClient(new Point(e.X, e.Y));
                object obj = e.Data.GetData(DataFormats.FileDrop);
                KeyValuePair<string, Dokumente>[] dataarray = null;

                // A plain string[] of file paths, such as a drop from Explorer, becomes pairs with
                // a null Dokumente; an array of pairs is passed on unchanged. Any other type
                // leaves dataarray null, but the event is still raised.
                if (obj.GetType() == typeof(string[]))
                {
                    dataarray = new KeyValuePair<string, Dokumente>[((string[])obj).Length];
                    for (int i = 0; i < ((string[])obj).Length; i++)
                        dataarray[i] = new KeyValuePair<string, Dokumente>(((string[])obj)[i], null);
                }
                else if (obj is KeyValuePair<string, Dokumente>[])
                {
                    dataarray = (KeyValuePair<string, Dokumente>[]) e.Data.GetData(DataFormats.FileDrop);
                }

				if (OnDrop != null)
					OnDrop(sender, new TreeViewDropEventArgs(this.GetNodeAt(targetPoint), dataarray));
			}
		}

		#region xpMenü
		/// <summary>
		/// F11 sorts the nodes with TreeView.Sort and is consumed, so base handling does not see
		/// it.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) 
		{
			if(keyData == Keys.F11)
			{
				Sort();
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
		#endregion

		#region Komponenten-Designer-generierter Code
		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes designer components only on explicit disposal, before the base releases the
			// control.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.contextMenu = new ContextMenu();
			this.SuspendLayout();
			// 
			// tvDokuv
			// 
			this.AllowDrop = true;
			this.DragDrop += new DragEventHandler(this.DirectoryTreeView_DragDrop);
			this.DragEnter += new DragEventHandler(this.DirectoryTreeView_DragEnter );
			this.KeyDown += new KeyEventHandler(this.DirectoryTreeView_KeyDown);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
	}

    /// <summary>
    /// Orders folders by culture-sensitive comparison of FullName; for siblings this means ordering
    /// by name.
    /// </summary>
    public class DirectoryComparer : IComparer<DirectoryInfo>
    {
        public int Compare(DirectoryInfo x, DirectoryInfo y)
        {
            return x.FullName.CompareTo(y.FullName);
        }
    }

	/// <summary>
	/// Path is the tree FullPath of the node, made of display names, so callers need the root Tag
	/// to turn it into a disk path.
	/// </summary>
	public class TreeViewEditEventArgs: EventArgs 
	{
        public readonly string Path;
        public readonly TreeNode Node;

		public TreeViewEditEventArgs(string path, TreeNode node)
		{
			Path = path;
            Node = node;
		}
	}

	/// <summary>
	/// kvpDoks holds dropped paths paired with their Dokumente, which is null for plain file paths;
	/// the array itself is null for an unrecognised data type.
	/// </summary>
	public class TreeViewDropEventArgs: EventArgs 
	{
        public readonly TreeNode Node;
        public readonly KeyValuePair<string, Dokumente>[] kvpDoks;

		public TreeViewDropEventArgs(TreeNode node, KeyValuePair<string, Dokumente>[] kvpDoks)
		{
            Node = node;
            this.kvpDoks = kvpDoks;
		}
	}
}

/*
 * A tree view that shows the subfolders of a directory and loads each further level only when a
 * node is about to be expanded. Callers set SetDir and SetRootName and then call GetDirs, which
 * builds a root node with its first-level folders. The context menu and the Delete and Insert keys
 * change nothing on disk. They raise events carrying the chosen node and its full path, held in
 * MyText and MyNode, which selection, key presses and menu popups keep current. Folder icons come
 * from the system's shell32 library once per type, with blank bitmaps as fallback.
 */
namespace WindowsControlLibrary.SpecialControls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Fenvito.Globalization;

    public class DirectoryTreeView : FenvitoTreeView
    {
        /// <summary>
        /// Shared by all instances; insertdir clones them into each new ImageList, so the list
        /// never owns the static bitmaps.
        /// </summary>
        private static Bitmap bmRoot;
        private static Bitmap bmOpenDir;
        private static Bitmap bmCloseDir;
        private ContextMenu contextMenu;
        private IContainer components;
        /// <summary>
        /// Backing delegates for the four events; a null field means no subscriber, which hides
        /// that menu entry and skips the raise.
        /// </summary>
        private TreeViewEditEventHandler ed;
        private TreeViewEditEventHandler ee;
        private TreeViewEditEventHandler ef;
        private TreeViewEditEventHandler eg;
        /// <summary>
        /// Full path and node last chosen by selection, key press or menu popup; the four raise
        /// methods pass them to handlers.
        /// </summary>
        private string MyText;
        private TreeNode MyNode;
        /// <summary>
        /// Directory shown under the root. GetDirs appends a backslash, so it is given without one.
        /// </summary>
        private string setdir;
        private string setrootname;
        protected internal MenuItem VerzeichnisErstellen;
        protected internal MenuItem VerzeichnisUmbenennen;
        protected internal MenuItem neu;
        protected internal MenuItem loeschen;

        [DllImport("shell32.dll", CharSet=CharSet.Auto)]
        private static extern uint ExtractIconEx(string lpszFile, int nIconIndex, IntPtr[] phiconLarge, IntPtr[] phiconSmall, uint nIcons);

        public event TreeViewEditEventHandler OnVerzeichnisErstellen
        {
            // Synchronized accessors serialize adds and removes on this instance.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.ed = (TreeViewEditEventHandler)Delegate.Combine(this.ed, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.ed = (TreeViewEditEventHandler)Delegate.Remove(this.ed, value);
            }
        }

        public event TreeViewEditEventHandler OnVerzeichnisUmbenennen
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.ee = (TreeViewEditEventHandler)Delegate.Combine(this.ee, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.ee = (TreeViewEditEventHandler)Delegate.Remove(this.ee, value);
            }
        }

        public event TreeViewEditEventHandler OnNeu
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.ef = (TreeViewEditEventHandler)Delegate.Combine(this.ef, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.ef = (TreeViewEditEventHandler)Delegate.Remove(this.ef, value);
            }
        }

        public event TreeViewEditEventHandler OnLoeschen
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.eg = (TreeViewEditEventHandler)Delegate.Combine(this.eg, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.eg = (TreeViewEditEventHandler)Delegate.Remove(this.eg, value);
            }
        }

        /// <summary>
        /// Each icon is loaded separately, so one failed extraction only leaves that bitmap blank,
        /// at 16 by 16 pixels.
        /// </summary>
        static DirectoryTreeView()
        {
            try
            {
                bmRoot = GetIconBitmap(0x29);
            }
            catch
            {
                bmRoot = new Bitmap(0x10, 0x10);
            }
            try
            {
                bmOpenDir = GetIconBitmap(3);
            }
            catch
            {
                bmOpenDir = new Bitmap(0x10, 0x10);
            }
            try
            {
                bmCloseDir = GetIconBitmap(4);
            }
            catch
            {
                bmCloseDir = new Bitmap(0x10, 0x10);
            }
        }

        /// <summary>
        /// This constructor builds no menu items and wires no popup, selection or key handlers;
        /// those exist only with the container constructor.
        /// </summary>
        public DirectoryTreeView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Builds the menu items and wires popup, selection and key handlers. Menu texts pass
        /// through Sprachtools.Translate, except the delete entry.
        /// </summary>
        public DirectoryTreeView(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
            this.VerzeichnisErstellen = new MenuItem(Sprachtools.Translate("Verzeichnis Erstellen"), new EventHandler(this.Erstellen));
            this.VerzeichnisUmbenennen = new MenuItem(Sprachtools.Translate("Umbenennen"), new EventHandler(this.Umbenennen));
            this.neu = new MenuItem(Sprachtools.Translate("Neues Unterverzeichnis"), new EventHandler(this.Neu));
            this.loeschen = new MenuItem("Löschen", new EventHandler(this.Loeschen));
            base.LabelEdit = false;
            this.contextMenu.MenuItems.Add(this.VerzeichnisErstellen);
            this.contextMenu.MenuItems.Add(this.neu);
            this.contextMenu.MenuItems.Add(this.VerzeichnisUmbenennen);
            this.contextMenu.MenuItems.Add(this.loeschen);
            base.ContextMenu = this.contextMenu;
            this.ContextMenu.Popup += new EventHandler(this.ContextMenu_Popup);
            this.AfterSelect += new TreeViewEventHandler(this.DirectoryTreeView_AfterSelect);
            base.ContextMenu = this.contextMenu;
            this.KeyDown += new KeyEventHandler(this.DirectoryTreeView_KeyDown);
        }

        [DllImport("user32.dll", CharSet=CharSet.Auto)]
        private static extern uint DestroyIcon(IntPtr HICON);
        /// <summary>
        /// Nothing is inserted unless both SetDir and SetRootName are set. True adds another root
        /// beside existing ones; false replaces the tree.
        /// </summary>
        public void GetDirs(bool IsNächsterKnoten)
        {
            if ((this.setdir != null) && (this.setrootname != null))
            {
                this.insertdir(this.setdir + @"\", this.setrootname, IsNächsterKnoten);
            }
            // Runs even when nothing was inserted, expanding whatever nodes exist; each expansion
            // passes through OnBeforeExpand.
            base.ExpandAll();
        }

        /// <summary>
        /// Takes the small icon at the given index from the system folder's shell32. Both handles
        /// are destroyed after use so no icon handles stay open. A result of uint.MaxValue or a
        /// missing small icon gives a blank 16 by 16 bitmap instead of null.
        /// </summary>
        private static Bitmap GetIconBitmap(int iconindex)
        {
            IntPtr[] phiconLarge = new IntPtr[1];
            IntPtr[] phiconSmall = new IntPtr[1];
            uint count = ExtractIconEx(Environment.SystemDirectory + @"\shell32.dll", iconindex, phiconLarge, phiconSmall, 1);
            Bitmap bitmap = null;
            if (count != uint.MaxValue)
            {
                if (phiconSmall[0] != IntPtr.Zero)
                {
                    bitmap = Icon.FromHandle(phiconSmall[0]).ToBitmap();
                    DestroyIcon(phiconSmall[0]);
                }
                if (phiconLarge[0] != IntPtr.Zero)
                {
                    DestroyIcon(phiconLarge[0]);
                }
            }
            if (bitmap == null)
            {
                return new Bitmap(0x10, 0x10);
            }
            return bitmap;
        }

        private void insertdir(string pfad, string name, bool IsNächsterKnoten)
        {
            // A new list on every call, with image 0 for the root and images 1 and 2 for folders,
            // matching the indexes used for nodes.
            base.ImageList = new ImageList();
            base.ImageList.Images.Add((Bitmap)bmRoot.Clone());
            base.ImageList.Images.Add((Bitmap)bmOpenDir.Clone());
            base.ImageList.Images.Add((Bitmap)bmCloseDir.Clone());
            base.BeginUpdate();
            if (!IsNächsterKnoten)
            {
                // Clearing only on a fresh load is what lets repeated calls with true build
                // several roots.
                base.Nodes.Clear();
            }
            TreeNode node = new TreeNode(name, 0, 0);
            // The root's Tag keeps its directory with a trailing backslash; AddDirectories reads
            // it to resolve child paths.
            node.Tag = pfad;
            base.Nodes.Add(node);
            node.Nodes.Clear();
            DirectoryInfo directory = new DirectoryInfo(pfad);
            DirectoryInfo[] subDirectories;
            try
            {
                subDirectories = directory.GetDirectories();
            }
            catch
            {
                base.EndUpdate();
                return;
            }
            foreach (DirectoryInfo subDirectory in subDirectories)
            {
                // Folder nodes use image 1 normally and image 2 while selected.
                TreeNode child = new TreeNode(subDirectory.Name, 1, 2);
                node.Nodes.Add(child);
            }
            base.EndUpdate();
        }

        /// <summary>
        /// FullPath starts with the root's text, so cutting through the first backslash makes it
        /// relative to the root's directory. Example: SetDir "C:\Data", node "Docs\A\B" gives "A\B" and then
        /// "C:\Data\A\B". Clearing first keeps repeated expansion from duplicating children.
        /// </summary>
        private void AddDirectories(TreeNode tn)
        {
            tn.Nodes.Clear();
            string relativePath = tn.FullPath;
            // Relies on the default backslash PathSeparator, since FullPath joins node texts with
            // it.
            relativePath = relativePath.Remove(0, relativePath.IndexOf(@"\") + 1);
            TreeNode root = tn;
            // Resolving against the topmost node's Tag lets each of several roots use its own
            // directory; setdir is only the fallback.
            while (root.Parent != null)
            {
                root = root.Parent;
            }
            string path = ((root.Tag as string) ?? (this.setdir + @"\")) + relativePath;
            DirectoryInfo directory = new DirectoryInfo(path);
            DirectoryInfo[] subDirectories;
            try
            {
                subDirectories = directory.GetDirectories();
            }
            catch
            {
                // An unreadable folder stays cleared and shows no expand mark.
                return;
            }
            foreach (DirectoryInfo subDirectory in subDirectories)
            {
                TreeNode node = new TreeNode(subDirectory.Name, 1, 2);
                tn.Nodes.Add(node);
            }
            tn = null;
        }

        /// <summary>
        /// Loads the children of each child, one level ahead, so nodes with subfolders already show
        /// an expand mark. Each expansion rereads those grandchildren from disk and replaces any
        /// nodes built before.
        /// </summary>
        protected override void OnBeforeExpand(TreeViewCancelEventArgs tvcea)
        {
            base.OnBeforeExpand(tvcea);
            base.BeginUpdate();
            foreach (TreeNode node in tvcea.Node.Nodes)
            {
                this.AddDirectories(node);
            }
            base.EndUpdate();
        }

        /// <summary>
        /// The four raise methods do nothing without a subscriber and pass the stored path and
        /// node, not the one under the mouse.
        /// </summary>
        private void Loeschen(object sender, EventArgs e)
        {
            if (this.eg != null)
            {
                TreeViewEditEventArgs args = new TreeViewEditEventArgs(this.MyText, this.MyNode);
                this.eg(this, args);
            }
        }

        private void Neu(object sender, EventArgs e)
        {
            if (this.ef != null)
            {
                TreeViewEditEventArgs args = new TreeViewEditEventArgs(this.MyText, this.MyNode);
                this.ef(this, args);
            }
        }

        private void Erstellen(object sender, EventArgs e)
        {
            if (this.ed != null)
            {
                TreeViewEditEventArgs args = new TreeViewEditEventArgs(this.MyText, this.MyNode);
                this.ed(this, args);
            }
        }

        private void Umbenennen(object sender, EventArgs e)
        {
            if (this.ee != null)
            {
                TreeViewEditEventArgs args = new TreeViewEditEventArgs(this.MyText, this.MyNode);
                this.ee(this, args);
            }
        }

        /// <summary>
        /// When Protected is true, every entry and label editing are disabled before the menu
        /// opens.
        /// </summary>
        private void ContextMenu_Popup(object sender, EventArgs e)
        {
            if (this.Protected)
            {
                this.VerzeichnisUmbenennen.Enabled = false;
                this.neu.Enabled = false;
                this.loeschen.Enabled = false;
                this.LabelEdit = false;
                this.VerzeichnisErstellen.Enabled = false;
            }
            else
            {
                // The node under the mouse, not the selected one, decides the menu. The root is
                // recognized by its text matching SetRootName, and in that case MyText and MyNode
                // keep their last values.
                TreeNode nodeAt = this.GetNodeAt(base.PointToClient(Cursor.Position));
                if ((nodeAt == null) || (nodeAt.Text == this.setrootname))
                {
                    if ((this.setrootname == null) || (this.setrootname == ""))
                    {
                        this.VerzeichnisErstellen.Enabled = false;
                    }
                    else
                    {
                        this.VerzeichnisErstellen.Enabled = true;
                    }
                    this.VerzeichnisUmbenennen.Enabled = false;
                    this.neu.Enabled = false;
                    this.loeschen.Enabled = false;
                    this.LabelEdit = false;
                }
                else
                {
                    // Label editing is switched on only here, for a non-root node, and stays on
                    // until a later popup turns it off.
                    this.LabelEdit = true;
                    this.VerzeichnisErstellen.Enabled = true;
                    this.VerzeichnisUmbenennen.Enabled = true;
                    this.neu.Enabled = true;
                    this.loeschen.Enabled = true;
                    this.MyText = nodeAt.FullPath;
                    this.MyNode = nodeAt;
                }
                // Entries with no subscriber are removed from the menu. Nothing here adds them
                // back, so a handler attached after this popup has no menu entry.
                if (this.ef == null)
                {
                    this.contextMenu.MenuItems.Remove(this.neu);
                }
                if (this.eg == null)
                {
                    this.contextMenu.MenuItems.Remove(this.loeschen);
                }
                if (this.ed == null)
                {
                    this.contextMenu.MenuItems.Remove(this.VerzeichnisErstellen);
                }
                if (this.ee == null)
                {
                    this.contextMenu.MenuItems.Remove(this.VerzeichnisUmbenennen);
                }
            }
        }

        /// <summary>
        /// Delete is never raised for a root node. Insert on a root node raises create instead of new
        /// subfolder.
        /// </summary>
        private void DirectoryTreeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.Protected || (base.SelectedNode == null))
            {
                return;
            }
            // Stored before raising, so handlers get the selected node even without an earlier
            // AfterSelect.
            this.MyText = base.SelectedNode.FullPath;
            this.MyNode = base.SelectedNode;
            // Compared with KeyData, so Delete with any modifier key does nothing.
            if ((e.KeyData == Keys.Delete) && (base.SelectedNode.Parent != null))
            {
                this.Loeschen(sender, new EventArgs());
            }
            if (e.KeyData == Keys.Insert)
            {
                if (base.SelectedNode.Parent != null)
                {
                    this.Neu(sender, new EventArgs());
                }
                else
                {
                    this.Erstellen(sender, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Keeps the stored path and node on the current selection for the menu and key actions.
        /// </summary>
        private void DirectoryTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (base.SelectedNode != null)
            {
                this.MyText = base.SelectedNode.FullPath;
                this.MyNode = base.SelectedNode;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)) && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.contextMenu = new ContextMenu();
        }

        /// <summary>
        /// Read only by GetDirs and as the fallback base path in AddDirectories; setting it alone
        /// does not reload the tree.
        /// </summary>
        public string SetDir
        {
            get
            {
                return this.setdir;
            }
            set
            {
                this.setdir = value;
            }
        }

        public string SetRootName
        {
            get
            {
                return this.setrootname;
            }
            set
            {
                this.setrootname = value;
            }
        }
    }
}

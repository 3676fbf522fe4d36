using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Persistence;
using Fenvito;
using WindowsControlLibrary.SpecialControls;
using Fenvito.Globalization;
using Benutzerverwaltung;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary.SpecialControls
{
	/// <summary>
	/// Shows the Struktur entries of one StrukturTyp. Each node's Tag holds the entry's StrukturID
	/// as a boxed int, and every handler casts it back to int.
	/// </summary>
	public class StrukturTreeView : TreeView
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuNeuerStamm;
		private System.Windows.Forms.MenuItem menuNeu;
		private System.Windows.Forms.MenuItem menuLöschen;
		private System.Windows.Forms.MenuItem menuUmbenennen;
		private System.Windows.Forms.MenuItem menuAllesAufklappen;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.MenuItem menuAllesZuklappen;
		private User user = null;
		private DB_Connection dbConn;
		private StrukturTyp strukturTyp;
		
		
		public User User
		{
			get
			{
				return this.user;
			}
			set
			{
				this.user = value;
				// Setting null throws here because the connection is read at once. Set User before
				// Init or any edit, since every Struktur call passes it.
				dbConn = user.Datenbankverbindung;
			}
		}

		public StrukturTreeView()
		{
			InitializeComponent();

			// Kontext Menu
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.contextMenu1.MenuItems.Add(this.menuNeuerStamm = new System.Windows.Forms.MenuItem(Sprachtools.Translate("Neuer Stamm"),new System.EventHandler(this.TreeItemContext_NewRoot)));
			this.contextMenu1.MenuItems.Add(this.menuNeu = new System.Windows.Forms.MenuItem(Sprachtools.Translate("Neu"), new System.EventHandler(this.TreeItemContext_New)));
			this.contextMenu1.MenuItems.Add(this.menuLöschen = new System.Windows.Forms.MenuItem(Sprachtools.Translate("Löschen"), new System.EventHandler(this.TreeItemContext_Löschen)));
			this.contextMenu1.MenuItems.Add(this.menuUmbenennen = new System.Windows.Forms.MenuItem(Sprachtools.Translate("Umbenennen"), new System.EventHandler(this.TreeItemContext_Umbenennen)));
			// A MenuItem captioned "-" is a separator only if Translate returns "-" unchanged.
			this.contextMenu1.MenuItems.Add(new System.Windows.Forms.MenuItem(Sprachtools.Translate("-")));
			this.contextMenu1.MenuItems.Add(this.menuAllesAufklappen = new System.Windows.Forms.MenuItem(Sprachtools.Translate("Alles Aufklappen"), new System.EventHandler(this.Expand)));
			this.contextMenu1.MenuItems.Add(this.menuAllesZuklappen = new System.Windows.Forms.MenuItem(Sprachtools.Translate("Alles Zuklappen"), new System.EventHandler(this.Collapse)));

			this.ContextMenu = contextMenu1;
			// Runs before the menu shows, so the clicked node is selected before any menu action
			// uses SelectedNode.
			this.ContextMenu.Popup += new System.EventHandler(this.WillPopUp);

			// Umbenennung der Einträge
			this.AfterLabelEdit += new NodeLabelEditEventHandler(AfterEdit);

			this.KeyDown +=new KeyEventHandler(KeyWasPressed); 
		}

		/// <summary>
		/// Lädt die entsprechende Struktur und befördert sie zur Darstellung
		/// </summary>
		/// <param name="strukturTyp">Art die Struktur die angezeigt werden soll</param>
		public void Init(StrukturTyp strukturTyp)
		{
			this.strukturTyp = strukturTyp;
			this.Nodes.Clear();

			System.Windows.Forms.TreeNodeCollection tnc = Nodes;
			
				
			// Entries must come in depth-first order, each with a Level. Starting at level 2 means
			// level-1 entries get no node, and level-2 entries become top nodes.
			Füllen(Struktur.GetListe(this.user, this.strukturTyp), tnc, 0, 2);
			
			this.ExpandAll();
		}

		/// <summary>
		/// Rekursive Darstellung der Struktur an den Treeview
		/// </summary>
		/// <param name="strukturen">Komplette Startkas</param>
		/// <param name="id">Index vom vorherigen Rekursionsaufruf oder null beim ersten</param>
		/// <param name="level">Aktuller Level, Anfangswert liegt 2 über erstem registriertem Level (=> kein Stamm)</param>
		private int Füllen(System.Collections.IList strukturen, System.Windows.Forms.TreeNodeCollection tnc, int id, int level)
		{
			// Adds entries of this level to old and hands deeper ones to a recursive call into the
			// last added node's children. Returns the last index consumed. Example with levels
			// 1,2,3,3,2: the 1 is skipped, the 2 goes on top, a level-3 call adds both 3s and
			// returns index 3 at the final 2, and the caller adds that 2 on top.
			System.Windows.Forms.TreeNodeCollection old = tnc;
			for(int i = id; i < strukturen.Count; i++)
			{
				Struktur s = (Struktur) strukturen[i];
					
				// Kind?
				if (s.Level > level)
				{
					// The loop's i++ then moves past the last index the call consumed.
					i = Füllen(strukturen, tnc, i, level + 1);
					continue;
				}
				// Kommt es jetzt?
				if (s.Level < level && s.Level > 1)
					return i - 1;
					
				// Soll es angezeigt werden?
				if (s.Level == 1)
					continue;
					
				// Ja? Dann ab damit
				System.Windows.Forms.TreeNode node = new System.Windows.Forms.TreeNode(s.Bezeichnung);
				node.Tag = s.StrukturID;
				tnc = node.Nodes;

				old.Add(node);
			}

			// Reaching the end makes every caller's loop finish as well. An empty list returns -1.
			return strukturen.Count - 1;	
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Voller Pfad des Heftes
		/// </summary>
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
		/// Primärschlüssel des Ausgewählten
		/// </summary>
		public int NodePK
		{
			get
			{
				// With nothing selected this returns the StrukturTyp value, which NewRoot and
				// InsertNode also use as the parent key of top-level entries.
				if(this.SelectedNode == null)
					return (int) this.strukturTyp;
				return (int) this.SelectedNode.Tag;
			}
		}
	
		/// <summary>
		/// Alles Aufklappen
		/// </summary>
		private void Expand(object sender, System.EventArgs e)
		{
			this.ExpandAll();
		}

		/// <summary>
		/// Alles Zuklappen
		/// </summary>
		private void Collapse(object sender, System.EventArgs e)
		{
			this.CollapseAll();
		}

		/// <summary>
		/// F2(+F4) öffnet zum bearbeiten, Del löscht
		/// </summary>
		private void KeyWasPressed(object sender, KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.F2:
				case Keys.F4:
					// Handled keeps the TreeView from processing these keys itself.
					e.Handled = true;
					this.RenameSelected();
					break;
				case Keys.F7:
				case Keys.Insert:
					e.Handled = true;
					this.New();
					break;
				case Keys.Delete:
					e.Handled = true;
					this.DeleteSelected();
					break;
			}

		}

		/// <summary>
		/// Benötigt für ContextMenü
		/// </summary>
		/// <param name="sender">Ereginis TreeView</param>
		/// <param name="e">Enthält Informationen</param>
		private void WillPopUp(object sender, System.EventArgs e)
		{
			// A right-click does not select a TreeView node, so the node under the cursor is
			// selected here. Over empty space this clears the selection.
			this.SelectedNode = this.GetNodeAt(this.PointToClient(System.Windows.Forms.Control.MousePosition));

			if (this.SelectedNode == null)
			{
				this.menuNeu.Enabled = false;
				this.menuLöschen.Enabled = false;
				this.menuUmbenennen.Enabled = false;	
			}
			else
			{
				// Entries with key 0 cannot be deleted; DeleteSelected checks the same.
				if((int)this.SelectedNode.Tag == 0)
					this.menuLöschen.Enabled = false;
				else
					this.menuLöschen.Enabled = true;
				this.menuNeu.Enabled = true;
				this.menuUmbenennen.Enabled = true;	
			}
			// Counts top-level nodes only.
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
			// Must stay after the settings above so it overrides the Neu state.
			if(this.strukturTyp == StrukturTyp.Betriebskalendar)
				this.menuNeu.Enabled = false;
		}

		/// <summary>
		/// Bei abgeschlossener Bearbeitung wird updated
		/// </summary>
		private void AfterEdit(object sender, NodeLabelEditEventArgs e)
		{
			// Abgebrochen?
			if(e.CancelEdit)
				return;

			try
			{
				Struktur s = new Struktur(this.user, (int) e.Node.Tag);
				// Label is null when the text was not changed, so the current text is written
				// again.
				s.Rename(e.Label == null ? e.Node.Text : e.Label);
			}
			catch(ApplicationException a)
			{
				FenvitoEvents.Notification(a);
				// Reopens the editor for another name. Other exception types propagate.
				e.Node.BeginEdit();
			}
		}

		/// <summary>
		/// Löscht die behandelte Struktur
		/// </summary>
		/// <param name="pk">Primärschlüssel</param>
		/// <returns>true wenn erfolgreich</returns>
		private bool Löschen(int pk)
		{
			if (this.SelectedNode == null)
				return true;

			try
			{
				Struktur s = new Struktur(this.user, pk);
				s.Delete();
			}
			catch(FenvitoConstraintException)
			{
				// The node stays in place when false is returned. Other exception types propagate.
				FenvitoEvents.Notification(Fenvito.Globalization.Sprachtools.Translate("Die Struktur kann nicht gelöscht werden da sie bereits verwendet wird."));
				return false;
			}
			return true;
		}

		/// <summary>
		/// Liefert den aktuellen Knoten
		/// </summary>
		private System.Windows.Forms.TreeNode Current()
		{
			if(this.SelectedNode != null)
				return this.SelectedNode;
			// Nodes[0] throws on an empty tree. Callers check SelectedNode first.
			return Nodes[0];
		}

		/// <summary>
		/// Auf einem Stammknoten finden wir die zugehörige Pk um eine neue Struktur einzufügen
		/// </summary>
		private void TreeItemContext_NewRoot(object sender, System.EventArgs e)
		{
			this.InsertNode("Neuer Stamm", (int) this.strukturTyp);
		}

		/// <summary>
		/// Eine neue Struktur einfügen
		/// </summary>
		private void New()
		{
			if(this.SelectedNode == null)
				return;

			// Primärschlüssel, Bezeichnung
			int parentID = (int) this.Current().Tag;

			this.InsertNode("Neue Gruppe", parentID);
		}

		/// <summary>
		/// Einen Knoten einfügen
		/// </summary>
		/// <param name="bez">Bezeichnung</param>
		/// <param name="parentID">der übergeordenten Struktur</param>
		private void InsertNode(string bez, int parentID)
		{
			try
			{
				Struktur s = new Struktur(this.user, parentID);
		
				// Neue Struktur in DB erstellen
				System.Windows.Forms.TreeNode newNode = new System.Windows.Forms.TreeNode(bez);
				// The database entry comes first, so no node is added if AddChild throws. Tag is
				// set before BeginEdit because AfterEdit casts it when the edit ends and stores
				// the typed name.
				Struktur news = s.AddChild(newNode.Text);

				// Am Stamm noch einfacher
				if(parentID == (int) this.strukturTyp)
					this.Nodes.Add(newNode);
				else
				{
					this.Current().Nodes.Add(newNode);
					this.Current().Expand();
				}
				// Den Primärschlüssel hinzufügen
				newNode.Tag = news.StrukturID;
				// Eine Struktur kann (nur?) so angelegt werden
				newNode.BeginEdit();	
			}
			catch(Exception)
			{
				// Catches any failure. A node already added stays.
				FenvitoEvents.Notification(Fenvito.Globalization.Sprachtools.Translate("Die Struktur konnte nicht erstellt werden"));
			}
		}

		/// <summary>
		/// Neue Struktur über Kontextmenü erstellen
		/// </summary>
		private void TreeItemContext_New(object sender, System.EventArgs e)
		{
			this.New();
		}

		/// <summary>
		/// Eine Struktur löschen
		/// </summary>
		private void DeleteSelected()
		{
			// The node is removed only after OK and a successful database delete. The inner if is
			// the body of the confirmation if.
			if(this.SelectedNode == null || (int) this.SelectedNode.Tag == 0)
				return;

			// Sind foh?
			if(MessageBox.Show(Fenvito.Globalization.Sprachtools.Translate("Möchten Sie diese Struktur wirklich löschen?"), Fenvito.Globalization.Sprachtools.Translate("Struktur löschen"), MessageBoxButtons.OKCancel) == DialogResult.OK)
				// Löschen der Struktur versuchen
				if(this.Löschen((int) this.Current().Tag))
				this.Current().Remove();
	
		}
		/// <summary>
		/// Unbenennen
		/// </summary>
		private void RenameSelected()
		{
			if(this.SelectedNode == null)
				return;
			this.Current().BeginEdit();
		}

		/// <summary>
		/// Löschen über das Kontextmenü
		/// </summary>
		private void TreeItemContext_Löschen(object sender, System.EventArgs e)
		{
			this.DeleteSelected();
		}

		/// <summary>
		/// Rename über das Kontextmenü
		/// </summary>
		private void TreeItemContext_Umbenennen(object sender, System.EventArgs e)
		{
			this.RenameSelected();
		}

		/// <summary>
		/// LabelEdit must stay true, since InsertNode and RenameSelected rely on BeginEdit.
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
			// StrukturTreeView
			// 
			this.ImageIndex = 0;
			this.ImageList = this.imageList1;
			this.LabelEdit = true; 
			this.SelectedImageIndex = 0;
		}
	}
}

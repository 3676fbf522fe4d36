/*
 * A WinForms control that shows a server document folder as a directory tree (dtv) beside a list
 * of document records (lvDateien) read from a database table. Initialize sets the table and server
 * path, and Activate points the tree at the record's root folder and fills it. Selecting a node
 * loads that folder's records into DocDataTable, and GetValues rebuilds the list rows from them.
 * Adding, dropping, editing and deleting go through the Dokumente object and then reload the list;
 * before writing, DoIt or DoItWithoutDocID may move a temporary root folder to its id folder.
 * Opening a file starts a process tracked in the static anwendungen map, and when that process
 * exits the file's lock is released and its row refreshed on the UI thread.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using DatabaseLibrary.Base;
using DatabaseLibrary;
using Interfaces.FenvitoStammForm;
using Fenvito.Globalization;
using WindowsControlLibrary.SpecialControls.Dokumentenverwaltung;
using EntwicklungstoolHilfsklassen;

namespace WindowsControlLibrary.SpecialControls
{
	#region zephirdocklasse
	/// <summary>
	/// Zusammenfassung für FenvitoDocControl.
	/// </summary>
	public class DocControl : FenvitoUserControl, IProtectableControl, IEmptyableControl
	{
		#region delegates
		/// <summary>
		/// Signature of contentchangedhandler, which is raised after a file is added through the
		/// dialog or by drag and drop.
		/// </summary>
		public delegate void ContentChangedHandler(object sender, EventArgs e);
		#endregion

		/// <summary>
		/// Shared by every DocControl instance: each opened document process maps to the control,
		/// file path and record ID it belongs to. Entries are added when a file is opened and
		/// removed in proc_Exited.
		/// </summary>
		private static Dictionary<Process, DocHolder> anwendungen = new Dictionary<Process, DocHolder>();

		/// <summary>
		/// The Win32 show-normal window flag; Execute passes the same value 1 directly to
		/// ShellExecuteA.
		/// </summary>
		public const int SW_SHOWNORMAL = 1;

		#region interne variablen
		/// <summary>
		/// benötigt für die obigen Designer-Programme
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// akt dateiname und aktverzeichnis für die seiteninterne selectedindexchange
		/// akt_filename und akt_dir weisen auch nächsten knoten auf ko verzeichnisse
		/// </summary>
		private int docid=0;//wird bei jedem add und aktivate geändert
		/// <summary>
		/// Absolute path of the file last selected in the list. It is set on selection and rebuilt
		/// on activation, and it is read by file delete and by "copy to".
		/// </summary>
		private string akt_filename;
		/// <summary>
		/// Absolute folder of the selected tree node (ServerPfad\RootDir\subdir). It is null after
		/// a folder delete, and add and drop then return early until a node is selected again.
		/// </summary>
		private string akt_dir;
		/// <summary>
		/// Records of the current folder; set through DocDataTable by node selection, rename,
		/// delete and add.
		/// </summary>
		private FenvitoDataTable docdatatable;
		#region initializeError
		/// <summary>
		/// Name of the root node. Activate compares it with the incoming name to decide whether the
		/// tree must be rebuilt.
		/// </summary>
		private string rootname;
		#endregion
	
		/// <summary>
		/// Raw server path as handed in. Reads go through ServerPfad, which strips trailing
		/// backslashes and writes the trimmed value back here.
		/// </summary>
		public string serverpfad=null;
		/// <summary>
		/// Folder under the server path holding this record's documents: the doc id as text, or
		/// "tmp_&lt;StationKey&gt;\" while no folder exists for that id.
		/// </summary>
		private string rootdir=null;
		/// <summary>
		/// Database table of the document records; set by Initialize and, in multi-root mode,
		/// switched by AfterSelect.
		/// </summary>
		private string tablename;
		/// <summary>
		/// Current document record. GetValues replaces it for each row it reads, so after a reload
		/// it holds the last row; selecting a row sets it to that row's Tag.
		/// </summary>
		private Dokumentenverwaltung.Dokumente dokumente;
		/// <summary>
		/// Path of the selected node below the root, starting with a backslash, e.g. "\A\B", or ""
		/// when the root itself is selected.
		/// </summary>
		private string subdir;

		// ANSCHAFFUNG STATION usw.
		private int defaultId;
	
		/// <summary>
		/// Multi-root mode: several roots from arrdfafa are shown in one tree, and AfterSelect
		/// switches table, id and server path to match the chosen root.
		/// </summary>
		private bool IsNächsterKnoten=false;
		/// <summary>
		/// speicherplatz, auf dem die dateien gespeichert werden, 
		/// wenn kein objekt offen ist
		/// ist "" wenn kein DocControl-Fenster offen ist
		/// </summary>
		private string defaultpfad=null;
		/// <summary>
		/// Tree width captured in the constructor, restored when TreeViewVisible is set back to
		/// true.
		/// </summary>
		private int oldDtvWidth = 0;

		/// <summary>
		/// Once the user's sort settings are loaded, Activate saves the column layout instead of
		/// loading it again.
		/// </summary>
		private bool listviewInit = false; // vermerkt ob in initialize die Spaltengröße gelesen wurde
	
		#endregion
		#region WINAPI
		/// <summary>
		/// Fallback opener used by Execute when Process.Start throws a Win32Exception; the return
		/// value is the ShellExecute result code.
		/// </summary>
		[DllImport("SHELL32.DLL", SetLastError=false)]
		internal static extern uint ShellExecuteA(
			uint parentHandle, 
			string operation, 
			string fileName, 
			string parameters, 
			string defaultDirectory, 
			uint flags);

		/// <summary>
		/// Supplies the parent window handle that Execute passes to ShellExecuteA.
		/// </summary>
		[DllImport("USER32.DLL", SetLastError=false)]
		internal static extern uint GetDesktopWindow();

		#endregion

    #region Überscheibung der Basisklasse
        /// <summary>
        /// Detaches this control from every tracked process before disposing, so a later process
        /// exit uses DocHolder.UpdateAndClose instead of invoking this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The map is static and shared across instances, so it is locked while its holders are
            // rewritten.
            lock (anwendungen)
            {
                foreach (DocHolder j in anwendungen.Values)
                {
                    if (j.DocControl == this)
                        j.DocControl = null;
                }
            }
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // The tooltip field is nulled after disposal; AddItems would fail on it if called
                // after this.
                toolTip1.Dispose();
                toolTip1 = null;
            }
            base.Dispose(disposing);
        }
    #endregion

    #region Designer-Generierung

        /// <summary>
        /// The list's columns are added in InitializeComponent in the order fn, dir, size, typ,
        /// create, change, move, source, runat, runto, path, dis, pcname, destinationpath. LviAdd
        /// appends subitems in that same order, and UpdateListViewItem writes subitems 2, 4 and 5
        /// by position.
        /// </summary>
        private System.Windows.Forms.ColumnHeader typ;
        private System.Windows.Forms.ColumnHeader create;
        private System.Windows.Forms.ColumnHeader size;
        private System.Windows.Forms.ColumnHeader dir;
        private System.Windows.Forms.ColumnHeader fn;
        private System.Windows.Forms.ColumnHeader change;
        private System.Windows.Forms.ColumnHeader move;
        private System.Windows.Forms.ColumnHeader source;
        private System.Windows.Forms.ColumnHeader runat;
        private System.Windows.Forms.ColumnHeader runto;
        private System.Windows.Forms.ColumnHeader path;
        private System.Windows.Forms.ColumnHeader dis;
        private System.Windows.Forms.ColumnHeader pcname;
        private System.Windows.Forms.ColumnHeader destinationpath;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Each list item's Tag holds the Dokumente record shown in that row; the handlers read it
        /// back by casting.
        /// </summary>
        protected internal EditableListView lvDateien;
        private FenvitoSplitter splitter2;
        /// <summary>
        /// Tree of the document folders. Node FullPath, split at the first backslash, gives subdir.
        /// </summary>
        internal DirectoryTreeView dtv;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Splitter splitter1;
        /// <summary>
        /// Context menu entries created in the constructor; ContextMenu_Popup disables both while
        /// the list's new-item row is selected.
        /// </summary>
        private System.Windows.Forms.MenuItem open;
        private System.Windows.Forms.MenuItem copy;

        #region Event-Handler Dokumentenverwaltung

        /// <summary>
        /// Renames a folder after in-place label editing. The edit is cancelled for a null label,
        /// forbidden characters, or a name that already exists. Otherwise Dokumente.ChangeDir
        /// renames the folder and updates its records, and the list is reloaded.
        /// </summary>
        void dtv_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
        {
            // Event nach dem Verändern des Bezeichners eines Knotens im TreeView

            if (e.Label == null)
            {
                // A null label means the user left the edit without changing the text.
                e.CancelEdit = true;
                return;
            }
            // testen in welche Richtung abgebogen werden muss
            if (e.Label.IndexOf("\\") != -1 ||
                e.Label.IndexOf("/") != -1 ||
                e.Label.IndexOf(":") != -1 ||
                e.Label.IndexOf("<") != -1 ||
                e.Label.IndexOf(">") != -1 ||
                e.Label.IndexOf("|") != -1 ||
                e.Label.IndexOf("*") != -1 ||
                e.Label.IndexOf("?") != -1 ||
				e.Label.IndexOf("\"") != -1)
            {
                // The same characters that Windows rejects in file and folder names.
                MessageBox.Show(this, Sprachtools.Translate("Folgende Zeichen dürfen nicht in Verzeichnissnamen verwendet werden:\n\\ / : < > | * ? "));
                e.CancelEdit = true;
                return;
            }
            // es wurde nichts verboten, also ändern

            int i = subdir.LastIndexOf("\\") + 1;
            string dir = this.RootDir;
            // The last path segment of subdir is replaced by the new label. Example: subdir "\A\B"
            // gives i = 3, the kept part "\A\", and with RootDir "17" and label "C" the result is
            // "17\A\C".
            dir += subdir.Remove(i, subdir.Length - i);
            dir += e.Label;
            // The new folder is looked up as an absolute path, e.g. ServerPfad\17\A\C.
            if (System.IO.Directory.Exists(this.ServerPfad + "\\" + dir))
            {
                FenvitoEvents.Notification(Sprachtools.Translate("Das von Ihnen angegebene Verzeichnis existiert bereits!"));
                e.CancelEdit = true;
                return;
            }

            // Nothing is renamed when the target path equals the current folder path or akt_dir is
            // null.
            if (dir == akt_dir || dir == null || akt_dir == null || e.Label == null)
                return;
            // An empty label marks the edit as cancelled, so the node keeps its old text.
            if (e.Label == "")  // abbrechen wenn ko namen ändern nach leer
                e.CancelEdit = true;

            // ko verzeichnisse werden umbenannt
            docdatatable = Dokumente.ChangeDir(RootDir + subdir, dir, this.DocDataTable, serverpfad);
            // A null table from ChangeDir means the rename did not go through; the label edit is
            // rolled back.
            if (docdatatable == null)
            {
                e.CancelEdit = true;
                return;
            }

            // The renamed folder is loaded while akt_dir still holds the relative path; it is then
            // made absolute again.
            akt_dir = dir;
            Dokumente.ZielVerzeichnis = dir;
            // SetDataTable is given the relative folder (RootDir plus subdir), the same form
            // AfterSelect passes.
            DocDataTable = Dokumente.SetDataTable(akt_dir);
            GetValues();

            // ko verzeichnisse werden nach dem Umbenennen ausgelesen
            akt_dir = this.ServerPfad + "\\" + dir;

            // subdir wird auf den neuen Wert gesetzt
            int d = this.RootDir.Length;
            // subdir becomes the new path without the root prefix, e.g. "17\A\C" minus "17" gives
            // "\A\C".
            subdir = dir.Remove(0, d);
        }

        /// <summary>
        /// Loads the records of the selected folder into the list. In multi-root mode it first
        /// switches the active root by name, then derives subdir and akt_dir from the node's
        /// FullPath.
        /// </summary>
        void dtv_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // The root node cannot be renamed; only its subfolders can.
            dtv.LabelEdit = (dtv.SelectedNode.Parent == null) ? false : true;

            // With several roots, the root node above the selection is matched by name against the
            // registered roots. On a match the control switches table, id, server path and
            // Dokumente to that root. If several entries match, the last one wins.
            if (IsNächsterKnoten)
            {
                // Walks up to the top-level node, whose text is the registered root name.
                TreeNode wurzel = dtv.SelectedNode;
                while (wurzel.Parent != null)
                    wurzel = wurzel.Parent;
                // When a child node is selected, the walked-up root is matched. When a root itself
                // is selected, its own text is matched.
                foreach (DatenFürAnzeigeFertigungArtikel i in arrdfafa)
                {
                    if (dtv.SelectedNode.Parent != null)
                    {
                        if (i.RootName == wurzel.Text)
                        {
                            this.rootname = i.RootName;
                            this.rootdir = i.DokumentID.ToString();
                            this.tablename = i.Tabelle;
                            this.docid = i.DokumentID;
                            this.serverpfad = i.Serverpfad;
                            this.dokumente = new Dokumentenverwaltung.Dokumente(i.Tabelle, i.DokumentID);
                        }
                    }
                    else
                    {
                        if (i.RootName == dtv.SelectedNode.Text)
                        {
                            this.rootname = i.RootName;
                            this.rootdir = i.DokumentID.ToString();
                            this.tablename = i.Tabelle;
                            this.docid = i.DokumentID;
                            this.serverpfad = i.Serverpfad;
                            this.dokumente = new Dokumentenverwaltung.Dokumente(i.Tabelle, i.DokumentID);
                        }
                    }
                }
                // Article document roots are read-only. Only a production order edit form unlocks
                // the tree and list again for other roots.
                if (this.TableName == "Artikeldokumente")
                {
                    lvDateien.Protected = true;
                    dtv.Protected = true;
                }
                else if (this.ParentForm.Name == "FertigungsauftragEditForm")
                {
                    lvDateien.Protected = false;
                    dtv.Protected = false;
                }
            }
            // FullPath starts with the root text. Example: "Root\A\B" gives i1 = 4, subdir "\A\B"
            // and akt_dir ServerPfad\17\A\B when RootDir is "17".
            int i1 = dtv.SelectedNode.FullPath.IndexOf("\\");
            if (i1 == -1)
            {
                akt_dir = this.ServerPfad + "\\" + this.RootDir;
                subdir = "";
            }
            else
            {
                subdir = dtv.SelectedNode.FullPath.Remove(0, i1);
                akt_dir = this.ServerPfad + "\\" + this.RootDir + subdir;
            }
            // Without a root folder the records are read through SetDataTableNull instead of
            // SetDataTable.
            if (this.RootDir == "")
                DocDataTable = Dokumente.SetDataTableNull(this.RootDir + subdir);
            else
                DocDataTable = Dokumente.SetDataTable(this.RootDir + subdir);
            GetValues();
        }

        /// <summary>
        /// Deletes the selected folder after confirmation, with its files and records through
        /// Dokumente.KillDirectory. It then rebuilds the tree and selects the top node.
        /// </summary>
        void dtv_OnLoeschen(object sender, TreeViewEditEventArgs e)
        {
            // Bestätigungsdialog vorher!!
            if (MessageBox.Show(this, Sprachtools.Translate("Möchten Sie diesen Ordner wirklich löschen?"), Sprachtools.Translate("Löschen"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    // Moves a temporary root to its id folder first, so the path built below uses
                    // the final RootDir.
                    if (docid == 0)
                        DoItWithoutDocID();
                    else
                        DoIt();
                    // e.Text is the node path; the part after the root name is appended to RootDir
                    // to get the relative folder, e.g. "Root\A" becomes "17\A".
                    int i = e.Text.IndexOf("\\");
                    akt_dir = this.RootDir;
                    if (i != -1)
                        akt_dir += e.Text.Remove(0, i);
                    // KillDirectory receives both the relative folder for the records and the
                    // absolute folder on disk, and returns the table to use afterwards.
                    DocDataTable = Dokumente.KillDirectory(akt_dir, this.ServerPfad + "\\" + akt_dir, this.DocDataTable);
                    lvDateien.Empty();
                    // With akt_dir null, adding and dropping files stop early until a node is
                    // selected again.
                    akt_dir = null; // nachdem das Verzeichnis gelöscht wurde, ist es nicht mehr existent

                    if (IsNächsterKnoten)
                    {
                        // Production roots are loaded first with GetDirs(false), then article
                        // roots with GetDirs(true), so each root type gets its own flag.
                        foreach(DatenFürAnzeigeFertigungArtikel d in arrdfafa)
                        {
                            if(d.Tabelle == "Fertigungsdokumente")
                            {
                            dtv.SetDir = d.Serverpfad + "\\" + d.DokumentID.ToString();
                            dtv.SetRootName = d.RootName;
                            dtv.GetDirs(false);

                            }
                        }
                        foreach(DatenFürAnzeigeFertigungArtikel d in arrdfafa)
                        {
                            if(d.Tabelle == "Artikeldokumente")
                            {
                            dtv.SetDir = d.Serverpfad + "\\" + d.DokumentID.ToString();
                            dtv.SetRootName = d.RootName;
                            dtv.GetDirs(true);

                            }
                        }
                    }
                    else
                    {
                        dtv.GetDirs(false);
                    }
					// Selecting the top node raises AfterSelect, which reloads the list for that
					// node.
					dtv.SelectedNode = dtv.TopNode;
				}
				catch (Exception ex)
				{
					FenvitoEvents.Notification(ex);
				}
			}
		}

        /// <summary>
        /// Creates a new subfolder under the node in e.Text, using the first free name
        /// "VerzeichnisN", and reloads the tree.
        /// </summary>
        void dtv_OnNeu(object sender, TreeViewEditEventArgs e)
        {
            // Any temporary root is moved to its id folder first, so the new folder is created
            // inside the final root.
            if (docid == 0)
                DoItWithoutDocID();
            else
                DoIt();
            // The node path after the root name is appended to the root folder, e.g. "Root\A"
            // becomes ServerPfad\17\A.
            int i = e.Text.IndexOf("\\");
            if (i == -1)
            {
                akt_dir = this.ServerPfad + "\\" + this.RootDir;
            }
            else
            {
                akt_dir = this.ServerPfad + "\\" + this.RootDir;
                akt_dir += e.Text.Remove(0, i);
            }
            int def = 1;
            // The counter starts at 1 and rises past every existing name: if Verzeichnis1 and
            // Verzeichnis2 exist, Verzeichnis3 is created.
            string dir = akt_dir + "\\Verzeichnis" + def.ToString();
            while (System.IO.Directory.Exists(dir))
            {
                def += 1;
                dir = akt_dir + "\\Verzeichnis" + def.ToString();
            }
            System.IO.Directory.CreateDirectory(dir);

            // The tree is rebuilt the same way as after a delete: production roots, then article
            // roots in multi-root mode.
            if (IsNächsterKnoten)
            {
                foreach(DatenFürAnzeigeFertigungArtikel d in arrdfafa)
                {
                    if(d.Tabelle == "Fertigungsdokumente")
                    {
                        dtv.SetDir = d.Serverpfad + "\\" + d.DokumentID.ToString();
                        dtv.SetRootName = d.RootName;
                        dtv.GetDirs(false);

                    }
                }
                foreach(DatenFürAnzeigeFertigungArtikel d in arrdfafa)
                {
                    if(d.Tabelle == "Artikeldokumente")
                    {
                        dtv.SetDir = d.Serverpfad + "\\" + d.DokumentID.ToString();
                        dtv.SetRootName = d.RootName;
                        dtv.GetDirs(true);

                    }
                }
            }
            else
            {
                dtv.GetDirs(false);
            }
            dtv.SelectedNode = dtv.TopNode;
        }

        /// <summary>
        /// Creates a new "VerzeichnisN" folder directly under the root folder, whichever node is
        /// selected, then reloads the tree.
        /// </summary>
        void dtv_OnVerzeichnisErstellen(object sender, TreeViewEditEventArgs e)
        {
            if (docid == 0)
                DoItWithoutDocID();
            else
                DoIt();
            int def = 1;

            // Same numbering as in dtv_OnNeu, but always below ServerPfad\RootDir.
            string dir = this.ServerPfad + "\\" + this.RootDir + "\\Verzeichnis" + def.ToString();

            while (System.IO.Directory.Exists(dir))
            {
                def += 1;
                dir = this.ServerPfad + "\\" + this.RootDir + "\\Verzeichnis" + def.ToString();
            }
            System.IO.Directory.CreateDirectory(dir);

            if (IsNächsterKnoten)
            {
                foreach(DatenFürAnzeigeFertigungArtikel d in arrdfafa)
                {
                    if(d.Tabelle == "Fertigungsdokumente")
                    {
                        dtv.SetDir = d.Serverpfad + "\\" + d.DokumentID.ToString();
                        dtv.SetRootName = d.RootName;
                        dtv.GetDirs(false);

                    }
                }
                foreach(DatenFürAnzeigeFertigungArtikel d in arrdfafa)
                {
                    if(d.Tabelle == "Artikeldokumente")
                    {
                        dtv.SetDir = d.Serverpfad + "\\" + d.DokumentID.ToString();
                        dtv.SetRootName = d.RootName;
                        dtv.GetDirs(true);

                    }
                }
            }
            else
            {
                dtv.GetDirs(false);
            }
            dtv.SelectedNode = dtv.TopNode;
        }

        /// <summary>
        /// Starts renaming a folder. It points akt_dir at the folder and opens the label editor;
        /// the rename itself happens in dtv_AfterLabelEdit.
        /// </summary>
        void dtv_OnVerzeichnisUmbenennen(object sender, TreeViewEditEventArgs e)
        {
            if (docid == 0)
                DoItWithoutDocID();
            else
                DoIt();

            int i = e.Text.IndexOf("\\");
            if (i == -1)
            {
                akt_dir = this.ServerPfad + "\\" + this.RootDir;
            }
            else
            {
                // Example: e.Text "Root\A" gives akt_dir ServerPfad\17\A.
                akt_dir = this.ServerPfad + "\\" + this.RootDir + e.Text.Remove(0, i);
            }

            // The node is selected before BeginEdit so that AfterSelect has set subdir, which
            // AfterLabelEdit uses to build the new path.
            dtv.SelectedNode = e.Node;
            dtv.SelectedNode.BeginEdit();
        }

        /// <summary>
        /// Adds a document through DocDialog into the selected folder. On OK the record is stored
        /// with a target folder relative to the server path, the list is reloaded, and the new ID
        /// and path are noted.
        /// </summary>
        void lvDateien_ItemHinzufügen(object sender, ListViewEditEventArgs e)
        {
			// With no node selected the top node is used, which raises AfterSelect and sets
			// akt_dir.
			if (this.dtv.SelectedNode == null)
			{
				this.dtv.SelectedNode = dtv.TopNode;
			}
			// hier muss ein neues Dokument erstellt und hinzugefügt werden
			// eine neue Datasource muss erstellt werden
			// wenn kein Verzeichnis gewählt wurde wie vorher - programm läuft 
			// sonst würfelt er sich ein if durch usw --> nullprogram zu komplex, also
			// wenn kein knoten gewählt wurde, gebogen auf topnode
			if (akt_dir == null)
				return;

			// subdir is taken from the selected node's path, e.g. "Root\A\B" gives "\A\B".
			int i = dtv.SelectedNode.FullPath.IndexOf("\\");
			if (i == -1)
			{
				subdir = "";
			}
			else
			{
				subdir = dtv.SelectedNode.FullPath.Remove(0, i);
			}
            // Without a doc id the target folder is only the subfolder; otherwise it includes the
            // root folder, e.g. "17\A\B".
            if (docid == 0)
                Dokumente.ZielVerzeichnis = subdir;
            else
                Dokumente.ZielVerzeichnis = RootDir + subdir;

			// Kept to put the target folder back if the dialog is cancelled.
			string olddir = RootDir + subdir;

			// The dialog edits the shared Dokumente object in place; true opens it in add mode.
			using (DocDialog dlg = new DocDialog(Dokumente, true, this.ServerPfad))
			{
				dlg.ShowDialog(this);
				if (dlg.DialogResult == DialogResult.OK)
				{
					// DataSource muss geändert werden, akt_dir enthält schon das nötige
					// steht auf der Root--> keine Subdirs im Verzeichnis nötig
                    if (docid == 0)
                    {
                        // After a possible folder move the target is set again from the current
                        // values, because DoIt may have changed RootDir.
                        DoItWithoutDocID();
                        Dokumente.ZielVerzeichnis = subdir;
                    }
                    else
                    {
                        DoIt();
                        // Example: docid 17 and subdir "\A" give the target "17\A".
                        Dokumente.ZielVerzeichnis = docid + subdir;
                    }

                    // Writes the record into the current table; GetValues then shows it in the
                    // list.
                    Dokumente.Add(DocDataTable);
					GetValues();
					// Two entries are added per file, ID then path, so the list holds them as
					// alternating pairs.
					arrNeueDateien.Add(Dokumente.ID);
					arrNeueDateien.Add(Dokumente.Pfad);
				} // beenden des If "WennOK"
				else if (dlg.DialogResult == DialogResult.Cancel)
				{
					// whatever happens: Zielverzeichnis must be resettet
					Dokumente.ZielVerzeichnis = olddir;
				}
			} // beenden Of using

			// Raised after the dialog closes, whether it ended with OK or Cancel.
			if (this.contentchangedhandler != null)
				contentchangedhandler(this, new EventArgs());
		}
		/// <summary>
		/// Makes the clicked row's record current and builds its absolute path for delete, open and
		/// copy.
		/// </summary>
		void lvDateien_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // The placeholder row for adding a new item has no record in its Tag.
            if (lvDateien.NeuItem.Selected || lvDateien.SelectedIndices.Count <= 0) return;

			// The row's Tag holds the record that AddItems attached to it.
			Dokumente = (Dokumente)lvDateien.SelectedItems[0].Tag; 
			if (Dokumente != null && !this.lvDateien.NeuItem.Selected)
				akt_filename = ServerPfad + "\\" + RootDir + subdir + "\\" + Dokumente.Dateiname;
		}

		/// <summary>
		/// Deletes the selected file and its record after confirmation, then reloads the list.
		/// </summary>
		void lvDateien_ItemLöschen(object sender, ListViewEditEventArgs e)
		{
			if (MessageBox.Show(this, Sprachtools.Translate("Wollen Sie die Datei wirklich löschen?"), Sprachtools.Translate("Löschen"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				try
				{
					// The record comes from the first selected row; the disk path is akt_filename
					// from the last selection.
					Dokumente = (Dokumente)lvDateien.SelectedItems[0].Tag;

					// KillFile removes the record from the table given and the file at the given
					// path.
					Dokumente.KillFile(Dokumente.ID, akt_filename, DocDataTable);
					GetValues();
				}
				catch (Exception ex)
				{
					FenvitoEvents.Notification(ex);
				}
			}
		}
		/// <summary>
		/// Opens the selected record in DocDialog in edit mode and, on OK, writes the changed
		/// fields back to the table.
		/// </summary>
		void lvDateien_ItemBearbeiten(object sender, ListViewEditEventArgs e)
		{
			try
			{
				Dokumente = (Dokumente)lvDateien.SelectedItems[0].Tag;
				using (DocDialog dlg = new DocDialog(Dokumente, false, this.ServerPfad))
				{
					// man kann den Dialog auch erstellen, auch wenn keine datei offen/vorhanden ist
					// er prüft später nur.
					dlg.ShowDialog(this);
					if (dlg.DialogResult == DialogResult.OK)
					{
						// UpdateColumnValues stores the dialog's changes from the shared Dokumente
						// object into the table.
						Dokumente.UpdateColumnValues(DocDataTable);
						GetValues();
					}
				}
			}
			catch (Exception ex)
			{
				FenvitoEvents.Notification(ex);
			}
		}

        /// <summary>
        /// Opens the selected file with its associated program unless another user holds it. A free
        /// file is marked as in use, and the process is tracked so the lock is released when it
        /// exits.
        /// </summary>
        void lvDateien_ItemActivate(object sender, EventArgs e)
        {
            // The new-item row and an empty selection have nothing to open.
            if (lvDateien.NeuItem.Selected || lvDateien.SelectedItems.Count == 0) return;

            // akt_filename is only set after a row has been selected, so activation without a
            // prior selection does nothing.
            if (akt_filename != null)
            {
                // The first column holds the file name; it is joined with the selected folder.
                string filename = lvDateien.SelectedItems[0].SubItems[0].Text;

                akt_filename = this.akt_dir + "\\" + filename;

                if (File.Exists(akt_filename))
                {
                    // GetUser returns the ID of the user holding the file, 0 meaning nobody holds
                    // it.
                    int userId = Dokumente.GetUser(this.TableName, Dokumente.ID);
                    // The file opens when it is free or already held by the current user.
                    if (userId == Benutzerverwaltung.User.Current.ID || userId == 0)
                    {
                        try
                        {
                            // FileName is the document itself, so Start opens it with the program
                            // the shell associates with its type.
                            System.Diagnostics.Process p = new System.Diagnostics.Process();
                            p.StartInfo.FileName = akt_filename;
                            p.EnableRaisingEvents = true;
                            p.Exited += new EventHandler(proc_Exited);
                            // When no program can start the file, Start throws a Win32Exception,
                            // which is handled below by Execute.
                            p.Start();
                            try
                            {
                                // Reading Id throws InvalidOperationException when no process is
                                // attached; the file is then not tracked.
                                if (p.Id != 0)
                                    anwendungen.Add(p, new DocHolder(this, akt_filename, Dokumente.ID));
                            }
                            catch (System.InvalidOperationException)
                            {
                                ; // Es ist möglich das der Prozess schon wieder beendet ist.
                            }

                            // Only a free file opened in a tracked process is claimed; reopening
                            // one the user already holds leaves the lock as it is. The lock is
                            // released with SetUser(..., true) in UpdateListViewItem when the
                            // program exits.
                            if (userId == 0 && anwendungen.ContainsKey(p))
                                Dokumente.SetUser(Dokumente.ID, this.TableName, false);
                        }
                        catch (System.ComponentModel.Win32Exception)
                        {
                            // Fallback through ShellExecuteA, which can also ask the user to pick
                            // a program.
                            Execute(akt_filename, Dokumente.ID);
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                FenvitoEvents.Notification(ex);
                            }
                            catch (Exception ey)
                            {
                                FenvitoEvents.Notification(ey);
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            // The name of the user holding the file is looked up for the message.
                            using (DatabaseLibrary.DataReaderEx getUser = Benutzerverwaltung.User.Current.Datenbankverbindung.getResultReaderEx(
                                "SELECT aUserName FROM user WHERE UserID=" + userId))
                            {
                                // No matching user row means the lock points to a user who no
                                // longer exists.
                                if (getUser.Rows > 0)
                                {
                                    getUser.Read();
                                    MessageBox.Show(this, Sprachtools.Translate("Die Datei wird gerade von '{0}' bearbeitet.",
                                        (getUser[0]).ToString())
                                       , Sprachtools.Translate("Datei kann nicht geöffnet werden"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else  // kein userid gefunden?!
                                {
									// Releases the lock and runs this handler again, so the file
									// is opened by the normal path.
									Dokumente.SetUser(Dokumente.ID, this.TableName, true);
									lvDateien_ItemActivate(sender, e); // normalen ablauf starten
								}
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(this, ex.Message, Sprachtools.Translate("Fehler"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Lets proc_Exited marshal UpdateListViewItem onto the control's UI thread through Invoke.
        /// </summary>
        private delegate void UpdateListViewItemMethod(DocHolder docHolder);
        /// <summary>
        /// Runs on the UI thread after a tracked program exits. It releases the file lock, stores
        /// the file's new size and dates, updates the matching row and reloads the list.
        /// </summary>
        private void UpdateListViewItem(DocHolder docHolder)
        {
            // Locking the list serializes updates when several tracked programs exit close
            // together.
            lock (this.lvDateien)
            {
                try
                {
                    // The timer is paused while the table is written and enabled again in finally,
                    // even if an update throws.
                    TimerThreadManager.DisableTimer();

                    // The row of the file that was open is found by its ID: the selection may
                    // have moved on, or the list been reloaded, while the program ran.
                    ListViewItem lvi = null;
                    // If the ID occurs more than once, the last matching row is the one used.
                    foreach (ListViewItem item in lvDateien.Items)
                        if (item.Tag is Dokumente && ((Dokumente)item.Tag).ID == docHolder.ID)
                            lvi = item;
                    // If the row is no longer in the list, the current Dokumente object performs
                    // the update instead.
                    Dokumente dok = lvi != null ? (Dokumente)lvi.Tag : Dokumente;
                    // true releases the lock that was set with false when the file was opened.
                    dok.SetUser(docHolder.ID, this.TableName, true);
                    dok.UpdateFileValues(DocDataTable, docHolder);
                    // update listItem
                    if (lvi != null)
                    {
                        // Subitems 2, 4 and 5 are the size, created and changed columns, in the
                        // order LviAdd writes them.
                        lvi.SubItems[2].Text = dok.GetSize(docHolder.Filename);
                        lvi.SubItems[4].Text = dok.Erstellt.Date.ToShortDateString();
                        lvi.SubItems[5].Text = dok.Geaendert.Date.ToShortDateString();
                    }

                    GetValues();
                }
                finally
                {
                    TimerThreadManager.EnableTimer();
                }
            }
        }

        /// <summary>
        /// Exited handler for every tracked process, static so it works after the control is gone.
        /// It removes the process from the map and updates the document either through the live
        /// control or directly through DocHolder.
        /// </summary>
        private static void proc_Exited(object sender, EventArgs e)
        {
            Process proc = null;
            try
            {
                // Processes that are not in the map, such as those whose Id could not be read, are
                // ignored.
                proc = sender as Process;
                if (proc != null && anwendungen.ContainsKey(proc))
                {
                    DocHolder docHolder = anwendungen[proc];
                    // The entry is removed and the process disposed before the update, so the same
                    // exit is handled only once.
                    anwendungen.Remove(proc);
                    proc.Dispose();
                    
                    // An empty file name means there is nothing to update.
                    if (docHolder.Filename.Length > 0)
                    {
                        // Exited fires on a worker thread, so the list update is sent to the
                        // control's UI thread with Invoke.
                        if (docHolder.DocControl != null && !docHolder.DocControl.IsDisposed)
                            docHolder.DocControl.Invoke(new UpdateListViewItemMethod(docHolder.DocControl.UpdateListViewItem),
                                docHolder);
                        else
                        {
                            // Without a live control, DocHolder performs the update itself.
                            docHolder.UpdateAndClose();
                        }
                    }
                }
            }
            catch (InvalidOperationException) { ; }
        }
        #region CODE FÜR ANWENDUNGEN

        /// <summary>
        /// Opens a file through ShellExecuteA. If no program is associated, it offers to pick one,
        /// starts that program with the file as its argument, and tracks the process like
        /// lvDateien_ItemActivate. Returns the ShellExecute result, or 0 if the user declines.
        /// </summary>
        internal uint Execute(string command, int DocID)
        {
            // The desktop window serves as the parent of any window ShellExecute shows.
            uint parentHandle = GetDesktopWindow();

            // A null operation runs the file type's default action; 1 shows the window normally.
            uint ret = ShellExecuteA(parentHandle, null, command, null, null, 1);
            // Hat alles funktioniert?
            if (ret == 31) // == 2 für Datei nicht vorhanden, == 31 für keine Anwendung zugeordnet
            {
                // Only result 31 leads to this question; any other result is returned unchanged.
                if (MessageBox.Show(this, Sprachtools.Translate("Der Datei, welche geöffnet werden soll, ist keine Anwendung zugeordnet.\rMöchten sie diesem Dateityp eine Anwendung zugeordnen?"), "",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return (0);

                // The user chooses the program to open the file with.
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        Process p = new Process();
                        // The document path is passed as the program's argument.
                        p.StartInfo.Arguments = command;
                        p.StartInfo.FileName = dlg.FileName;
                        p.EnableRaisingEvents = true;
                        p.Exited += new EventHandler(proc_Exited);
                        p.Start();
                        try
                        {
                            // Tracked only when the process Id can be read, as in
                            // lvDateien_ItemActivate.
                            if (p.Id != 0)
                                anwendungen.Add(p, new DocHolder(this, command, DocID));
                        }
                        catch (System.InvalidOperationException) { ; }// Es ist möglich das der Prozess schon wieder beendet ist.
                    }
                }
            }

            // Values above 32 mean ShellExecute succeeded; smaller values are error codes.
            return (ret);
        }

        #endregion


        #endregion

    #endregion

		#region Eigener Kontruktor und Methoden

		#region EventHandlers
		/// <summary>
		/// Raised after files are added; not raised for delete, edit or rename.
		/// </summary>
		public event ContentChangedHandler contentchangedhandler;
		#endregion Eventhandlers

		/// <summary>
		/// Icon cache for the list; LviAdd assigns its small image list and takes icon indexes from
		/// it.
		/// </summary>
		private FileIcons icons = new FileIcons();    // Icons aller IndexE
		// In arrNeueDateien werden ID und Pfad der neu hinzugefügten Dokumente gespeichert.
		public ArrayList arrNeueDateien = new ArrayList();
		// Nächster Knoten-Datenaustausch
		// in der Liste sind die Stationsnamen, mit den dazugehörigen Pfaden im Serververzeichnis und den
		// Tabellennamen gespeichert, falls der nächster Knoten aktiviert ist
		List<DatenFürAnzeigeFertigungArtikel> arrdfafa = new List<DatenFürAnzeigeFertigungArtikel>();
		/// <summary>
		/// One registered root in multi-root mode: table, root node name, document id and server
		/// path. AfterSelect switches to these values when the root is chosen.
		/// </summary>
		private class DatenFürAnzeigeFertigungArtikel
		{
			private string tabelle;
			private string rootname;
			private int dokumentid;
			private string serverpfad;

			public DatenFürAnzeigeFertigungArtikel(string tabelle, string rootname, int dokumentid, string serverpfad)
			{
				this.tabelle = tabelle;
				this.rootname = rootname;
				this.dokumentid = dokumentid;
				// Trailing backslashes are removed so that the path joins in dtv_OnNeu and
				// dtv_OnLoeschen use exactly one separator.
				this.serverpfad = serverpfad.TrimEnd('\\');
			}

			public string Tabelle
			{
				get {return this.tabelle;}
			}

			public string RootName
			{
				get {return this.rootname;}
			}

			public int DokumentID
			{
				get {return this.dokumentid;}
			}

			public string Serverpfad
			{
				get {return this.serverpfad;}
			}

		}

		/// <summary>
		/// Builds the designer layout, adds the "open" and "copy to" context menu entries, and
		/// gives each list column its sort type.
		/// </summary>
		public DocControl()
		{
			InitializeComponent();
			arrNeueDateien.Clear();
			// Replaces the designer's activation action for the list.
			lvDateien.ItemActivateAktion = ItemActivateAktion.Keine;
			
			// ContextMenu
			open = new MenuItem(Sprachtools.Translate("Datei öffnen"), new EventHandler(this.lvDateien_ItemActivate));
			// The two entries are inserted at positions 1 and 2 of the list's existing context
			// menu.
			this.lvDateien.ContextMenu.MenuItems.Add(1, open);
			this.lvDateien.ContextMenu.Popup += new System.EventHandler(this.ContextMenu_Popup);
			copy = new MenuItem(Sprachtools.Translate("Datei kopieren nach"), new EventHandler(this.open_Klick));
			this.lvDateien.ContextMenu.MenuItems.Add(2, copy);
			this.lvDateien.ContextMenu.Popup += new System.EventHandler(this.ContextMenu_Popup);

			// The array is indexed by each header's Index, so every column keeps its type wherever
			// the designer placed it.
			FenvitoColumnTypes[] DataColumnTypes = new FenvitoColumnTypes[this.lvDateien.Columns.Count];
			DataColumnTypes[typ.Index]=FenvitoColumnTypes.STRING;
			DataColumnTypes[create.Index]=FenvitoColumnTypes.DATE;
			DataColumnTypes[size.Index]=FenvitoColumnTypes.EINHEIT;
			DataColumnTypes[dir.Index]=FenvitoColumnTypes.STRING;
			DataColumnTypes[fn.Index]=FenvitoColumnTypes.STRING;
			DataColumnTypes[change.Index]=FenvitoColumnTypes.DATE;
			DataColumnTypes[move.Index]=FenvitoColumnTypes.STRING;
			DataColumnTypes[source.Index]=FenvitoColumnTypes.STRING;
			DataColumnTypes[runat.Index]=FenvitoColumnTypes.DATE;
			DataColumnTypes[runto.Index]=FenvitoColumnTypes.DATE;
			DataColumnTypes[path.Index]=FenvitoColumnTypes.STRING;
			DataColumnTypes[dis.Index]=FenvitoColumnTypes.STRING;
			DataColumnTypes[pcname.Index]=FenvitoColumnTypes.STRING;
			DataColumnTypes[destinationpath.Index]=FenvitoColumnTypes.STRING;
			this.lvDateien.SetColumnTypes(DataColumnTypes);
			
			// splitter1 stays hidden; splitter2 inside panel1 separates tree and list.
			splitter1.Visible=false;
			dtv.Visible=true;
			// Remembered so that TreeViewVisible can restore this width after hiding the tree.
			oldDtvWidth = this.dtv.Width;
		}

		/// <summary>
		/// Any mouse button selects the clicked node, so tree context menu actions work on the node
		/// under the cursor.
		/// </summary>
		private void dtv_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
			dtv.SelectedNode = e.Node;
		}

		/// <summary>
		/// Initialisierungssequenz; hier wird ein dokumentenverzeichnis mit mehreren unterverzeichnissen und (eventuell) dateien ausgelesen, um es dann in einer treeview zur verfügung zu stellen
		/// </summary>
		/// <param name="TableName">Der Name der Metatabelle</param>
		/// <param name="Defaultid">ID der default-Pflege</param>
		/// <param name="Serverpfad">der Pfad zum Server</param>
		public void Initialize(string TableName, int Defaultid,string Serverpfad)
		{
			// Any exception during setup leaves the control protected instead of propagating.
			try 
			{	
				Initialize(TableName);
				serverpfad = Serverpfad;
            // A missing server path locks the control and shows an invalid placeholder node.
            if (!CheckServerPath(Serverpfad))
                return;
				// The id is appended with no separator, e.g. "S\" plus 5 gives "S\5", so the
				// caller's path needs a trailing backslash.
				defaultpfad = Serverpfad+Defaultid.ToString();
				if (!Directory.Exists(defaultpfad)) Directory.CreateDirectory(defaultpfad);
				defaultId = Defaultid;

                // The user's sort settings are loaded only when a user is signed in; Activate
                // tries again otherwise.
                if (Benutzerverwaltung.User.Current != null)
                {
                    lvDateien.Load_CustomSortColumn(Benutzerverwaltung.User.Current.Datenbankverbindung);
                    listviewInit = true;
                }
			}
			catch
			{
				Protected=true;
			}
		}

		/// <summary>
		/// Initialisierungssequenz; hier wird ein dokumentenverzeichnis mit mehreren unterverzeichnissen und (eventuell) dateien ausgelesen, um es dann in einer treeview zur verfügung zu stellen
		/// </summary>
		/// <param name="TableName">Der Name der Metatabelle</param>
		/// <param name="Serverpfad">der Pfad zum Server</param>
		public void Initialize(string TableName, string Serverpfad)
		{
			// Like the three-argument overload, but without a default id: the server path itself
			// is the default folder.
			try 
			{	
				Initialize(TableName);
				serverpfad = Serverpfad;
            if (!CheckServerPath(Serverpfad))
                return;
				// Here defaultpfad is the server path itself.
				defaultpfad = Serverpfad;
				if (!Directory.Exists(defaultpfad)) Directory.CreateDirectory(defaultpfad);

                if (Benutzerverwaltung.User.Current != null)
                {
                    lvDateien.Load_CustomSortColumn(Benutzerverwaltung.User.Current.Datenbankverbindung);
                    listviewInit = true;
                }
			}
			catch
			{
				Protected=true;
			}
		}

		/// <summary>
		/// Der Serverpfad muss bekanntgemacht werden, falls er sich geändert hat
		/// </summary>
		/// <param name="Serverpath">Der sich geänderte Serverpfad</param>
		/// <returns>Der Bestand des Serverpfades</returns>
		private bool CheckServerPath(string Serverpath)
		{
			// For a missing path the control is protected, and ProtectedSperre keeps a later
			// Protected = false from unlocking it.
			if (!System.IO.Directory.Exists(Serverpath))
			{
				Protected = true;
				ProtectedSperre = true;
				if (dtv.Nodes.Count > 0)
					dtv.Nodes.Clear();
			
				// The tree shows a single placeholder node in place of the folders.
				dtv.Nodes.Add(Sprachtools.Translate("<UNGÜLTIG>"));
				// An empty defaultpfad makes Empty keep this placeholder node in the tree.
				defaultpfad="";
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// Hier werden die überall wichtigen Variablen übernommen; Serverpfad wird in der <see cref="#Initialize(string,string)"/> mit prüfung übernommen
		/// </summary>
		/// <param name="TableName">Der Name der Metatabelle</param>
		public void Initialize(string TableName)
		{
			// Only the table is set; path checks are left to the other overloads.
			tablename=TableName;
		}

		/// <summary>
		/// hier wird das serverpfad-stammverzeichnis ausgelesen und in die Listview/Treeview-Steuerelemente geladen
		/// </summary>
		/// <param name="DID">Die Dokumenten-ID</param>
		/// <param name="RootName">der Name des Hauptknotens</param>
		public void Activate(int DID,string RootName)
		{
			// Tree and list are rebuilt only when the control was not yet activated or the id or
			// root name changed. GetDirs and the first-node selection run on every call.
			if (!CheckServerPath(ServerPfad))
			{
				return;
			}
			// Saves the column layout of the previous record, or loads the user's settings if that
			// has not happened yet.
			if (!activated || docid != DID || rootname != RootName)
			{
				this.lvDateien.Empty();

                try
                {
                    if (listviewInit)
                        lvDateien.SaveListViewColumns();
                    else if (Benutzerverwaltung.User.Current != null)
                    {
                        lvDateien.Load_CustomSortColumn(Benutzerverwaltung.User.Current.Datenbankverbindung);
                        listviewInit = true;
                    }
                }
                catch { }
				// rootdir is the id as text, e.g. DID 17 gives "17" and the folder ServerPfad\17.
				docid=DID;
				rootdir = DID.ToString();
				rootname=RootName;

				// Without an id folder the documents go to a per-station temporary folder, e.g.
				// "tmp_ABC\"; DoIt later moves it to the id folder.
				if (!Directory.Exists(serverpfad+"\\"+rootdir))
				{
					// das zielverzeichnis (Root) existiert nicht, wird also im Temporärverzeichnis erstellt
					rootdir = "tmp_"+Benutzerverwaltung.User.Current.StationKey+"\\";

					// Das Verzeichnis kann trotzdem noch nicht existieren
					string x = ServerPfad+"\\"+rootdir;
					try
					{
						if (!Directory.Exists(x)) 
							Directory.CreateDirectory(x);
					}
					catch
					{ ; }
				
				}
				// die Variable member dokumente wird zu einem Dokument, welches die verfügbarenen attribute und methoden gesetzt hat

				dokumente = new Dokumente(tablename, DID);
				
				// The tree root becomes the record's folder on the server.
				dtv.SetDir = serverpfad+"\\"+rootdir;
				dtv.SetRootName = rootname;
				
			}	
			// In multi-root mode the directory loader receives true.
			dtv.GetDirs(IsNächsterKnoten);
			// Selecting the first node raises AfterSelect, which fills the list. A production
			// order form skips this and leaves the selection to itself.
			if (dtv.Nodes.Count != 0 
				&& this.ParentForm.Name != "FertigungsauftragFormular")
				dtv.SelectedNode = dtv.Nodes[0];
			// Set only after the tree is built; DoIt and DoItWithoutDocID throw while this is
			// false.
			activated=true;
				
		}

		/// <summary>
		/// hier wird das serverpfad-stammverzeichnis ausgelesen und in die Listview/Treeview-Steuerelemente geladen
		/// </summary>
		/// <param name="RootName">der Name des Hauptknotens</param>
		public void Activate(string RootName)
		{
			// Activates without a document id: the tree root is the server path itself.
			if (!CheckServerPath(ServerPfad))
			{
				return;
			}


			// Only a changed root name or a first activation triggers a rebuild.
			if (!activated 
				|| rootname != RootName)
			{
				this.lvDateien.Empty();

                try
                {
                    if (listviewInit)
                        lvDateien.SaveListViewColumns();
                    else if (Benutzerverwaltung.User.Current != null)
                    {
                        lvDateien.Load_CustomSortColumn(Benutzerverwaltung.User.Current.Datenbankverbindung);
                        listviewInit = true;
                    }
                }
                catch { }
				rootname=RootName;

				// If the server path does not exist, a per-station temporary folder is created as
				// in the id overload.
				if (!Directory.Exists(serverpfad+"\\"))
				{
					// das zielverzeichnis (Root) existiert nicht, wird also im Temporärverzeichnis erstellt
					rootdir = "tmp_"+Benutzerverwaltung.User.Current.StationKey+"\\";

					// Das Verzeichnis kann trotzdem noch nicht existieren
					string x = ServerPfad+"\\"+rootdir;
					try
					{
						if (!Directory.Exists(x)) 
							Directory.CreateDirectory(x);
					}
					catch
					{ ; }
				
				
				}
				// die Variable member dokumente wird zu einem Dokument, welches die verfügbarenen attribute und methoden gesetzt hat
				dokumente = new Dokumente(tablename);
				
				// The tree is rooted at the server path with a trailing backslash.
				dtv.SetDir = serverpfad+"\\";
				dtv.SetRootName = rootname;
				
			}	
			// As in the id overload, the tree is reloaded and the first node selected on every
			// call.
			dtv.GetDirs(IsNächsterKnoten);
			if (dtv.Nodes.Count != 0 
			&& this.ParentForm.Name != "FertigungsauftragFormular")
				dtv.SelectedNode = dtv.Nodes[0];
			activated=true;
				
		}

		/// <summary>
		/// Übernimmt Serverpfad und Defaultpfad, dann startet activate
		/// </summary>
		/// <param name="DID">Die Dokumenten-ID</param>
		/// <param name="RootName">der Name des Hauptknotens</param>
		/// <param name="Serverpfad">der Pfad auf den Server</param>
		/// <param name="Defaultid">Die Defaultid</param>
		public void Activate(int DID, string RootName, string Serverpfad, int Defaultid)
		{
			// Checks the new path before storing it, so an invalid path leaves the old server path
			// unchanged.
			if (!CheckServerPath(Serverpfad))
			{
				return;
			}
			
			serverpfad = Serverpfad;
			// Same concatenation as Initialize: the id is appended without a separator.
			defaultpfad = Serverpfad+Defaultid.ToString();
			if (!Directory.Exists(defaultpfad)) Directory.CreateDirectory(defaultpfad);
			// This overload's checks run first; Activate(int, string) then checks the stored path
			// again and builds the tree.
			Activate(DID,RootName);
			defaultId = Defaultid;
			activated=true;
		}
		/// <summary>
		/// Die Informationen für den nächsten Knoten Datenaustausch werden auch ausgelesen 
		/// und für spätere verwendung aufbewahrt. activate startet auch
		/// </summary>
		/// <param name="DID">Die Dokumenten-ID</param>
		/// <param name="RootName">der Name des Hauptknotens</param>
		/// <param name="Serverpfad">der Pfad auf den Server</param>
		/// <param name="Defaultid">Die Defaultid</param>
		/// <param name="IsNächsterKnoten">bool ob ein nächster Knoten überprüft werden soll oder nicht</param>
		public void Activate(int DID, string RootName, string Serverpfad, int Defaultid, bool IsNächsterKnoten)
		{
			// The current tablename is stored with the root, so Initialize must set the right
			// table before this call.
			DatenFürAnzeigeFertigungArtikel dfafa = new DatenFürAnzeigeFertigungArtikel(tablename, RootName, DID, Serverpfad);
			// A root with the same table, name, id and path is registered only once, however often
			// Activate is called.
			if (!arrdfafa.Exists(delegate(DatenFürAnzeigeFertigungArtikel x)
				{
					return x.Tabelle == dfafa.Tabelle && x.RootName == dfafa.RootName
						&& x.DokumentID == dfafa.DokumentID && x.Serverpfad == dfafa.Serverpfad;
				}))
				arrdfafa.Add(dfafa);
			
			// The flag must be set before the activation below, which passes it to GetDirs.
			this.IsNächsterKnoten = IsNächsterKnoten;
			Activate(DID, RootName, Serverpfad, Defaultid);
		}

		/// <summary>
		/// ohne doc id wird keine Doc-ID gespeichert --> kein Doc (Doc = 0)
		/// </summary>
		public void DocidUndPfadZurücksetzen()
		{
			// With docid 0 the handlers use DoItWithoutDocID, and an empty root name makes the
			// next Activate rebuild.
			docid = 0;
			rootname = "";
		}
			
		/// <summary>
		/// ändert die docid und das wurzelverzeichnis sowie die verweise in den datenbanken: enthalten im formular bei edit
		/// wird vor allem für neue objekte verwendet: solange keine id existiert, muss das Verzeichnis im Temporärverzeichnis liegen
		/// </summary>
		private void DoIt()
		{
			// Requires a prior Activate; otherwise an exception is thrown.
			if (!activated) throw new FenvitoIllegalOperationException(Sprachtools.Translate("Doccontrol nicht initialisiert"));
			// Target folder for the record, e.g. ServerPfad\17 for docid 17.
			string wantedpath = this.ServerPfad + "\\" + docid; // wert kommt aus dokumentenverwaltung
			// keine bewegung wenn bereits eine id für das Verzeichnis existiert
			// docid muss groesser null sein
			// defaultpfad ist das Verzeichnis im Serverpfad für die Stammanzeige --> keine Dokumente im Stammanzeigeverz = Stammanzeigeverz
			if ((ServerPfad + "\\" + RootDir != wantedpath) && (wantedpath != defaultpfad))
			{
				// Moves e.g. ServerPfad\tmp_ABC to ServerPfad\17. Directory.Move throws if the
				// target already exists, and the exception reaches the calling handler.
				Directory.Move(ServerPfad + "\\" + RootDir, wantedpath);
				// Tree root and current folder follow the moved folder so that later paths point
				// to it.
				rootdir = docid.ToString();
				dtv.SetDir = ServerPfad + "\\" + RootDir;
				akt_dir = ServerPfad + "\\" + RootDir;
			}
		}

		/// <summary>
		/// ändert die docid und das wurzelverzeichnis sowie die verweise in den datenbanken: enthalten im formular bei edit
		/// wird vor allem für neue objekte verwendet: solange keine id existiert, muss das Verzeichnis im Temporärverzeichnis liegen
		/// </summary>
		private void DoItWithoutDocID()
		{
			// Same precondition as DoIt.
			if (!activated) throw new FenvitoIllegalOperationException(Sprachtools.Translate("Doccontrol nicht initialisiert"));
			// The target for records without an id is the server path itself, with a trailing
			// backslash.
			string wantedpath = this.ServerPfad + "\\";
			// keine bewegung wenn bereits eine id für das Verzeichnis existiert
			// defaultpfad ist das Verzeichnis im Serverpfad für die Stammanzeige --> keine Dokumente im Stammanzeigeverz = Stammanzeigeverz
			if ((this.ServerPfad + "\\" + RootDir != wantedpath) && (wantedpath != defaultpfad))
			{
				// Moves the root folder to the target when it is neither the same folder nor the
				// default folder.
				Directory.Move(this.ServerPfad + "\\" + RootDir, wantedpath);
				// With docid 0 the root folder name becomes "0".
				rootdir = docid.ToString();
				dtv.SetDir = ServerPfad + "\\" + RootDir;
				akt_dir = ServerPfad + "\\" + RootDir;
			}
		}


		/// <summary>
		/// True after the first successful Activate; DoIt and DoItWithoutDocID need it.
		/// </summary>
		public bool Activated
		{
			get 
			{
				return activated;
			}
		}
		
		
		/// <summary>
		/// lösche ein Dokumenteverzeichnis, falls dessen ID = nicht Standardanzeigeverzeichnis (DID)
		/// </summary>
		/// <param name="DID">der Knoten, nachdem geguckt wird</param>
		public void KillColumn(int DID)
		{
			// The default id's folder is never removed; any other id is deleted through KillDid.
			if (DID != defaultId)
				Dokumentenverwaltung.Dokumente.KillDid(DID, TableName, ServerPfad + "\\" + RootDir, true);
			
		}

		public string RootName
		{
			get
			{
				return rootname;
			}
		}
		
		/// <summary>
		/// Created lazily for the current table and id when nothing has set it yet.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Dokumentenverwaltung.Dokumente Dokumente
		{
			get
			{
				
				// GetValues sets this to null before each row, so a read in between would create a
				// fresh object.
				if (dokumente == null)
					dokumente = new Dokumentenverwaltung.Dokumente(TableName, docid);
				return dokumente;
			}
			set
			{
				dokumente = value;
			}
		}
		#region DESIGNER-GENERIERUNG

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.typ = new System.Windows.Forms.ColumnHeader();
            this.create = new System.Windows.Forms.ColumnHeader();
            this.size = new System.Windows.Forms.ColumnHeader();
            this.dir = new System.Windows.Forms.ColumnHeader();
            this.fn = new System.Windows.Forms.ColumnHeader();
            this.change = new System.Windows.Forms.ColumnHeader();
            this.move = new System.Windows.Forms.ColumnHeader();
            this.source = new System.Windows.Forms.ColumnHeader();
            this.runat = new System.Windows.Forms.ColumnHeader();
            this.runto = new System.Windows.Forms.ColumnHeader();
            this.path = new System.Windows.Forms.ColumnHeader();
            this.dis = new System.Windows.Forms.ColumnHeader();
            this.pcname = new System.Windows.Forms.ColumnHeader();
            this.destinationpath = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lvDateien = new WindowsControlLibrary.EditableListView();
            this.splitter2 = new WindowsControlLibrary.SpecialControls.FenvitoSplitter();
            this.dtv = new WindowsControlLibrary.SpecialControls.DirectoryTreeView(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // typ
            // 
            this.typ.Text = "Typ";
            // 
            // create
            // 
            this.create.Text = "Erstellt am";
            // 
            // size
            // 
            this.size.Text = "Größe";
            // 
            // dir
            // 
            this.dir.Text = "Verzeichnis";
            // 
            // fn
            // 
            this.fn.Text = "Dateiname";
            // 
            // change
            // 
            this.change.Text = "Geändert am";
            // 
            // move
            // 
            this.move.Text = "Status";
            // 
            // source
            // 
            this.source.Text = "Quelle";
            // 
            // runat
            // 
            this.runat.Text = "Gültig ab";
            // 
            // runto
            // 
            this.runto.Text = "Gültig bis";
            // 
            // path
            // 
            this.path.Text = "Pfad";
            // 
            // dis
            // 
            this.dis.Text = "Beschreibung";
            // 
            // pcname
            // 
            this.pcname.Text = "Computername";
            // 
            // destinationpath
            // 
            this.destinationpath.Text = "Zielverzeichnis";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lvDateien);
            this.panel1.Controls.Add(this.splitter2);
            this.panel1.Controls.Add(this.dtv);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(576, 328);
            this.panel1.TabIndex = 10;
            // 
            // lvDateien
            // 
            this.lvDateien.AllowColumnReorder = true;
            this.lvDateien.AllowDrop = true;
            this.lvDateien.BackColor = System.Drawing.SystemColors.Window;
            this.lvDateien.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.fn,
            this.dir,
            this.size,
            this.typ,
            this.create,
            this.change,
            this.move,
            this.source,
            this.runat,
            this.runto,
            this.path,
            this.dis,
            this.pcname,
            this.destinationpath});
            this.lvDateien.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvDateien.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lvDateien.FullRowSelect = true;
            this.lvDateien.GridLines = true;
            this.lvDateien.HideSelection = false;
            this.lvDateien.ItemActivateAktion = WindowsControlLibrary.ItemActivateAktion.Beabeiten;
            this.lvDateien.Location = new System.Drawing.Point(132, 0);
            this.lvDateien.Name = "lvDateien";
            this.lvDateien.Protected = false;
            this.lvDateien.Size = new System.Drawing.Size(444, 328);
            this.lvDateien.TabIndex = 2;
            this.lvDateien.UseCompatibleStateImageBehavior = false;
            this.lvDateien.View = System.Windows.Forms.View.Details;
            this.lvDateien.ItemLöschen += new WindowsControlLibrary.ListViewEditEventHandler(this.lvDateien_ItemLöschen);
            this.lvDateien.ItemHinzufügen += new WindowsControlLibrary.ListViewEditEventHandler(this.lvDateien_ItemHinzufügen);
            this.lvDateien.ItemActivate += new System.EventHandler(this.lvDateien_ItemActivate);
            this.lvDateien.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvDateien_DragDrop);
            this.lvDateien.SelectedIndexChanged += new System.EventHandler(this.lvDateien_SelectedIndexChanged);
            this.lvDateien.ItemBearbeiten += new WindowsControlLibrary.ListViewEditEventHandler(this.lvDateien_ItemBearbeiten);
            this.lvDateien.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvDateien_DragEnter);
            // 
            // splitter2
            // 
            this.splitter2.Location = new System.Drawing.Point(121, 0);
            this.splitter2.MinExtra = 80;
            this.splitter2.MinSize = 80;
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(11, 328);
            this.splitter2.TabIndex = 9;
            this.splitter2.TabStop = false;
            // 
            // dtv
            // 
            this.dtv.BackColor = System.Drawing.SystemColors.Window;
            this.dtv.Dock = System.Windows.Forms.DockStyle.Left;
            this.dtv.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dtv.HideSelection = false;
            this.dtv.Location = new System.Drawing.Point(0, 0);
            this.dtv.Name = "dtv";
            this.dtv.Protected = false;
            this.dtv.SetDir = null;
            this.dtv.SetRootName = null;
            this.dtv.Size = new System.Drawing.Size(121, 328);
            this.dtv.TabIndex = 1;
            this.dtv.OnVerzeichnisUmbenennen += new WindowsControlLibrary.SpecialControls.TreeViewEditEventHandler(this.dtv_OnVerzeichnisUmbenennen);
            this.dtv.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.dtv_AfterLabelEdit);
            this.dtv.OnLoeschen += new WindowsControlLibrary.SpecialControls.TreeViewEditEventHandler(this.dtv_OnLoeschen);
            this.dtv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.dtv_AfterSelect);
            this.dtv.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.dtv_NodeMouseClick);
            this.dtv.OnVerzeichnisErstellen += new WindowsControlLibrary.SpecialControls.TreeViewEditEventHandler(this.dtv_OnVerzeichnisErstellen);
            this.dtv.OnNeu += new WindowsControlLibrary.SpecialControls.TreeViewEditEventHandler(this.dtv_OnNeu);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(0, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 328);
            this.splitter1.TabIndex = 9;
            this.splitter1.TabStop = false;
            // 
            // DocControl
            // 
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Name = "DocControl";
            this.Size = new System.Drawing.Size(576, 328);
            this.Load += new System.EventHandler(this.DocControl_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion
		
		#region Logik Dokumentenmanagementsteuerelement
		#region interne DataSource-Methode

		private void SetColumnHeader()
		{
		}

		/// <summary>
		/// Fills a row's icon and subitems from a record, in the column order set in
		/// InitializeComponent.
		/// </summary>
		private void LviAdd(ListViewItem lvi, Dokumentenverwaltung.Dokumente d)
		{
			// Ensures the list uses the cache's images before an index is assigned.
			lvDateien.SmallImageList = icons.SmallImageList;
			// Uses the file's own icon if the file exists, otherwise the icon for its extension,
			// e.g. "*.pdf".
			if (File.Exists(d.ZielVerzeichnis + "\\" + d.Dateiname))
				lvi.ImageIndex = icons.GetIconIndex(d.ZielVerzeichnis + "\\" + d.Dateiname);
			else
				lvi.ImageIndex = icons.GetIconIndex("*." + d.Typ);

			// The first column, the file name, is the item text; subitems start with the folder.
			lvi.SubItems.Add(d.Verzeichnis);
			lvi.SubItems.Add(d.GetSize(d.ZielVerzeichnis + "\\" + d.Dateiname));
			lvi.SubItems.Add(d.Typ);
			lvi.SubItems.Add(d.Erstellt.Date.ToShortDateString());
			lvi.SubItems.Add(d.Geaendert.Date.ToShortDateString());
			lvi.SubItems.Add(d.Status());
			lvi.SubItems.Add(d.Quelle);
			lvi.SubItems.Add(d.Runat.Date.ToShortDateString());
			// An unset end date (MinValue) shows as an empty cell.
			if (d.Runto != null && d.Runto != DateTime.MinValue)
				lvi.SubItems.Add(d.Runto.Date.ToShortDateString());
			else
				lvi.SubItems.Add("");
			lvi.SubItems.Add(d.Pfad);
			lvi.SubItems.Add(d.Beschreibung);
			lvi.SubItems.Add(d.PcName);
			// The last column shows the absolute target folder.
			lvi.SubItems.Add(ServerPfad + "\\" + d.ZielVerzeichnis);
		}

		/// <summary>
		/// Adds a row for the current Dokumente record and tags it with that record. The row is
		/// colored by state: black for a valid file, orange for an expired one, red when the file
		/// is missing.
		/// </summary>
		private void AddItems()
		{
			ListViewItem lvi = new ListViewItem(Dokumente.Dateiname);
			lvi.Tag = Dokumente;
			// Article documents are shown in italics when they appear together with other roots.
			if (TableName == "Artikeldokumente" && IsNächsterKnoten)
				lvi.Font = new Font(lvi.Font, FontStyle.Italic);
			lvDateien.Items.Add(lvi);

			// ZielVerzeichnis is relative to the server path, e.g. ServerPfad\17\A\report.pdf.
			string datei = ServerPfad + "\\" + Dokumente.ZielVerzeichnis + "\\" + Dokumente.Dateiname;
			if (File.Exists(datei))
			{
				FileInfo fi = new FileInfo(datei);
				Dokumente.Erstellt = new FenvitoDate(fi.CreationTime);
				Dokumente.Geaendert = new FenvitoDate(fi.LastWriteTime);
				Dokumente.Groese = fi.Length;
				LviAdd(lvi, Dokumente);
				// Expired means an end date before today that is set (not MinValue).
				if (Dokumente.Runto.Date < DateTime.Today && Dokumente.Runto.Date != DateTime.MinValue)
				{
					lvDateien.Items[lvDateien.Items.Count - 1].ForeColor = Color.Orange;
					toolTip1.SetToolTip(lvDateien, Sprachtools.Translate("Gültigkeit der Datei Überschritten!!!"));
					return;
				}
				// The tooltip belongs to the whole list, so the last row added decides its text.
				lvDateien.Items[lvDateien.Items.Count - 1].ForeColor = Color.Black;
				toolTip1.SetToolTip(lvDateien, Sprachtools.Translate("{0}\\{1}", RootName, Dokumente.Dateiname));
				return;
			}

			// Missing files are still listed with their stored values, but shown in red.
			LviAdd(lvi, Dokumente);
			lvDateien.Items[lvDateien.Items.Count - 1].ForeColor = Color.Red;
			toolTip1.SetToolTip(lvDateien, Sprachtools.Translate("Datei nicht Vorhanden"));
		}

		/// <summary>
		/// Rebuilds the list from DocDataTable, one new Dokumente object per row, with painting
		/// suspended until all rows are added.
		/// </summary>
		private void GetValues()
		{
			lvDateien.BeginUpdate();
			lvDateien.Empty();
			// Reading starts at the first row and stops at EOF; an empty table leaves the list
			// empty.
			DocDataTable.First();
			DataRecordEx record = (DataRecordEx)DocDataTable;
			while (!DocDataTable.EOF)
			{
				Dokumente = null;
				Dokumente = new Dokumentenverwaltung.Dokumente();
				// Counts the "=" signs in the table's query: with two or more, the gap between the
				// first and last is positive and the doc id is read too; with exactly one, only
				// the target folder is read; with none, neither is read.
				int abstand = DocDataTable.Query.LastIndexOf("=") - DocDataTable.Query.IndexOf("=");
				if (abstand > 0)
				{
					Dokumente.Did = record.GetInt32("Dokumentenid");
					// Forward slashes in stored paths become backslashes so they join with the
					// Windows paths used elsewhere.
					Dokumente.ZielVerzeichnis = record.GetString("aZielVerzeichnis").Replace("/", "\\");
				}
				else if (DocDataTable.Query.Contains("="))
				{
					Dokumente.ZielVerzeichnis = record.GetString("aZielVerzeichnis").Replace("/", "\\");
				}
				Dokumente.Pfad = record.GetString("aPfad");
				Dokumente.Dateiname = record.GetString("aDateiName");
				Dokumente.Verzeichnis = record.GetString("aVerzeichnis");
				Dokumente.Typ = record.GetString("aTyp");
				Dokumente.Erstellt = record.GetFenvitoDate("DateErstellt");
				Dokumente.Geaendert = record.GetFenvitoDate("DateGeaendert");
				Dokumente.Groese = record.GetInt32("fpGroesse");
				Dokumente.Move = record.GetBoolean("bMove");
				Dokumente.Quelle = record.GetString("aQuelle");
				Dokumente.Beschreibung = record.GetString("aBeschreibung");
				Dokumente.Runat = record.GetFenvitoDate("dateRunAt");
				Dokumente.Runto = record.GetFenvitoDate("dateRunTo");
				Dokumente.PcName = record.GetString("aPcName");
				Dokumente.ID = record.GetInt32("id");
				Dokumente.DBTable = TableName;
				// AddItems reads the just-filled Dokumente object, so every field must be set
				// before this call.
				AddItems();
				DocDataTable.Next();
			}
			SetColumnHeader();
			lvDateien.EndUpdate();
		}

		/// <summary>
		/// Never null: returns "" when no path is set, and otherwise strips trailing backslashes
		/// and stores the trimmed value, e.g. "S\" becomes "S".
		/// </summary>
		private string ServerPfad
		{
			get
			{
                if (serverpfad == null) return "";
                serverpfad = serverpfad.TrimEnd('\\');
				return serverpfad;
			}

		}

		public string RootDir
		{
			get
			{
                if (rootdir == null) return "";
                // Strips the trailing backslash of a temporary root, e.g. "tmp_ABC\" is returned
                // as "tmp_ABC".
                rootdir = rootdir.TrimEnd('\\');
				return rootdir;		
			}
		}

		public string TableName
		{
			get{return tablename;}
		}

		#endregion

		#region getter/setter und weitere eigenschaften
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int DocID
		{
			get {return docid;}
		}

		/// <summary>
		/// die interne DataTable
		/// </summary>
		public FenvitoDataTable DocDataTable
		{
			// Replaced by folder selection, rename, delete and reloads; GetValues reads it from
			// the first row.
			get
			{
				return docdatatable;
			}
			set
			{
				docdatatable = value;
			}
		}

		
		#endregion Getter/Setter



		#region Control.IProtectable Members
		/// <summary>
		/// Read from the list's state. Setting it applies to both list and tree and turns label
		/// editing off while protected.
		/// </summary>
		public bool Protected
		{
			get
			{
				return lvDateien.Protected;
			}
			set
			{
				// After an invalid server path, unprotecting is ignored.
				if (!value && ProtectedSperre)
					return;
				// dataset wird nicht verändert, kann auch sein
				// dies wird gemacht, damit die dvg in "protected" mode
				// keine rechten klicks und drag&drops wahrnimmt
				lvDateien.Protected = value;
				dtv.Protected = value;
				dtv.LabelEdit = !value;

				// Selecting the tree only happens when it has nodes.
				if (dtv.TopNode != null)
					dtv.Select();
			}
		}

		/// <summary>
		/// used in Kommisionsauftrag to display, but not to edit changes
		/// </summary>
		public bool HalfProtected
		{
			get
			{
				return lvDateien.Protected;
			}
			set
			{
				// dataset wird nicht verändert, kann auch sein
				// dies wird gemacht, damit die dvg in "protected" mode
				// keine rechten klicks und drag&drops wahrnimmt
				lvDateien.Protected = value;
				// The tree gets the opposite state to the list, so folders stay usable while the
				// files are read-only.
				dtv.Protected = !value;
				dtv.LabelEdit = !value;

				if (dtv.TopNode != null)
					dtv.Select();
			}        
		}

		/// <summary>
		/// Hiding sets the tree's width to 0; showing restores the width from construction time.
		/// </summary>
		[System.ComponentModel.DefaultValue(true)]
		public bool TreeViewVisible
		{
			get
			{
				return (dtv.Width == 0)?false:true;
			}
			set
			{
				// The splitter is hidden with the tree so it cannot be dragged.
				if (value==false)
					dtv.Width=0;
				else
					dtv.Width= oldDtvWidth;
				splitter2.Visible = value;
			}
		}
		#endregion

		private void DocControl_Load(object sender, EventArgs e)
		{
			SetColumnHeader();
		}

		/// <summary>
		/// Clears the list and, unless the server path was invalid, the tree; the id is reset to 0.
		/// </summary>
		public void Empty()
		{
			lvDateien.Empty();
			// An empty defaultpfad is set by CheckServerPath, so the invalid placeholder node
			// stays visible.
			if (defaultpfad != "")
				dtv.Nodes.Clear();
			docid=0;
		}
		/// <summary>
		/// Opening and copying need a real file, not the placeholder row for new items.
		/// </summary>
		private void ContextMenu_Popup(object sender, EventArgs e)
		{
            if (lvDateien.NeuItem.Selected)
            {
				open.Enabled = false;
				this.copy.Enabled = false;
            }
            else
            {
				open.Enabled = true;
				this.copy.Enabled = true;
            }
		}

		/// <summary>
		/// Selects the top node, which loads its files, then gives the list the keyboard focus.
		/// </summary>
		public void SetFocus()
		{
			dtv.Select();
			dtv.SelectedNode = dtv.TopNode;
			lvDateien.Select();
			lvDateien.Focus();
		}

		/// <summary>
		/// Copies the selected file to a place the user chooses, overwriting an existing target.
		/// </summary>
		private void open_Klick(object sender, EventArgs e)
		{
			if (String.IsNullOrEmpty(akt_dir))
				return;

			// Needs a file that was selected earlier; nothing happens without one.
			string filename = Path.GetFileName(akt_filename);

			if (String.IsNullOrEmpty(filename))
				return;

			using (SaveFileDialog dlg = new SaveFileDialog())
			{
				dlg.AddExtension = true;
				dlg.FileName = filename;
				dlg.DefaultExt = Path.GetExtension(filename);
				
				// The filter offers the file's own type first: "report.pdf" gives "pdf-Dateien
				// (*.pdf)|*.pdf|" followed by all files.
				string f = Path.GetExtension(filename);
				string d = "";

				if (!String.IsNullOrEmpty(f))
				{
					f = f.Trim('.');

					if (!String.IsNullOrEmpty(f))
						d = String.Format("{0}-Dateien (*.{0})|*.{0}|", f);
				}

				dlg.Filter = d + "Alle Dateien (*.*)|*.*";

				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					try
					{
						// The copy overwrites the target; a failure is reported and the control
						// remains usable.
						File.Copy(akt_filename.Trim(), dlg.FileName.Trim(), true);
					}
					catch (Exception ex)
					{
						MessageBox.Show(this, Sprachtools.Translate("Die Datei '{0}' kann nicht kopiert werden: {1}", akt_filename, ex.Message)
									  , Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
			}
		}

		/// <summary>
		/// Lists the files in the selected folder on disk, optionally with its subfolders. Returns
		/// null when there is no document id or the folder does not exist.
		/// </summary>
		public List<Dokumentenverwaltung.DocControlDatensatz> GetAktuellenDocControlInhalt(bool mitUnterordnern)
		{
			// A record without an id has no own folder to list.
			if (docid == 0)
				return null;

			List<DocControlDatensatz> d = null;
			FileInfo[] i = null;
			if (Directory.Exists(this.akt_dir))
			{
				// With subfolders, every file below the folder is included; otherwise only the
				// folder's own files.
				if (mitUnterordnern)
					i = new DirectoryInfo(this.akt_dir).GetFiles("*", SearchOption.AllDirectories);
				else
					i = new DirectoryInfo(this.akt_dir).GetFiles("*", SearchOption.TopDirectoryOnly);
				d = new List<DocControlDatensatz>(i.Length);
				for (int j = 0; j < i.Length; j++)
					d.Add(new DocControlDatensatz(i[j]));
			}

			return d;
		}
		#endregion


        #region Copy and Cut in the ListView
        /// <summary>
        /// Paths dropped onto the list, kept between DragDrop and the copy or move menu click.
        /// </summary>
        string[] strFileName = null;
		/// <summary>
		/// Set by Activate; DoIt and DoItWithoutDocID check it.
		/// </summary>
		bool activated = false;

        /// <summary>
        /// Takes files dropped from the shell. A move drag offers a choice between copy and move in
        /// a menu; any other drag copies directly.
        /// </summary>
        private void lvDateien_DragDrop(object sender, DragEventArgs e)
        {
            strFileName = null;

            // Drops are ignored while the control is disabled or protected.
            if (e.Data.GetDataPresent(DataFormats.FileDrop) && Enabled && !Protected)
            {
                strFileName = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (strFileName == null || strFileName.Length == 0)
                    return;

				// The menu handlers read strFileName later, after this handler has returned.
				if (e.Effect == DragDropEffects.Move)
				{
					ContextMenu m = new ContextMenu();

					m.MenuItems.Add(new MenuItem(Sprachtools.Translate("Kopieren"), 
						new EventHandler(this.miKopieren_Click)));
					m.MenuItems.Add(new MenuItem(Sprachtools.Translate("Verschieben"), 
						new EventHandler(this.miVerschieben_Click)));
					
					// The menu opens at the drop point, converted to control coordinates.
					m.Show(this, this.PointToClient(new Point(e.X, e.Y)));
				}
				else
					this.miKopieren_Click(null, null);
            }
        }
        /// <summary>
        /// Bit 1 of KeyState is the left mouse button and bit 2 the right. A left drag (1) gives
        /// Copy, a right drag (2) gives Move; Ctrl adds 8, so 9 is still odd and copies.
        /// </summary>
        private void lvDateien_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop) && Enabled && !Protected &&
                (e.KeyState & 3) > 0)
                e.Effect = ((e.KeyState % 2) == 1) ? DragDropEffects.Copy : DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None;
        }

		/// <summary>
		/// Moves dropped files into the selected folder. Folders, offline, read-only and system
		/// files are refused. Each accepted file gets its own record, and all failures are shown
		/// together at the end.
		/// </summary>
		private void miVerschieben_Click(object sender, EventArgs e)
		{
			if (strFileName == null || strFileName.Length == 0)
				return;

			// Collects one line per failed file for a single report after the loop.
			string failedFiles = "";

			// neue dateien sollen immer in akt_dir geschrieben werden (bzw. in den ersten vorhandenen Knoten im dtv;
			if (dtv.SelectedNode == null)
			{
				dtv.SelectedNode = dtv.TopNode;
			}
			// wenn kein knoten gewählt wurde, gebogen auf topnode
			if (akt_dir == null)
				return;

			// subdir is derived from the selected node as in lvDateien_ItemHinzufügen.
			int i = dtv.SelectedNode.FullPath.IndexOf("\\");
			if (i == -1)
			{
				subdir = "";
			}
			else
			{
				subdir = dtv.SelectedNode.FullPath.Remove(0, i);
			}
			// Copy uses this as the folder to store the file in, before the id-based target is set
			// for the record.
			Dokumente.ZielVerzeichnis = RootDir + subdir;
			string olddir = RootDir + subdir;

            foreach (string file in strFileName)
            {
                try
                {
                    // The attributes are read from the trimmed path; a missing file throws here
                    // and counts as a general failure.
                    FileAttributes attributes = File.GetAttributes(file.Trim());
                    if ((attributes & FileAttributes.Directory) != 0)
                        throw new FenvitoException("Directory");
                    if ((attributes & FileAttributes.Offline) != 0)
                        throw new FenvitoException("Offline");
                    else if ((attributes & FileAttributes.ReadOnly) != 0)
                        throw new FenvitoException("ReadOnly");
                    else if ((attributes & FileAttributes.System) != 0)
                        throw new FenvitoException("System");

                    // Record fields come from the source file; the validity period starts today
                    // and has no end.
                    Dokumente.Pfad = file.Trim();
                    Dokumente.SetFileInformations();
                    // Marks the record as moved, not copied.
                    Dokumente.Move = true;
                    Dokumente.Quelle = file.Trim();
                    Dokumente.Beschreibung = "";
                    Dokumente.Runat = new FenvitoDate(DateTime.Now.Date);
                    Dokumente.Runto = new FenvitoDate(DateTime.MinValue);
                    // A false result from Copy is treated as a failure for this file.
                    if (!Dokumente.Copy(this.serverpfad))
                        throw new ApplicationException();

                    // As with the dialog: the root may be moved first, then the target becomes
                    // "17\A" or, without an id, the subfolder alone.
                    if (docid == 0)
                    {
                        DoItWithoutDocID();
                        Dokumente.ZielVerzeichnis = subdir;
                    }
                    else
                    {
						DoIt();
						Dokumente.ZielVerzeichnis = docid + subdir;
					}
					// Each file is stored and the list reloaded on its own, so earlier files stay
					// added if a later one fails.
					Dokumente.Add(DocDataTable);
					GetValues();
					arrNeueDateien.Add(Dokumente.ID);
					arrNeueDateien.Add(Dokumente.Pfad);

					// Raised once per added file.
					if (this.contentchangedhandler != null)
						contentchangedhandler(this, new EventArgs());
				}
				catch (Exception ee)
				{
					// The exception message tells which refusal applied, and each refusal adds its
					// own line.
					if (ee is FenvitoException)
					{
						if (ee.Message == "Directory")
						{
							failedFiles += Sprachtools.Translate("Verzeichnisse können nicht verschoben werden: {0}", file) + "\r\n";
						}
						if (ee.Message == "Offline")
						{
							failedFiles += Sprachtools.Translate("Datei aus Netzwerk kann nicht verschoben werden: {0}", file) + "\r\n";
						}
						if (ee.Message == "ReadOnly")
						{
							failedFiles += Sprachtools.Translate("Schreibgeschützte Datei wurde nicht verschoben: {0}", file) + "\r\n";
						}
						if (ee.Message == "System")
						{
							failedFiles += Sprachtools.Translate("Systemdatei wurde nicht verschoben: {0}", file) + "\r\n";
						}
					}
					else
					{
						failedFiles += Sprachtools.Translate("Datei konnte nicht verschoben werden: {0}", file) + "\r\n";
					}
				}
            } // foreach-loop

			// Failures are shown together in one dialog after all files are processed.
			if (failedFiles != "")
			{
				using (EventLogWindow l = new EventLogWindow(failedFiles, Sprachtools.Translate("Verschieben - aufgetretene Fehler")))
				{
					l.ShowDialog(this);
				}
			}

			// Cleared so the next drop starts with a fresh list.
			strFileName = null;
		}

		/// <summary>
		/// Copies dropped files into the selected folder, refusing folders and offline files.
		/// Read-only and system files are accepted here, unlike when moving.
		/// </summary>
		private void miKopieren_Click(object sender, EventArgs e)
		{
			if (strFileName == null || strFileName.Length == 0)
				return;

			string failedFiles = "";

			// neue dateien sollen immer in akt_dir geschrieben werden (bzw. in den ersten vorhandenen Knoten im dtv;
			if (dtv.SelectedNode == null)
			{
				dtv.SelectedNode = dtv.TopNode;
			}
			// wenn kein knoten gewählt wurde, gebogen auf topnode
			if (akt_dir == null)
				return;

			int i = dtv.SelectedNode.FullPath.IndexOf("\\");
			if (i == -1)
			{
				subdir = "";
			}
			else
			{
				subdir = dtv.SelectedNode.FullPath.Remove(0, i);
			}
			Dokumente.ZielVerzeichnis = RootDir + subdir;
			string olddir = RootDir + subdir;

            foreach (string file in strFileName)
            {
                try
                {
                    // A missing path throws here and is reported as a general copy failure.
                    FileAttributes attributes = File.GetAttributes(file.Trim());
                    if ((attributes & FileAttributes.Directory) != 0)
                        throw new FenvitoException("Directory");
                    // Only folders and offline files are refused when copying.
                    if ((attributes & FileAttributes.Offline) != 0)
                        throw new FenvitoException("Offline");

                    Dokumente.Pfad = file.Trim();
                    Dokumente.SetFileInformations();
                    Dokumente.Quelle = file.Trim();
                    // Marks the record as copied, so the source stays where it is.
                    Dokumente.Move = false;
                    Dokumente.Beschreibung = "";
                    Dokumente.Runat = new FenvitoDate(DateTime.Now.Date);
                    Dokumente.Runto = new FenvitoDate(DateTime.MinValue);
                    if (!Dokumente.Copy(this.serverpfad))
                        throw new ApplicationException();

                    // foreach has already taken the array, so clearing the field here does not
                    // stop the remaining files.
                    strFileName = null;
                    if (docid == 0)
                    {
                        DoItWithoutDocID();
                        Dokumente.ZielVerzeichnis = subdir;
                    }
                    else
                    {
                        DoIt();
                        Dokumente.ZielVerzeichnis = docid + subdir;
                    }

                    Dokumente.Add(DocDataTable);
                    GetValues();
                    arrNeueDateien.Add(Dokumente.ID);
                    arrNeueDateien.Add(Dokumente.Pfad);

					if (this.contentchangedhandler != null)
						contentchangedhandler(this, new EventArgs());
				}
				catch (Exception ee)
				{
					if (ee is FenvitoException)
					{
						if (ee.Message == "Directory")
						{
							failedFiles += Sprachtools.Translate("Verzeichnisse können nicht kopiert werden: {0}", file) + "\r\n";
						}
						if (ee.Message == "Offline")
						{
							failedFiles += Sprachtools.Translate("Datei aus Netzwerk kann nicht kopiert werden: {0}", file) + "\r\n";
						}
					}
					else
					{
						failedFiles += Sprachtools.Translate("Datei konnte nicht kopiert werden: {0}", file) + "\r\n";
					}
				}
            } // foreach-Loop

			// Failures are shown in one dialog after the loop, in the same way as when moving.
			if (failedFiles != "")
			{
				using (EventLogWindow l = new EventLogWindow(failedFiles, Sprachtools.Translate("Kopieren - aufgetretene Fehler")))
				{
					l.ShowDialog(this);
				}
			}
        }
        #endregion
		#endregion
	} // Ende Class DocControl
	#endregion
} // Ende Namespace

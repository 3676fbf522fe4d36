/*
 * Shows one document area of the program in a dialog and forwards the base form's toolbar commands
 * to the directory tree or the file list inside a hosted DocControl. The user constructor calls
 * Initialize2nd with the value 1, which selects the Mandanten documents. The constructor taking a
 * licence type and role calls it with 3, which selects the Rechnungswesen documents. Initialize2nd
 * also hooks the tree's AfterSelect and the list's SelectedIndexChanged events. These events set
 * the two focus flags that Neu, Bearbeiten and Löschen use to choose their target, and
 * UpdateButtons enables editing and deleting from the controls' actual Focused state.
 * DocControlDatensatz keeps the path parts of one file, taken from a FileInfo.
 */
using DatabaseLibrary;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Datenbindung;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using DatabaseLibrary.Base;
using CallaTia;

namespace WindowsControlLibrary.SpecialControls.Dokumentenverwaltung
{
    /// <summary>
    /// Übergangsklasse für die neuen Dokumente
    /// </summary>
    public class DocControlDialog : FenvitoBaseForm2
    {
        /// <summary>
        /// Both flags start false, so the three commands do nothing until one of the selection
        /// handlers has run; each handler sets its own flag and clears the other.
        /// </summary>
        protected bool focuseddtv, focusedlvdateien;

        /// <summary>
        /// Only builds the designer components, so docControl1 is neither initialized nor hooked to
        /// the selection handlers.
        /// </summary>
        public DocControlDialog()
            : base()
        {
        	// Dieser Aufruf ist für den Designer erforderlich.
			InitializeComponent();
        }

        public DocControlDialog(WindowsControlLibrary.Benutzerverwaltung.User user)
            : base(LizenzTyp.Reports, "00")
        {
            InitializeComponent();
            // The value 1 selects the Mandanten branch of the switch in Initialize2nd.
            Initialize2nd(user, 1);
        }

        public DocControlDialog(WindowsControlLibrary.Benutzerverwaltung.User user, LizenzTyp lizenztyp, string rolle)
            : base(lizenztyp, rolle)
        {
            InitializeComponent();
            // The value 3 selects the Rechnungswesen branch; the permission set created in
            // Initialize2nd still uses "00" and LizenzTyp.Reports, whatever was passed to the
            // base.
            Initialize2nd(user, 3);
        }

        private void Initialize2nd(WindowsControlLibrary.Benutzerverwaltung.User user, int nbArguments)
        {
            // Entsperrung nicht mehr notwendig
            InitFenvitoBaseClass(null, null, false);
            // dsPermSet is disposed in Dispose, even when disposing is false.
            dsPermSet = new DatensatzPermSet("00", LizenzTyp.Reports, false, this);

            focuseddtv = false; focusedlvdateien = false;

            DocPfad docpfad = new DocPfad(user);

            editiermodus = true;

            // Only 1 and 3 have cases; any other value skips Initialize and goes straight to
            // Activate.
            switch (nbArguments)
            {
                case 1:
                    {
                        this.Text = Sprachtools.Translate("Dokumente des Mandanten");
                        docControl1.Initialize("MandantenDokumente", docpfad.Mandanten);
                        break;
                    }
                case 3:
                    {
                        this.Text = Sprachtools.Translate("Rechnungswesendokumente");
                        docControl1.Initialize("RechnungswesenDokumente", docpfad.Rechnungswesen);
                        break;
                    }
            }

            // Runs only after the switch has passed a table name and path to Initialize.
            docControl1.Activate(user.Datenbankverbindung.Database);

            // The dialog is driven only through the toolbar commands, so the base form's OK,
            // Cancel and extend buttons are hidden.
            buAbbrechen.Visible = false;
            buOK.Visible = false;
            buErweitern.Visible = false;

            docControl1.dtv.AfterSelect += new TreeViewEventHandler(dtv_AfterSelect);
            docControl1.lvDateien.SelectedIndexChanged += new EventHandler(lvDateien_SelectedIndexChanged);
            ActiveControl = docControl1;
            docControl1.Focus();
        }

        /// <summary>
        /// With the tree as target, the choice depends on the selected node. With no node or the
        /// top node selected, a new directory is created; any other node triggers the tree's neu
        /// item. With the list as target, lvDateien.Neu runs.
        /// </summary>
        protected override void Neu()
        {
            // hier wurde <als Aktion>.SperrbarClick(); durch dessen Inhalt ersetzt, um zu vermeiden,
            // dass Schleife über definierte Check-Funktion

            if (!this.tsNeu.Enabled) { return; }
            // For example, if the top node is selected after an AfterSelect, this test fails and
            // VerzeichnisErstellen is clicked instead.
            if (focuseddtv && docControl1.dtv.SelectedNode != null && docControl1.dtv.SelectedNode != docControl1.dtv.TopNode)
            {
                docControl1.dtv.neu.PerformClick();
            }
            else if(focuseddtv)
            {
                docControl1.dtv.VerzeichnisErstellen.PerformClick();
            }
            else if(focusedlvdateien)
            {
                docControl1.lvDateien.Neu();
            }
        }

        /// <summary>
        /// Renames a non-top tree node, or edits the list item only when exactly one item is
        /// selected and it is not NeuItem.
        /// </summary>
        protected override void Bearbeiten()
        {
            if (!this.tsBearbeiten.Enabled) { return; }
            if (focuseddtv && docControl1.dtv.SelectedNode != null && docControl1.dtv.SelectedNode != docControl1.dtv.TopNode)
            {
                docControl1.dtv.VerzeichnisUmbenennen.PerformClick();
               
            }
            else if (focusedlvdateien && docControl1.lvDateien.SelectedItems.Count == 1 && docControl1.lvDateien.SelectedItems[0] != docControl1.lvDateien.NeuItem)
            {
                docControl1.lvDateien.Bearbeiten();
                
            }
        }

        /// <summary>
        /// Uses the same target test as Bearbeiten, so the delete item is never clicked for the top
        /// node or for NeuItem.
        /// </summary>
        protected override void Löschen()
        {
            if (!tsLöschen.Enabled) { return; }
            if (focuseddtv && docControl1.dtv.SelectedNode != null && docControl1.dtv.SelectedNode != docControl1.dtv.TopNode)
            {
                docControl1.dtv.loeschen.PerformClick();
            }
            else if (focusedlvdateien && docControl1.lvDateien.SelectedItems.Count == 1 && docControl1.lvDateien.SelectedItems[0] != docControl1.lvDateien.NeuItem)
            {
                docControl1.lvDateien.Löschen();
            }
        }


        protected override void UpdateButtons()
        {
            // Checks real focus, not the flags. For example, a focused list with one ordinary item
            // selected gives true, while two selected items or the NeuItem give false.
            bool bearbeitenloeschen = (docControl1.dtv.Focused && docControl1.dtv.SelectedNode != null && docControl1.dtv.SelectedNode != docControl1.dtv.TopNode && !docControl1.lvDateien.Focused) || (docControl1.lvDateien.Focused && docControl1.lvDateien.SelectedItems.Count == 1 && docControl1.lvDateien.SelectedItems[0] != docControl1.lvDateien.NeuItem && !docControl1.dtv.Focused);
            tsNeu.Enabled = true;
            tsBearbeiten.Enabled = bearbeitenloeschen;
            tsLöschen.Enabled = bearbeitenloeschen;
        }

        /// <summary>
        /// Always returns true, so no save prompt blocks closing the dialog.
        /// </summary>
        protected override bool Speicherabfrage()
        {
            return true;
        }

        /// <summary>
        /// Returns null because the dialog edits files and directories rather than a single data
        /// record.
        /// </summary>
        protected override IDatensatz Datensatz
        {
            get { return null; }
        }

        private void dtv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // UpdateButtons reads Focused, not the flags, so setting the flags afterwards does not
            // change its result.
            UpdateButtons();
            focuseddtv = true;
            focusedlvdateien = false;
        }

        private void lvDateien_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
            focusedlvdateien = true;
            focuseddtv = false;
        }
        private void dtv_GotFocus(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void lvDateien_GotFocus(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        #region Dispose
        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (dsPermSet != null) { dsPermSet.Dispose(); }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private System.ComponentModel.IContainer components;

        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocControlDialog));
            this.docControl1 = new DocControl();
            this.gbDocControl = new System.Windows.Forms.GroupBox();
            this.gbDocControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            this.imageList.Images.SetKeyName(4, "");
            this.imageList.Images.SetKeyName(5, "");
            this.imageList.Images.SetKeyName(6, "");
            this.imageList.Images.SetKeyName(7, "");
            this.imageList.Images.SetKeyName(8, "");
            this.imageList.Images.SetKeyName(9, "");
            this.imageList.Images.SetKeyName(10, "");
            this.imageList.Images.SetKeyName(11, "");
            this.imageList.Images.SetKeyName(12, "");
            this.imageList.Images.SetKeyName(13, "");
            this.imageList.Images.SetKeyName(14, "");
            this.imageList.Images.SetKeyName(15, "");
            this.imageList.Images.SetKeyName(16, "");
            this.imageList.Images.SetKeyName(17, "");
            this.imageList.Images.SetKeyName(18, "");
            this.imageList.Images.SetKeyName(19, "");
            this.imageList.Images.SetKeyName(20, "");
            // 
            // docControl1
            // 
            this.docControl1.DocDataTable = null;
            this.docControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.docControl1.HalfProtected = false;
            this.docControl1.Location = new System.Drawing.Point(3, 17);
            this.docControl1.Name = "docControl1";
            this.docControl1.Protected = false;
            this.docControl1.Size = new System.Drawing.Size(724, 334);
            this.docControl1.TabIndex = 0;
            // 
            // gbDocControl
            // 
            this.gbDocControl.Controls.Add(this.docControl1);
            this.gbDocControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDocControl.ForeColor = System.Drawing.Color.Black;
            this.gbDocControl.Location = new System.Drawing.Point(0, 45);
            this.gbDocControl.Name = "gbDocControl";
            this.gbDocControl.Size = new System.Drawing.Size(730, 354);
            this.gbDocControl.TabIndex = 46;
            this.gbDocControl.TabStop = false;
            this.gbDocControl.Text = "Dokumente";
            // 
            // DocControlDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(730, 399);
            this.Controls.Add(this.gbDocControl);
            this.Name = "DocControlDialog";
            this.Text = "Dokumente des Mandanten";
            this.Controls.SetChildIndex(this.buErweitern, 0);
            this.Controls.SetChildIndex(this.buOK, 0);
            this.Controls.SetChildIndex(this.buAbbrechen, 0);
            this.Controls.SetChildIndex(this.gbDocControl, 0);
            this.gbDocControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Protected, so derived dialogs can reach the tree and list as well.
        /// </summary>
        protected DocControl docControl1;
        private System.Windows.Forms.GroupBox gbDocControl;

    }


    /// <summary>
    /// zum heraussuchen von Datensätzen in der DB.
    /// </summary>
    public class DocControlDatensatz
    {
        /// <summary>
        /// Set only in the constructor and exposed read-only, so later changes to the file on disk
        /// are not reflected.
        /// </summary>
        private string fileFullName;
        private string fileName;
        private string dirName;
        private string extension;

        public DocControlDatensatz(System.IO.FileInfo datei)
        {
            fileFullName = datei.FullName;
            fileName = datei.Name;
            dirName = datei.DirectoryName;
            extension = datei.Extension;
        }

        public string FileFullName { get { return fileFullName; } }
        public string FileName { get { return fileName; } }
        public string DirName { get { return dirName; } }
        public string Extension { get { return extension; } }

        /// <summary>
        /// Returns the full path, so two objects for files with the same name in different
        /// directories still show differently.
        /// </summary>
        public override string ToString()
        {
            return FileFullName;
        }
    }
}

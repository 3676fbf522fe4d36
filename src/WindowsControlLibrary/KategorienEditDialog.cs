/*
 * Runs a two-pane editor for category trees: the left tree is the source and the right tree the
 * target, and each has its own type combo box, search box and next button. The active side is
 * stored only in the panels' background colours, through LinksAusgewählt, and toolbar buttons,
 * menu entries and function keys act on that side. Each tree keeps a flat pre-order list of its
 * nodes for searching, and every action that reloads a tree rebuilds that list, because the list
 * holds the old TreeNode objects. Copying goes from left to right, either one node at a time (a
 * button or a left-button drag) or as a whole branch. For a branch copy, PfadZusammenbauen first
 * encodes the visible source branch as a Text/Level path, and a replay loop then inserts that path
 * into the target tree.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FenvitoUtils;
using DatabaseLibrary.Core;
using WindowsControlLibrary.Cores;
using DatabaseLibrary.Datenbank.Instanziierung;
using System.Collections;
using DatabaseLibrary.Base;
using DatabaseLibrary;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Category editor dialog built on FenvitoBaseForm. It edits no single record, takes away the
	/// base form's OK, extend and cancel buttons and its save, discard and new toolbar buttons, and
	/// replaces the new button with a drop-down button.
	/// </summary>
	public class KategorienEditDialog : FenvitoBaseForm
	{
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolBarButton buNeuItems;
        private System.Windows.Forms.ContextMenu menuNeuContext;
        private System.Windows.Forms.MenuItem miNeueGruppe;
        private System.Windows.Forms.MenuItem miNeuerStamm;
        private KategorienTreeView tvGrouptree1;
        private KategorienComboBox cobKategorienTyp1;
        private FenvitoTextBox tbSuchen1;
        private FenvitoButton buNext1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private FenvitoButton buNext2;
        private KategorienComboBox cobKategorienTyp2;
        private FenvitoTextBox tbSuchen2;
        private KategorienTreeView tvGrouptree2;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private FenvitoButton buKategorieAllesKopieren;
        private FenvitoButton buKategorienEinzelkopieren;
        private System.Windows.Forms.ContextMenu menuDragDrop;
        private System.Windows.Forms.MenuItem miAllesKopieren;

        #region Member
        /// <summary>
        /// Flattened list of every node in tvGrouptree1 in pre-order, each parent before its
        /// children, with collapsed branches included. Suchen1 walks it by position, and
        /// buNext1_Click uses IndexOf on it to resume after the selected node.
        /// </summary>
        private IList nodeList1;
        /// <summary>
        /// Same list for tvGrouptree2, used by Suchen2 and buNext2_Click.
        /// </summary>
        private IList nodeList2;
        /// <summary>
        /// Search term for the left tree, trimmed and lower-cased in tbSuchen1_TextChanged. An
        /// empty value makes Suchen1 return false at once.
        /// </summary>
        private string suchText1 = "";
        private string suchText2 = "";
        /// <summary>
        /// True when the last search on that side found and selected a match. The next buttons then
        /// continue after the selected node; otherwise they start again from the first node.
        /// </summary>
        private bool ende1 = false, ende2 = false;
        /// <summary>
        /// Set in Init and cleared by the first Resize, so the stored window state is read from the
        /// database only once.
        /// </summary>
        private bool ErsterAufruf;
        /// <summary>
        /// Node taken from the source tree when a drag starts. A left-button drop copies its text,
        /// and the drop handler clears the field afterwards.
        /// </summary>
        private TreeNode PerDragNDropGewählterKnoten;
        /// <summary>
        /// True for a right-button drag. The drop then opens menuDragDrop instead of inserting, and
        /// both the drop handler and miAllesKopieren_Click reset the flag.
        /// </summary>
        private bool DragNDropAllesKopieren;
        /// <summary>
        /// Path string built by PfadZusammenbauen when a right-button drag starts, and replayed
        /// into the target by MarkieteKnotenstrukturKopieren.
        /// </summary>
        private string DragNDroppfadlinks = "";
        private int DragNDropTaglinks = 0;
        private TreeNode DragNDropOberKnoten;
        #endregion
        /// <summary>
        /// Disposes the designer container's components only on an explicit dispose, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Designer layout. Both trees allow drops, but only tvGrouptree1 handles ItemDrag and only
        /// tvGrouptree2 handles DragDrop and DragEnter, so drag and drop only works from left to
        /// right. Each search box wires both Enter and GotFocus to the same handler, so focusing it
        /// marks its side active.
        /// </summary>
        private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KategorienEditDialog));
            this.tvGrouptree1 = new WindowsControlLibrary.KategorienTreeView();
            this.cobKategorienTyp1 = new WindowsControlLibrary.KategorienComboBox();
            this.tbSuchen1 = new WindowsControlLibrary.FenvitoTextBox();
            this.buNext1 = new WindowsControlLibrary.FenvitoButton();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tvGrouptree2 = new WindowsControlLibrary.KategorienTreeView();
            this.label2 = new System.Windows.Forms.Label();
            this.buNext2 = new WindowsControlLibrary.FenvitoButton();
            this.cobKategorienTyp2 = new WindowsControlLibrary.KategorienComboBox();
            this.tbSuchen2 = new WindowsControlLibrary.FenvitoTextBox();
            this.panel = new System.Windows.Forms.Panel();
            this.buKategorieAllesKopieren = new WindowsControlLibrary.FenvitoButton();
            this.buKategorienEinzelkopieren = new WindowsControlLibrary.FenvitoButton();
            this.menuDragDrop = new System.Windows.Forms.ContextMenu();
            this.miAllesKopieren = new System.Windows.Forms.MenuItem();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // buAbbrechen
            // 
            this.buAbbrechen.Location = new System.Drawing.Point(604, 380);
            this.buAbbrechen.Size = new System.Drawing.Size(84, 27);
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
            this.imageList.Images.SetKeyName(15, "Info2.gif");
            this.imageList.Images.SetKeyName(16, "");
            this.imageList.Images.SetKeyName(17, "");
            this.imageList.Images.SetKeyName(18, "Historie.gif");
            this.imageList.Images.SetKeyName(19, "reload.gif");
            this.imageList.Images.SetKeyName(20, "lkw2.gif");
            // 
            // toolBar
            // 
            this.toolBar.Size = new System.Drawing.Size(709, 50);
            // 
            // buErweitern
            // 
            this.buErweitern.Location = new System.Drawing.Point(648, 380);
            this.buErweitern.Size = new System.Drawing.Size(37, 27);
            // 
            // buOK
            // 
            this.buOK.Location = new System.Drawing.Point(604, 380);
            this.buOK.Size = new System.Drawing.Size(84, 27);
            // 
            // tvGrouptree1
            // 
            this.tvGrouptree1.AllowDrop = true;
            this.tvGrouptree1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvGrouptree1.ImageIndex = 0;
            this.tvGrouptree1.LabelEdit = true;
            this.tvGrouptree1.Location = new System.Drawing.Point(4, 4);
            this.tvGrouptree1.Name = "tvGrouptree1";
            this.tvGrouptree1.SelectedImageIndex = 0;
            this.tvGrouptree1.Size = new System.Drawing.Size(336, 221);
            this.tvGrouptree1.Sorted = true;
            this.tvGrouptree1.TabIndex = 52;
            this.tvGrouptree1.User = null;
            this.tvGrouptree1.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvGrouptree1_AfterLabelEdit);
            this.tvGrouptree1.Enter += new System.EventHandler(this.tvGrouptree1_Enter);
            this.tvGrouptree1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvGrouptree1_ItemDrag);
            this.tvGrouptree1.DragOver += new System.Windows.Forms.DragEventHandler(this.tvGrouptree1_DragOver);
            // 
            // cobKategorienTyp1
            // 
            this.cobKategorienTyp1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cobKategorienTyp1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobKategorienTyp1.FormattingEnabled = true;
            this.cobKategorienTyp1.Location = new System.Drawing.Point(8, 44);
            this.cobKategorienTyp1.Name = "cobKategorienTyp1";
            this.cobKategorienTyp1.Size = new System.Drawing.Size(336, 23);
            this.cobKategorienTyp1.TabIndex = 51;
            this.cobKategorienTyp1.SelectedIndexChanged += new System.EventHandler(this.cobKategorienTyp1_SelectedIndexChanged);
            this.cobKategorienTyp1.Enter += new System.EventHandler(this.cobKategorienTyp1_Enter);
            // 
            // tbSuchen1
            // 
            this.tbSuchen1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSuchen1.Location = new System.Drawing.Point(52, 16);
            this.tbSuchen1.Name = "tbSuchen1";
            this.tbSuchen1.Size = new System.Drawing.Size(212, 21);
            this.tbSuchen1.TabIndex = 49;
            this.tbSuchen1.TextChanged += new System.EventHandler(this.tbSuchen1_TextChanged);
            this.tbSuchen1.GotFocus += new System.EventHandler(this.tbSuchen1_Enter);
            this.tbSuchen1.Enter += new System.EventHandler(this.tbSuchen1_Enter);
            // 
            // buNext1
            // 
            this.buNext1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buNext1.Enabled = false;
            this.buNext1.Image = ((System.Drawing.Image)(resources.GetObject("buNext1.Image")));
            this.buNext1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buNext1.Location = new System.Drawing.Point(268, 16);
            this.buNext1.Name = "buNext1";
            this.buNext1.Size = new System.Drawing.Size(76, 23);
            this.buNext1.TabIndex = 50;
            this.buNext1.Text = "Nächste";
            this.buNext1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.buNext1, "Klicken Sie hier, um zur nächsten zum Suchbegriff passenden Kategorie zu springen" +
                    ".");
            this.buNext1.UseVisualStyleBackColor = true;
            this.buNext1.Click += new System.EventHandler(this.buNext1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 15);
            this.label1.TabIndex = 51;
            this.label1.Text = "Suche";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.buNext1);
            this.groupBox1.Controls.Add(this.cobKategorienTyp1);
            this.groupBox1.Controls.Add(this.tbSuchen1);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(352, 301);
            this.groupBox1.TabIndex = 57;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Quelle";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.Highlight;
            this.panel1.Controls.Add(this.tvGrouptree1);
            this.panel1.Location = new System.Drawing.Point(4, 68);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(344, 229);
            this.panel1.TabIndex = 53;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox2.Controls.Add(this.panel2);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.buNext2);
            this.groupBox2.Controls.Add(this.cobKategorienTyp2);
            this.groupBox2.Controls.Add(this.tbSuchen2);
            this.groupBox2.Location = new System.Drawing.Point(356, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(352, 301);
            this.groupBox2.TabIndex = 58;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Ziel";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.tvGrouptree2);
            this.panel2.Location = new System.Drawing.Point(4, 68);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(344, 229);
            this.panel2.TabIndex = 54;
            // 
            // tvGrouptree2
            // 
            this.tvGrouptree2.AllowDrop = true;
            this.tvGrouptree2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvGrouptree2.ImageIndex = 0;
            this.tvGrouptree2.LabelEdit = true;
            this.tvGrouptree2.Location = new System.Drawing.Point(4, 4);
            this.tvGrouptree2.Name = "tvGrouptree2";
            this.tvGrouptree2.SelectedImageIndex = 0;
            this.tvGrouptree2.Size = new System.Drawing.Size(336, 221);
            this.tvGrouptree2.Sorted = true;
            this.tvGrouptree2.TabIndex = 52;
            this.tvGrouptree2.User = null;
            this.tvGrouptree2.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvGrouptree2_AfterLabelEdit);
            this.tvGrouptree2.Enter += new System.EventHandler(this.tvGrouptree2_Enter);
            this.tvGrouptree2.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvGrouptree2_DragDrop);
            this.tvGrouptree2.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvGrouptree2_DragEnter);
            this.tvGrouptree2.DragOver += new System.Windows.Forms.DragEventHandler(this.tvGrouptree2_DragOver);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 15);
            this.label2.TabIndex = 51;
            this.label2.Text = "Suche";
            // 
            // buNext2
            // 
            this.buNext2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buNext2.Enabled = false;
            this.buNext2.Image = ((System.Drawing.Image)(resources.GetObject("buNext2.Image")));
            this.buNext2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buNext2.Location = new System.Drawing.Point(268, 16);
            this.buNext2.Name = "buNext2";
            this.buNext2.Size = new System.Drawing.Size(76, 23);
            this.buNext2.TabIndex = 50;
            this.buNext2.Text = "Nächste";
            this.buNext2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.buNext2, "Klicken Sie hier, um zur nächsten zum Suchbegriff passenden Kategorie zu springen" +
                    ".");
            this.buNext2.UseVisualStyleBackColor = true;
            this.buNext2.Click += new System.EventHandler(this.buNext2_Click);
            // 
            // cobKategorienTyp2
            // 
            this.cobKategorienTyp2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cobKategorienTyp2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobKategorienTyp2.FormattingEnabled = true;
            this.cobKategorienTyp2.Location = new System.Drawing.Point(8, 44);
            this.cobKategorienTyp2.Name = "cobKategorienTyp2";
            this.cobKategorienTyp2.Size = new System.Drawing.Size(336, 23);
            this.cobKategorienTyp2.TabIndex = 51;
            this.cobKategorienTyp2.SelectedIndexChanged += new System.EventHandler(this.cobKategorienTyp2_SelectedIndexChanged);
            this.cobKategorienTyp2.Enter += new System.EventHandler(this.cobKategorienTyp2_Enter);
            // 
            // tbSuchen2
            // 
            this.tbSuchen2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSuchen2.Location = new System.Drawing.Point(52, 16);
            this.tbSuchen2.Name = "tbSuchen2";
            this.tbSuchen2.Size = new System.Drawing.Size(212, 21);
            this.tbSuchen2.TabIndex = 49;
            this.tbSuchen2.TextChanged += new System.EventHandler(this.tbSuchen2_TextChanged);
            this.tbSuchen2.GotFocus += new System.EventHandler(this.tbSuchen2_Enter);
            this.tbSuchen2.Enter += new System.EventHandler(this.tbSuchen2_Enter);
            // 
            // panel
            // 
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel.Controls.Add(this.groupBox1);
            this.panel.Controls.Add(this.groupBox2);
            this.panel.Location = new System.Drawing.Point(0, 40);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(708, 301);
            this.panel.TabIndex = 59;
            // 
            // buKategorieAllesKopieren
            // 
            this.buKategorieAllesKopieren.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buKategorieAllesKopieren.Location = new System.Drawing.Point(230, 360);
            this.buKategorieAllesKopieren.MaximumSize = new System.Drawing.Size(124, 40);
            this.buKategorieAllesKopieren.MinimumSize = new System.Drawing.Size(124, 40);
            this.buKategorieAllesKopieren.Name = "buKategorieAllesKopieren";
            this.buKategorieAllesKopieren.Size = new System.Drawing.Size(124, 40);
            this.buKategorieAllesKopieren.TabIndex = 60;
            this.buKategorieAllesKopieren.Text = "Alles Kopieren";
            this.buKategorieAllesKopieren.UseVisualStyleBackColor = true;
            this.buKategorieAllesKopieren.Click += new System.EventHandler(this.buKategorienAllesKopieren_Click);
            // 
            // buKategorienEinzelkopieren
            // 
            this.buKategorienEinzelkopieren.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buKategorienEinzelkopieren.Location = new System.Drawing.Point(354, 360);
            this.buKategorienEinzelkopieren.MaximumSize = new System.Drawing.Size(124, 40);
            this.buKategorienEinzelkopieren.MinimumSize = new System.Drawing.Size(124, 40);
            this.buKategorienEinzelkopieren.Name = "buKategorienEinzelkopieren";
            this.buKategorienEinzelkopieren.Size = new System.Drawing.Size(124, 40);
            this.buKategorienEinzelkopieren.TabIndex = 61;
            this.buKategorienEinzelkopieren.Text = "Einzelnes Kopieren";
            this.buKategorienEinzelkopieren.UseVisualStyleBackColor = true;
            this.buKategorienEinzelkopieren.Click += new System.EventHandler(this.buKategorienEinzelKopieren_Click);
            // 
            // miAllesKopieren
            // 
            this.miAllesKopieren.Index = -1;
            this.miAllesKopieren.Text = "Komplette gewählte Baumstruktur Kopieren";
            this.miAllesKopieren.Click += new System.EventHandler(this.miAllesKopieren_Click);
            // 
            // KategorienEditDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(709, 417);
            this.Controls.Add(this.buKategorienEinzelkopieren);
            this.Controls.Add(this.buKategorieAllesKopieren);
            this.Controls.Add(this.panel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(717, 444);
            this.Name = "KategorienEditDialog";
            this.Text = "Kategorien";
            this.Resize += new System.EventHandler(this.KategorienEditDialog_Resize);
            this.Controls.SetChildIndex(this.buErweitern, 0);
            this.Controls.SetChildIndex(this.buOK, 0);
            this.Controls.SetChildIndex(this.buAbbrechen, 0);
            this.Controls.SetChildIndex(this.toolBar, 0);
            this.Controls.SetChildIndex(this.panel, 0);
            this.Controls.SetChildIndex(this.buKategorieAllesKopieren, 0);
            this.Controls.SetChildIndex(this.buKategorienEinzelkopieren, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region Konstruktor
        /// <summary>
        /// Builds the dialog through Init and then puts the drop-down new button first in the
        /// toolbar. The insert must come after Init, because buNeuItems is only created there.
        /// </summary>
        public KategorienEditDialog (Benutzerverwaltung.User user)
            : base(CallaTia.LizenzTyp.Edit, "40")
		{
            Init();
            this.toolBar.Buttons.Insert(0, buNeuItems);
		}
		private void Init()
		{
			// The designer controls must exist before InitFenvitoBaseClass runs and before the
			// removals below touch them.
			InitializeComponent();
			InitFenvitoBaseClass(null, null, false);
            // Keeps the selection highlighted when a tree loses focus, so the source and target
            // selections stay visible while the user works in the other pane or clicks the copy
            // buttons.
            this.tvGrouptree1.HideSelection = false;
            this.tvGrouptree2.HideSelection = false;
            // Ok-,Erweitern und Abbruch-Button werden bei allgemeinen Kategorien nicht benötigt.
            this.Controls.Remove(this.buAbbrechen);
            // The extend and OK buttons are removed from the form as well, so the lower edge holds
            // only the two copy buttons.
            this.Controls.Remove(this.buErweitern);
            this.Controls.Remove(this.buOK);
            // Zum Verhindern der doppelten Einträge bzw. Fehler
            toolBar.Buttons.Remove(buVerwerfen);
            toolBar.Buttons.Remove(buSpeichern);
            toolBar.Buttons.Remove(buNeu);
            // Neuer Toolbarbutton bzw. Kontextmenüeintrag
            this.buNeuItems = new System.Windows.Forms.ToolBarButton("Neu");
            // The new button is a drop-down. Clicking the button itself goes to
            // OnToolbarButtonClick, while its menu offers a new node in the tree (miNeueGruppe) or
            // a new top-level node (miNeuerStamm).
            this.menuNeuContext = new System.Windows.Forms.ContextMenu();
            this.miNeueGruppe = new System.Windows.Forms.MenuItem();
            this.miNeuerStamm = new System.Windows.Forms.MenuItem();
            this.buNeuItems.DropDownMenu = this.menuNeuContext;
            this.buNeuItems.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.buNeuItems.ImageIndex = 0;
            this.buNeuItems.ToolTipText = "Erstellt einen neuen Datensatz";
            // miAllesKopieren is attached to a menu only here. menuDragDrop is shown after a
            // right-button drop on the target.
            this.menuDragDrop.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.miAllesKopieren});
            this.menuNeuContext.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.miNeueGruppe,this.miNeuerStamm});
            this.miNeueGruppe.Index = 0;
            this.miNeueGruppe.Text = "Neu";
            this.miNeuerStamm.Index = 1;
            this.miNeuerStamm.Text = "Neuer Stamm";
            this.miNeueGruppe.Click += new System.EventHandler(this.miNeueGruppe_Click);
            this.miNeuerStamm.Click += new System.EventHandler(this.miNeuerStamm_Click);

            // Comboboxen initialisieren
            cobKategorienTyp1.Fill();
            cobKategorienTyp2.Fill();

            // Tooltips anlegen
            System.Windows.Forms.ToolTip tt = new ToolTip();
            tt.SetToolTip(buKategorienEinzelkopieren, "Kopiert den markierten Knoten von der Quelle zum markiertem Ziel. " + "\r\n" + 
                      "Funktioniert auch per Drag & Drop in Verbindung mit der linken Maustaste.");
            System.Windows.Forms.ToolTip toolTip1_1 = new System.Windows.Forms.ToolTip();
            toolTip1_1.SetToolTip(this.buKategorieAllesKopieren, "Kopiert die gesammte markierte Baumstruktur von der Quelle zum Ziel." + "\r\n" + 
                      "Sollten verschiedene Knoten zugeklappt sein, so werden sie beim kopieren auch nicht berücksichtigt." + "\r\n" +
                      "Funktioniert auch über das Kontextmenü(Drag & Drop in Verbindung mit der rechten Maustaste).");
            // Both tree views' context menus lose the entry at index 8. Because the removal is by
            // position, it depends on the order in which the tree view builds its menu.
            tvGrouptree1.ContextMenu.MenuItems.Remove(tvGrouptree1.ContextMenu.MenuItems[8]);
            tvGrouptree2.ContextMenu.MenuItems.Remove(tvGrouptree2.ContextMenu.MenuItems[8]);
            // Focus ends in the left search box, and the left pane is then marked active
            // explicitly.
            tvGrouptree1.Focus();
            tbSuchen1.Focus();
            this.LinksAusgewählt = true;
            this.ErsterAufruf = true;
            // Gives both tree views a reference back to this dialog; AktualisiereAnderesTreeView
            // is internal and takes the changed tree as its argument.
            this.tvGrouptree1.KategorienEditDialog = this;
            this.tvGrouptree2.KategorienEditDialog = this;
            
		}
        /// <summary>
        /// Rebuilds the left search list in place, reusing the existing list object when there is
        /// one. It runs after every change that replaces or renames nodes, so searches never walk
        /// removed nodes or old texts.
        /// </summary>
        private void InitNodeList1()
        {
            if (nodeList1 != null)
            {
                nodeList1.Clear();
            }
            else
            {
                nodeList1 = new List<TreeNode>();
            }
            // Filling starts from the top-level nodes and recurses into all children.
            this.NodeListErstellen(tvGrouptree1.Nodes, nodeList1);
        }
        /// <summary>
        /// Same as InitNodeList1, for the right tree and nodeList2.
        /// </summary>
        private void InitNodeList2()
        {
            if (nodeList2 != null)
            {
                nodeList2.Clear();
            }
            else
            {
                nodeList2 = new List<TreeNode>();
            }
            this.NodeListErstellen(tvGrouptree2.Nodes, nodeList2);
        }
        /// <summary>
        /// No field stores the active pane. The getter reads panel1's background colour, so the
        /// left pane counts as active exactly when panel1 shows SystemColors.Highlight. The setter
        /// always colours one panel Highlight and the other Control. Each tree sits 4 pixels inside
        /// its 344 x 229 panel (336 x 221 at 4,4), so the active tree gets a visible 4-pixel frame.
        /// </summary>
        private bool LinksAusgewählt
        {
            get
            {
                return this.panel1.BackColor == SystemColors.Highlight;
            }
            set
            {
                if (value)
                {
                    panel1.BackColor = SystemColors.Highlight;
                    panel2.BackColor = SystemColors.Control;
                }
                else
                {
                    panel1.BackColor = SystemColors.Control;
                    panel2.BackColor = SystemColors.Highlight;
                }
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// The dialog has no single record to edit, so the base form gets null.
        /// </summary>
        protected override IDatensatz Datensatz
        {
            get
            {
                return null;
            }
        }
        #endregion
        #region Events
        /// <summary>
        /// Sends the rename, new and delete toolbar buttons to the active pane. Any other button
        /// falls through to the base form.
        /// </summary>
        protected override void OnToolbarButtonClick(ToolBarButtonClickEventArgs e)
        {
            if (e.Button == buBearbeiten)
            {
                if (LinksAusgewählt)
                {
                    this.tvGrouptree1.RenameSelected();
                }
                else
                {
                    this.tvGrouptree2.RenameSelected();
                }
            }
            else if (e.Button == this.buNeuItems)
            {
                if (this.LinksAusgewählt)
                {
                    this.KnotenEinfuegen1();
                }
                else
                {
                    this.KnotenEinfuegen2();
                }
               
            }
            else if (e.Button == buLöschen)
            {
                // For the delete button, only the active side's search list is rebuilt, and the
                // base handler is not called.
                if (LinksAusgewählt)
                {
                    InitNodeList1();
                }
                else
                {
                    InitNodeList2();
                }
            }
            else
                base.OnToolbarButtonClick(e);
        }

        /// <summary>
        /// Moves to the next match in the left tree. If the previous search matched, searching
        /// resumes after the selected node; if that finds nothing, or the previous search had
        /// failed, the second check starts again from the top, so the search wraps around. Example
        /// with the list R, A, A1, B and the term "a": A is found first; the next click starts
        /// after index 1 and finds A1; the next one starts after index 2, finds nothing and wraps
        /// back to A. Nothing happens while the tree has no selection.
        /// </summary>
        private void buNext1_Click(object sender, EventArgs e)
        {
            LinksAusgewählt = true;
            InitNodeList1();
            if (tvGrouptree1.SelectedNode != null && ende1)
            {
                ende1 = Suchen1(nodeList1.IndexOf(tvGrouptree1.SelectedNode));
            }
            // This check runs after the first one, so it also catches the case where the resumed
            // search has just set ende1 to false.
            if (tvGrouptree1.SelectedNode != null && !ende1)
            {
                ende1 = Suchen1(-1);
            }
            
        }

        /// <summary>
        /// Same as buNext1_Click, for the right tree, nodeList2 and ende2.
        /// </summary>
        private void buNext2_Click(object sender, EventArgs e)
        {
            LinksAusgewählt = false;
            InitNodeList2();
            if (tvGrouptree2.SelectedNode != null && ende2)
            {
                ende2 = Suchen2(nodeList2.IndexOf(tvGrouptree2.SelectedNode));
            }
            if (tvGrouptree2.SelectedNode != null && !ende2)
            {
                ende2 = Suchen2(-1);
            }
        }

        /// <summary>
        /// Reloads the left tree for the chosen category type with the current user, then rebuilds
        /// its search list from the new nodes.
        /// </summary>
        private void cobKategorienTyp1_SelectedIndexChanged(object sender, EventArgs e)
        {
            KategorienTyp typ;
            // Da ein Objekt vom Typus KategorieEntry, falls nicht voher die Überladene Methode aufgerufen wurde, zurück gegeben wird,
            // sollte dieser Cast gehen
            if (cobKategorienTyp1.SelectedValue is KategorieEntry)
            {
                 typ = ((KategorieEntry)cobKategorienTyp1.SelectedValue).KatTyp;
            }
            else
            {
                typ = (KategorienTyp)cobKategorienTyp1.SelectedValue;
            }
            tvGrouptree1.User = Benutzerverwaltung.User.Current;
            tvGrouptree1.Init(typ, -1);
            this.InitNodeList1();
        }
        /// <summary>
        /// Same as the left handler, for tvGrouptree2 and nodeList2.
        /// </summary>
        private void cobKategorienTyp2_SelectedIndexChanged(object sender, EventArgs e)
        {
            KategorienTyp typ;
            // Da ein Objekt vom Typus KategorieEntry, falls nicht voher die Überladene Methode aufgerufen wurde, zurück gegeben wird,
            // sollte dieser Cast gehen
            if (cobKategorienTyp2.SelectedValue is KategorieEntry)
            {
                typ = ((KategorieEntry)cobKategorienTyp2.SelectedValue).KatTyp;
            }
            else
            {
                typ = (KategorienTyp)cobKategorienTyp2.SelectedValue;
            }
            tvGrouptree2.User = Benutzerverwaltung.User.Current;
            tvGrouptree2.Init(typ, -1);
            this.InitNodeList2();
        }

        /// <summary>
        /// Entering any left-side control marks the left pane active; the matching handlers below
        /// do the same for the right side.
        /// </summary>
        private void tvGrouptree1_Enter(object sender, EventArgs e)
        {
            LinksAusgewählt = true;
        }
        private void cobKategorienTyp1_Enter(object sender, EventArgs e)
        {
            LinksAusgewählt = true;
        }
        private void tbSuchen1_Enter(object sender, EventArgs e)
        {
            LinksAusgewählt = true;
        }

        private void tvGrouptree2_Enter(object sender, EventArgs e)
        {
            LinksAusgewählt = false;
        }
        private void cobKategorienTyp2_Enter(object sender, EventArgs e)
        {
            LinksAusgewählt = false;
        }
        private void tbSuchen2_Enter(object sender, EventArgs e)
        {
            LinksAusgewählt = false;
        }

        /// <summary>
        /// Menu entry that calls New on the active tree, without reloading the other tree as
        /// KnotenEinfuegen1 and KnotenEinfuegen2 do.
        /// </summary>
        private void miNeueGruppe_Click(object sender, System.EventArgs e)
        {
            if (LinksAusgewählt)
            {
                tvGrouptree1.New();
            }
            else
            {
                tvGrouptree2.New();
            }            
        }
        /// <summary>
        /// Adds a top-level node named "Neuer Stamm" to the active tree, passing the ID of the type
        /// selected in that side's combo box.
        /// </summary>
        private void miNeuerStamm_Click(object sender, System.EventArgs e)
        {
            if (LinksAusgewählt)
            {
                tvGrouptree1.InsertNode("Neuer Stamm", ((KategorienTyp)cobKategorienTyp1.SelectedValue).ID);
            }
            else
            {
                tvGrouptree2.InsertNode("Neuer Stamm", ((KategorienTyp)cobKategorienTyp2.SelectedValue).ID);
            }
        }
        /// <summary>
        /// A rename changes node text, so the search list is rebuilt after every label edit.
        /// </summary>
        private void tvGrouptree1_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
        {
            this.InitNodeList1();
        }
        private void tvGrouptree2_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
        {
            this.InitNodeList2();
        }
        #endregion

        /// <summary>
        /// Lays out the two group boxes side by side inside panel and places the copy buttons
        /// beneath them.
        /// </summary>
        private void KategorienEditDialog_Resize(object sender, EventArgs e)
        {
            // On the first resize only, the panel is sized from the main window when this user's
            // stored window state for this program module is the maximised one. Later resizes keep
            // the panel's own size.
            if (this.ErsterAufruf)
            {
                string progmodul = dbConn.gettext(@"SELECT ProgrammModulID FROM ProgrammModul WHERE aModul='WindowsControlLibrary.KategorienEditDialog'");
                // When no module row is found, the window-state lookup is skipped.
                if (progmodul != null)
                {
                    string windowmax = dbConn.gettext("SELECT WindowState FROM UserWindows WHERE UserID=" + Benutzerverwaltung.User.Current.ID + " AND ProgrammModulID=" + progmodul);
                    if (windowmax == "34") // Maximiertes Fenster
                    {
                        // Example: a main-window client area of 1000 x 700 gives a panel of 995 x
                        // 580, since 700 - 700/7 - 20 = 580.
                        this.panel.Width = FenvitoBaseForm.MainWindow.ClientSize.Width - 5;
                        this.panel.Height = FenvitoBaseForm.MainWindow.ClientSize.Height - (FenvitoBaseForm.MainWindow.ClientSize.Height / 7) - 20;
                    }
                }
                // Cleared even when no module row or window state was found, so the database is
                // not queried again.
                this.ErsterAufruf = false;
            }
            // The width is split with integer division, and the right box takes the remainder.
            // Example: a panel width of 709 gives 709/2 - 2 = 352 for the left box and 710/2 - 2 =
            // 353 for the right box. The right box is placed at x = 356, so its right edge lands
            // at 709.
            this.groupBox1.Width = this.panel.Width / 2 - 2;
            this.groupBox1.Height = this.panel.Height;

            this.groupBox2.Width = (this.panel.Width + 1) / 2 - 2;
            this.groupBox2.Height = this.panel.Height;
            this.groupBox2.Location = new System.Drawing.Point(this.groupBox1.Width + 4, 0);
            // Both copy buttons sit 15 pixels below the panel. The left button ends 2 pixels
            // before the left box's right edge and the right button starts at the right box's left
            // edge, so the two buttons flank the gap between the boxes.
            this.buKategorieAllesKopieren.Top = this.panel.Bottom + 15;
            this.buKategorieAllesKopieren.Left = this.groupBox1.Right - this.buKategorieAllesKopieren.Size.Width - 2;
            this.buKategorienEinzelkopieren.Top = this.panel.Bottom + 15;
            this.buKategorienEinzelkopieren.Left = this.groupBox2.Left;
        }

        #region Methoden
        /// <summary>
        /// Empty override, so this dialog updates no button states and the base implementation is
        /// not called.
        /// </summary>
        protected override void UpdateButtons()
        {
        }

        /// <param name="tnc"></param>
        /// <param name="nodeList">Liste, die mit TreeNodes gefüllt wird. Sollte also typisiert sein </param>
        private void NodeListErstellen(TreeNodeCollection tnc, IList nodeList)
        {
            // Pre-order recursion: each node is added before its children, whether or not it is
            // expanded. When every node is expanded, list positions therefore follow the tree's
            // top-to-bottom order.
            foreach (TreeNode tn in tnc)
            {
                nodeList.Add(tn);
                this.NodeListErstellen(tn.Nodes, nodeList);
            }
        }
        /// <summary>
        /// Aktualisiert die Kategorien im Ziel, falls durch eine Aktion im Quelltreeview diese zu aktualisieren sind.
        /// Diese Methode wird ggf .aufgerufen.
        /// </summary>
        /// <param name="ktv">Dasjenige Treeview, was geändert wurde</param>
        internal void AktualisiereAnderesTreeView(KategorienTreeView ktv)
        {
            // Reloads the tree that was not changed. A tree that is neither of the two is ignored.
            if (ktv == this.tvGrouptree1)
            {
                this.Aktualisiere2();
            }
            else if (ktv == this.tvGrouptree2)
            {
                this.Aktualisiere1();
            }
        }
        /// <summary>
        /// initialisiert die navigationen im linken Teil, also für den Quelltreeview
        /// </summary>
        private void Aktualisiere1()
        {
            // Casts the combo value straight to KategorienTyp, reloads the left tree and rebuilds
            // its search list for the new nodes.
            this.tvGrouptree1.Init((KategorienTyp)this.cobKategorienTyp1.SelectedValue, -1);
            this.InitNodeList1();
        }
        /// <summary>
        /// initialisiert die navigationen im rechten Teil, also für den Zieltreeview
        /// </summary>
        private void Aktualisiere2()
        {
            // Same reload for the right tree and nodeList2.
            this.tvGrouptree2.Init((KategorienTyp)this.cobKategorienTyp2.SelectedValue, -1);
            this.InitNodeList2();
        }

        // Die Suchen1- bzw. die Suchen2-Methode dienen zur der Suche innerhalb der Knoten. In der NodeList
        //befinden sich die Nodes, die mit ihrer Tag-Eigenschaft, die eigentlichen Datensätze sind mit der ID
        private bool Suchen1(int startindex)
        {
            // Selects and returns true for the first node in nodeList1 whose position is greater
            // than startindex and whose lower-cased text contains suchText1; -1 searches the whole
            // list. n counts every visited node, so its positions match nodeList1.IndexOf.
            int n = 0;
            // An empty term, including a box that holds only spaces, never matches.
            if (suchText1 != "")
            {
                foreach (TreeNode tn in nodeList1)
                {
                    if (n++ > startindex && tn.Text.ToLower().IndexOf(suchText1) != -1)
                    {
                        TreeNode tn2 = tn;
                        // All ancestors are expanded, so a match inside a collapsed branch becomes
                        // visible before it is scrolled into view and selected.
                        while ((tn2 = tn2.Parent) != null)
                        {
                            tn2.Expand();
                        }
                        tn.EnsureVisible();
                        tvGrouptree1.SelectedNode = tn;
                        return true;
                    }
                }                
            }
            return false;
        }
        /// <summary>
        /// Same as Suchen1, for nodeList2, suchText2 and tvGrouptree2.
        /// </summary>
        private bool Suchen2(int startindex)
        {
            int n = 0;
            if (suchText2 != "")
            {
                foreach (TreeNode tn in nodeList2)
                {
                    if (n++ > startindex && tn.Text.ToLower().IndexOf(suchText2) != -1)
                    {
                        TreeNode tn2 = tn;
                        while ((tn2 = tn2.Parent) != null)
                        {
                            tn2.Expand();
                        }
                        tn.EnsureVisible();
                        tvGrouptree2.SelectedNode = tn;
                        return true;
                    }
                }
            }
            return false;
        }

        private void tbSuchen1_TextChanged(object sender, EventArgs e)
        {
            // buNext1.Protected is set from the untrimmed text, while the search itself uses the
            // trimmed term.
            buNext1.Protected = (tbSuchen1.Text == "");
            suchText1 = tbSuchen1.Text.Trim().ToLower();
            // Each change to the text restarts the search from the top, and ende1 records whether
            // it matched, for the next button.
            ende1 = Suchen1(-1);
        }
        /// <summary>
        /// Same as tbSuchen1_TextChanged, for the right side.
        /// </summary>
        private void tbSuchen2_TextChanged(object sender, EventArgs e)
        {
            buNext2.Protected = (tbSuchen2.Text == "");
            suchText2 = tbSuchen2.Text.Trim().ToLower();
            this.ende2 = Suchen2(-1);
        }
        /// <summary>
        /// Kopiert die komplette Baumstruktur von der angeklickten Stelle an von der Quelle an die Stelle im Ziel wo das wurde gehandlet wird,
        /// nämlich Rechtsklick.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buKategorienAllesKopieren_Click(object sender, System.EventArgs e)
        {
            // && binds tighter than ||, so the copy is refused when neither tree has a selection
            // or when the right pane is active; focus then goes back to the source tree.
            if (tvGrouptree1.SelectedNode == null && tvGrouptree2.SelectedNode == null || this.LinksAusgewählt == false)
            {
                this.tvGrouptree1.Focus();
                return;
            }
            // Always true after the check above. Any exception during the copy is shown in a
            // message box.
            if (this.LinksAusgewählt)
            {
                try
                {
                    string PfadLinks = "";
                    int TagLinks = 0;
                    TreeNode Oberknoten = new TreeNode();  
                     //Zusammensetzen eines Strings, welcher den kompletten Pfad vom Stammknoten, bis zum akuellem Knoten abbildet
                    // bzw. den aktuell markierten bis zu seinem Stammknoten
                    this.PfadZusammenbauen(ref PfadLinks, ref TagLinks, ref Oberknoten);
                    // PfadZusammenbauen has moved the left selection to the top-level node of the
                    // selected node's branch and returned the visible part of that branch. The
                    // copy therefore starts from that top-level node, not from the node the user
                    // selected.
                    tvGrouptree1.SelectedNode = Oberknoten;
                    char[] CharPathSeparator = this.tvGrouptree1.PathSeparator.ToCharArray();
                    // Splitting on the tree's separator and dropping empty parts gives alternating
                    // texts and levels. Example: "R/0/A/1/A1/2/B/1/" becomes R, 0, A, 1, A1, 2, B,
                    // 1, with each text at an even index and its level at the next index.
                    string[] teile = PfadLinks.Split(CharPathSeparator, StringSplitOptions.RemoveEmptyEntries);
                    TreeNode tempOberKnoten = new TreeNode();
                   
                    // Each branch handles one pair: it inserts the text and then skips the level
                    // with i++, so with the loop's own increment, i always lands on the next text.
                    for (int i = 0; i < teile.Length; i++)
                    {
                        // Placement compares the level of the last inserted target node with the
                        // source level. A deeper source level makes the new node a child of the
                        // last one; an equal or shallower level walks back through visible nodes
                        // to level source - 1 and inserts under that node. Trace for
                        // R/0/A/1/A1/2/B/1: R goes to the top, A under R, A1 under A; then 2 > 1,
                        // so the walk goes A1, A, R and B is inserted under R.
                        if (i != 0)
                        {
                            // Kontrolle ob der Knoten unterhalb des markierten Knoetn angehängt werden muss(breiter)
                            if (this.tvGrouptree2.SelectedNode.Level < Convert.ToInt32(teile[i + 1]))
                            {
                                
                                // The second argument of InsertNode is the parent key: the
                                // selected target node's Tag here, or the target type's ID for a
                                // top-level node. The node handed back through the ref argument
                                // becomes the selection for the next pair.
                                this.tvGrouptree2.InsertNode(teile[i], Convert.ToInt32(this.tvGrouptree2.SelectedNode.Tag), ref tempOberKnoten);
                                this.tvGrouptree2.SelectedNode = tempOberKnoten;
                                i++;
                                
                            }
                            // Kontrolle ob der Knoten auf gleicher Ebene angehängt werden muss
                            else if (this.tvGrouptree2.SelectedNode.Level == Convert.ToInt32(teile[i + 1]))
                            {
                                //Schleife um den vorhergehenden Knoten (wird Level beachetet) zu finden
                                while (this.tvGrouptree2.SelectedNode.Level > Convert.ToInt32(teile[i + 1]) - 1)
                                {
                                    // Walking back in visible order stops at the first node one
                                    // level above the source level, which is the nearest preceding
                                    // target node at the parent level.
                                    this.tvGrouptree2.SelectedNode = this.tvGrouptree2.SelectedNode.PrevVisibleNode;
                                }
                                this.tvGrouptree2.InsertNode(teile[i], Convert.ToInt32(this.tvGrouptree2.SelectedNode.Tag), ref tempOberKnoten);
                                this.tvGrouptree2.SelectedNode = tempOberKnoten;
                                i++;
                            }
                            // Kontrolle ob der Knoten schmaler oder gleich breit ist, dann angehängt werden muss
                            else if (this.tvGrouptree2.SelectedNode.Level > Convert.ToInt32(teile[i + 1]))
                            {
                                // This branch repeats the equal-level walk and insert.
                                while (this.tvGrouptree2.SelectedNode.Level > Convert.ToInt32(teile[i + 1]) - 1)
                                {
                                    this.tvGrouptree2.SelectedNode = this.tvGrouptree2.SelectedNode.PrevVisibleNode;
                                }
                                this.tvGrouptree2.InsertNode(teile[i], Convert.ToInt32(this.tvGrouptree2.SelectedNode.Tag), ref tempOberKnoten);
                                this.tvGrouptree2.SelectedNode = tempOberKnoten;
                                i++;
                            }
                        }
                        else
                        {
                            // The first pair is the branch's top-level node. It is always inserted
                            // at the top level of the type selected on the right, whatever is
                            // selected in the target.
                            this.tvGrouptree2.InsertNode(teile[i], this.cobKategorienTyp2.SelectedKategorienTyp.ID, ref tempOberKnoten);
                            this.tvGrouptree2.SelectedNode = tempOberKnoten;
                            i++;
                        }
                    }
                    // After the copy, both trees are cleared and reloaded and both search lists
                    // rebuilt, since the lists still hold the old TreeNode objects.
                    tvGrouptree1.SelectedNode = tempOberKnoten;
                    this.tvGrouptree1.Focus();

                    tvGrouptree1.Nodes.Clear();
                    tvGrouptree1.Init((KategorienTyp)cobKategorienTyp1.SelectedValue, -1);
                    InitNodeList1();

                    tvGrouptree2.Nodes.Clear();
                    tvGrouptree2.Init((KategorienTyp)cobKategorienTyp2.SelectedValue, -1);
                    InitNodeList2();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// Kopiert die markierte Kategorie von der Quelle ins Ziel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buKategorienEinzelKopieren_Click(object sender, EventArgs e)
        {
            // Copies only the selected source node's text. It needs a left selection and an active
            // left pane; otherwise focus returns to the source tree.
            try
            {
                if (tvGrouptree1.SelectedNode == null || this.LinksAusgewählt == false)
                {
                    this.tvGrouptree1.Focus();
                    return;
                }
                // With no target selection nothing is inserted, but both trees are still reloaded.
                // Otherwise the copy becomes a child of the selected target node, whose Tag is
                // passed as its parent key.
                if (this.tvGrouptree2.SelectedNode != null)
                {
                    this.tvGrouptree2.InsertNode(tvGrouptree1.SelectedNode.Text, Convert.ToInt32(this.tvGrouptree2.SelectedNode.Tag));
                }
                this.tvGrouptree1.Focus();

                // Reloading both trees and search lists keeps the lists in step with the new
                // nodes.
                tvGrouptree1.Nodes.Clear();
                tvGrouptree1.Init((KategorienTyp)cobKategorienTyp1.SelectedValue, -1);
                InitNodeList1();

                tvGrouptree2.Nodes.Clear();
                tvGrouptree2.Init((KategorienTyp)cobKategorienTyp2.SelectedValue, -1);
                InitNodeList2();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Setzt vorhandene Knoten im Suchpfad mit Seperator(default ist Slash) zu einem String zusammen.
        /// Desweiteren wird das Tag vom Knoten gesetzt, welches als Eigenschaft die ID der Kategorie trägt und
        /// ein weiterer Verweis auf das nächste Tag der unter dem aktuell markierten Knoten vorhanden ist
        /// Beispiel: Stamm1/Gruppe1/Gruppe2
        /// </summary>
        /// <param name="PfadLinks">Referenzübergabe des Pfades</param>
        /// <param name="TagLinks">Referenzübergabe des Tag und Rückgabe der Node ID mit der das Kopieren beendet werden soll</param>
        /// <param name="Oberknoten">Legt den Root-Knoten der kommt</param>
        private void PfadZusammenbauen(ref string PfadLinks,ref int TagLinks, ref TreeNode Oberknoten)
        {
            // Works entirely through tvGrouptree1.SelectedNode, moving it like a cursor. It needs
            // a left selection and leaves the selection changed.
            string PathSeparator = tvGrouptree1.PathSeparator;
            // Stepping back through visible nodes from inside a branch reaches that branch's
            // top-level node first, because every visible node in between belongs to the same
            // branch.
            while (this.tvGrouptree1.SelectedNode.Parent != null)
            {
                tvGrouptree1.SelectedNode = this.tvGrouptree1.SelectedNode.PrevVisibleNode;
            }
            // The top-level node is recorded and starts the path with its text and level 0.
            Oberknoten = tvGrouptree1.SelectedNode;
            PfadLinks = PfadLinks + this.tvGrouptree1.SelectedNode.Text + PathSeparator + 
            this.tvGrouptree1.SelectedNode.Level.ToString() + PathSeparator;


            // TagLinks becomes the Tag of the next top-level node, which marks where the branch
            // ends. It is -1 when this is the last top-level node, so the walk then runs to the
            // end of the tree.
            foreach (TreeNode tn in this.tvGrouptree1.Nodes)
            {
                if (tn.IsSelected)
                {
                    if (tn.NextNode != null)
                    { 
                        TagLinks = Convert.ToInt32(tn.NextNode.Tag); 
                    }
                    else 
                    {
                        TagLinks = -1; 
                    }
                    break;
                }
            }
            // -2 means the root has no visible child after it, so the path holds only the root.
            if (this.tvGrouptree1.SelectedNode.NextVisibleNode != null && this.tvGrouptree1.SelectedNode.NextVisibleNode.Parent != null)
            {
                // When the top-level node is expanded, its next visible node is its first child,
                // and the walk starts there.
                tvGrouptree1.SelectedNode = this.tvGrouptree1.SelectedNode.NextVisibleNode;
            }
            else 
            {
                TagLinks = -2; 
                return;
            }
            // Appends each visible node as text and level and moves on in visible order, so
            // collapsed branches are left out. The loop stops on the node whose Tag equals
            // TagLinks, which is not appended, or on a node with nothing visible after it; with -1
            // it only ends through the return. Example: top-level node R with visible children A
            // and B, followed by top-level node S, gives R/0/A/1/B/1/ and the walk stops on S.
            do
            {
                {
                    PfadLinks = PfadLinks + this.tvGrouptree1.SelectedNode.Text + PathSeparator +
                    this.tvGrouptree1.SelectedNode.Level.ToString() + PathSeparator;
                    if (tvGrouptree1.SelectedNode.NextVisibleNode != null)
                    {
                        tvGrouptree1.SelectedNode = tvGrouptree1.SelectedNode.NextVisibleNode;
                    }
                    else if (TagLinks == -1)
                    {
                        // With no following top-level node, the last visible node ends the walk
                        // here.
                        return;
                    }
                }
                                       
            }
            while (tvGrouptree1.SelectedNode.NextVisibleNode != null && Convert.ToInt32(tvGrouptree1.SelectedNode.Tag) != TagLinks || TagLinks == -1);
        }
        /// <summary>
        /// Die im Suchpfad entstandenen Knoten werden auf gleiche Weise wie im vorherigen Quellknoten im Zielknoten eingehängt.
        /// </summary>
        private void MarkieteKnotenstrukturKopieren()
        {
            // Replays the path stored when the right-button drag started into tvGrouptree2, using
            // the same placement rules as the branch-copy button. The first text goes to the top
            // level of the right type; each later text goes under the last inserted node, or under
            // the nearest preceding node one level above its source level.
            char[] CharPathSeparator = this.tvGrouptree1.PathSeparator.ToCharArray();
            string[] teile = DragNDroppfadlinks.Split(CharPathSeparator,StringSplitOptions.RemoveEmptyEntries);
            TreeNode tempOberKnoten = new TreeNode();
            // As in the button handler, each pass consumes one text-and-level pair through the
            // extra i++.
            for (int i = 0; i < teile.Length; i++)
            {
                
                if (i != 0)
                {
                    if (this.tvGrouptree2.SelectedNode.Level < Convert.ToInt32(teile[i+1]))
                    {
                        this.tvGrouptree2.InsertNode(teile[i], Convert.ToInt32(this.tvGrouptree2.SelectedNode.Tag), ref tempOberKnoten);
                        this.tvGrouptree2.SelectedNode = tempOberKnoten;
                        i++;

                    }
                    // Kontrolle ob der Knoten auf gleicher Ebene angehängt werden muss
                    else if (this.tvGrouptree2.SelectedNode.Level == Convert.ToInt32(teile[i + 1]))
                    {
                        // Walks back to level source - 1 before inserting; the shallower-level
                        // branch below does the same.
                        while (this.tvGrouptree2.SelectedNode.Level > Convert.ToInt32(teile[i + 1]) - 1)
                        {
                            this.tvGrouptree2.SelectedNode = this.tvGrouptree2.SelectedNode.PrevVisibleNode;
                        }
                        this.tvGrouptree2.InsertNode(teile[i], Convert.ToInt32(this.tvGrouptree2.SelectedNode.Tag), ref tempOberKnoten);
                        this.tvGrouptree2.SelectedNode = tempOberKnoten;
                        i++;
                    }
                    // Kontrolle ob der Knoten schmaler oder gleich breit ist, dann angehängt werden muss
                    else if (this.tvGrouptree2.SelectedNode.Level > Convert.ToInt32(teile[i + 1]))
                    {
                        while (this.tvGrouptree2.SelectedNode.Level > Convert.ToInt32(teile[i + 1]) - 1)
                        {
                            this.tvGrouptree2.SelectedNode = this.tvGrouptree2.SelectedNode.PrevVisibleNode;
                        }
                        this.tvGrouptree2.InsertNode(teile[i], Convert.ToInt32(this.tvGrouptree2.SelectedNode.Tag), ref tempOberKnoten);
                        this.tvGrouptree2.SelectedNode = tempOberKnoten;
                        i++;
                    }
                }
                else
                {
                    this.tvGrouptree2.InsertNode(teile[i], this.cobKategorienTyp2.SelectedKategorienTyp.ID, ref tempOberKnoten);
                    this.tvGrouptree2.SelectedNode = tempOberKnoten;
                    i++;
                }
            }
        }
        /// <summary>
        /// With a selection, the tree's New is used; without one, a top-level "Neuer Stamm" node is
        /// added for the left type. Afterwards the right tree is reloaded and its search list
        /// rebuilt.
        /// </summary>
        private void KnotenEinfuegen1()
        {
            if (tvGrouptree1.SelectedNode != null)
            {
                this.tvGrouptree1.New();
            }
            else
            {
               this.tvGrouptree1.InsertNode("Neuer Stamm", ((KategorienTyp)cobKategorienTyp1.SelectedValue).ID);
            }
            this.Aktualisiere2();
        }
        /// <summary>
        /// Mirror of KnotenEinfuegen1: inserts into the right tree and then reloads the left tree.
        /// </summary>
        private void KnotenEinfuegen2()
        {
            if (tvGrouptree2.SelectedNode != null)
            {
                this.tvGrouptree2.New();
            }
            else
            {
                this.tvGrouptree2.InsertNode("Neuer Stamm", ((KategorienTyp)cobKategorienTyp2.SelectedValue).ID);
            }
            this.Aktualisiere1();
        }
        #endregion

        #region Tastaturkontrolle
        /// <summary>
        /// The handled keys act on the active pane and return true, so they are not passed to the
        /// base form. F4 renames, F3 jumps to the search box with its text selected, F7 inserts a
        /// node, F2 ends a label edit, F8 switches focus between search box and tree, and Escape is
        /// swallowed while a tree has focus.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F4 renames only when the active tree has a selection, but it is consumed either way.
            if (keyData == Keys.F4)
            {
                if (LinksAusgewählt)
                {
                    if (tvGrouptree1.SelectedNode != null)
                        tvGrouptree1.RenameSelected();
                }
                else if(tvGrouptree2.SelectedNode != null)
                {
                    tvGrouptree2.RenameSelected();
                }
                return true;
            }
            if (keyData == Keys.F3)
            {
                if (LinksAusgewählt)
                {
                    tbSuchen1.Focus();
                    tbSuchen1.SelectAll();
                }
                else
                {
                    tbSuchen2.Focus();
                    tbSuchen2.SelectAll();
                }
                return true;
            }
            if (keyData == Keys.F7)
            {
                if (LinksAusgewählt)
                {
                    KnotenEinfuegen1();
                }
                else 
                {
                    KnotenEinfuegen2();
                }
                return true;
            }
            if (keyData == Keys.F2)
            {
                if (LinksAusgewählt)
                {
                    // While the search box has focus, F2 returns false without calling the base,
                    // so the key is not consumed and goes on to the box.
                    if (tbSuchen1.Focused)
                    {
                        return false;
                    }
                    if (tvGrouptree1.SelectedNode != null)
                    {
                        // EndEdit(false) commits the label edit. When a child node was being
                        // edited, the selection also moves up to its parent; otherwise only the
                        // edit is ended.
                        if (tvGrouptree1.SelectedNode.IsEditing &&
                            tvGrouptree1.SelectedNode.Parent != null)
                        {
                            tvGrouptree1.SelectedNode.EndEdit(false);
                            tvGrouptree1.SelectedNode = tvGrouptree1.SelectedNode.Parent;
                        }
                        else
                        {
                            tvGrouptree1.SelectedNode.EndEdit(false);
                        }
                    }
                    return true;
                }
                else
                {
                    if (tbSuchen2.Focused)
                    {
                        return false;
                    }
                    if (tvGrouptree2.SelectedNode != null)
                    {
                        if (tvGrouptree2.SelectedNode.IsEditing &&
                            tvGrouptree2.SelectedNode.Parent != null)
                        {
                            tvGrouptree2.SelectedNode.EndEdit(false);
                            tvGrouptree2.SelectedNode = tvGrouptree2.SelectedNode.Parent;
                        }
                        else
                        {
                            tvGrouptree2.SelectedNode.EndEdit(false);
                        }
                    }
                    return true;
                }
            }
            // F8 moves focus only when one of the four search or tree controls has it, and it is
            // consumed in every case.
            if (keyData == Keys.F8)
            {
                if (tbSuchen1.Focused)
                {
                    tvGrouptree1.Focus();
                }
                else if(tvGrouptree1.Focused)
                {
                    tbSuchen1.Focus();
                }
                else if (tbSuchen2.Focused)
                {
                    tvGrouptree2.Focus();
                }
                else if (tvGrouptree2.Focused)
                {
                    tbSuchen2.Focus();
                }
                return true;
            }
            // Escape is consumed while a tree has focus; anywhere else it reaches the base form.
            if (keyData == Keys.Escape)
            {
                if (tvGrouptree2.Focused || tvGrouptree1.Focused)
                {
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }


        #endregion

        #region Drag & Drop
        /// <summary>
        /// Starts a copy-only drag from the left tree. Both mouse buttons store the dragged node;
        /// only the right button also moves the left selection to it and builds the branch path
        /// before the drag begins.
        /// </summary>
        private void tvGrouptree1_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            if ( e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // A left-button drag copies only the dragged node's text, so DragNDropAllesKopieren
                // is cleared.
                DragNDropAllesKopieren = false;
                this.PerDragNDropGewählterKnoten = (TreeNode) e.Item;
                if (this.PerDragNDropGewählterKnoten != null)
                {
                    tvGrouptree1.DoDragDrop(this.PerDragNDropGewählterKnoten, System.Windows.Forms.DragDropEffects.Copy);
                }
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // A right-button drag selects the dragged node and builds the branch path now.
                // The drop only opens menuDragDrop, and
                // miAllesKopieren_Click uses the stored path.
                DragNDropAllesKopieren = true;
                DragNDroppfadlinks = "";
                DragNDropTaglinks = 0;
                DragNDropOberKnoten = new TreeNode();
                this.PerDragNDropGewählterKnoten = (TreeNode)e.Item;
                if (this.PerDragNDropGewählterKnoten != null)
                {
                    tvGrouptree1.SelectedNode = this.PerDragNDropGewählterKnoten;
                    // PfadZusammenbauen moves the left selection on to the branch's top-level
                    // node, so after this the dragged node is no longer the selection.
                    this.PfadZusammenbauen(ref DragNDroppfadlinks, ref DragNDropTaglinks, ref DragNDropOberKnoten);
                    tvGrouptree1.DoDragDrop(this.PerDragNDropGewählterKnoten, System.Windows.Forms.DragDropEffects.Copy);
                }
            }
        }

        /// <summary>
        /// Handles drops on the target tree. A left-button drop inserts a copy of the dragged
        /// node's text: at the top level of the right type when the tree is empty or no node lies
        /// under the drop point, otherwise under the node at the drop point.
        /// </summary>
        private void tvGrouptree2_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (DragNDropAllesKopieren == false)
            {
                if (this.PerDragNDropGewählterKnoten == null)
                    return;

                if (tvGrouptree2.Nodes.Count == 0)
                {
                    tvGrouptree2.InsertNode(this.PerDragNDropGewählterKnoten.Text, this.cobKategorienTyp2.SelectedKategorienTyp.ID);
                }
                else if (tvGrouptree2.Nodes.Count > 0)
                {
                    // Drop coordinates arrive in screen coordinates and are converted to the
                    // tree's client coordinates before the hit test. The node hit also becomes the
                    // selection.
                    Point p = tvGrouptree2.PointToClient(new Point(e.X, e.Y));
                    tvGrouptree2.SelectedNode = tvGrouptree2.GetNodeAt(p);
                    if (tvGrouptree2.SelectedNode != null)
                    {
                        // A hit node with no visible node before it that is not the first
                        // top-level node gets a top-level insert. Any other hit node becomes the
                        // parent, keyed by its Tag.
                        if (tvGrouptree2.SelectedNode.PrevVisibleNode == null && tvGrouptree2.Nodes[0] != this.tvGrouptree2.SelectedNode)
                        {
                            tvGrouptree2.InsertNode(this.PerDragNDropGewählterKnoten.Text, this.cobKategorienTyp2.SelectedKategorienTyp.ID);
                        }
                        else if (this.tvGrouptree2.SelectedNode.PrevVisibleNode != null || this.tvGrouptree2.Nodes[0] == this.tvGrouptree2.SelectedNode)
                        {
                            tvGrouptree2.InsertNode(this.PerDragNDropGewählterKnoten.Text, (int)this.tvGrouptree2.SelectedNode.Tag);
                        }
                    }
                    else
                    {
                        tvGrouptree2.InsertNode(this.PerDragNDropGewählterKnoten.Text, this.cobKategorienTyp2.SelectedKategorienTyp.ID);
                    }
                }
                // The drag state is reset, and both trees and search lists are reloaded, since the
                // lists hold the old nodes.
                this.PerDragNDropGewählterKnoten = null;
                DragNDropAllesKopieren = false;
                tvGrouptree1.Nodes.Clear();
                tvGrouptree1.Init((KategorienTyp)cobKategorienTyp1.SelectedValue, -1);
                InitNodeList1();

                tvGrouptree2.Nodes.Clear();
                tvGrouptree2.Init((KategorienTyp)cobKategorienTyp2.SelectedValue, -1);
                InitNodeList2();
                return;
            }
            if (DragNDropAllesKopieren == true)
            {
                // A right-button drop inserts nothing. It opens the copy menu at the drop point,
                // and miAllesKopieren_Click then replays the stored path.
                this.menuDragDrop.Show(tvGrouptree2, tvGrouptree2.PointToClient(new Point(e.X,e.Y)));
                DragNDropAllesKopieren = false;
            }

        }

        /// <summary>
        /// Focusing the target when a drag enters it runs tvGrouptree2_Enter, so the right pane
        /// becomes active.
        /// </summary>
        private void tvGrouptree2_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            tvGrouptree2.Focus();
        }

        /// <summary>
        /// The target accepts every drag as a copy, whatever data it carries.
        /// </summary>
        private void tvGrouptree2_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = System.Windows.Forms.DragDropEffects.Copy;
        }
        /// <summary>
        /// The source also accepts drags as copies and takes focus, which marks the left pane
        /// active again.
        /// </summary>
        private void tvGrouptree1_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            this.tvGrouptree1.Focus();
            e.Effect = System.Windows.Forms.DragDropEffects.Copy;
        }
        /// <summary>
        /// Replays the path built when the right-button drag started, then reloads only the target
        /// tree and its search list. The source tree and nodeList1 stay as they are.
        /// </summary>
        private void miAllesKopieren_Click(object sender, System.EventArgs e)
        {
            this.MarkieteKnotenstrukturKopieren();
            this.DragNDropAllesKopieren = false;
            tvGrouptree2.Init((KategorienTyp)cobKategorienTyp2.SelectedValue, -1);
            this.InitNodeList2();
        }
        #endregion

    }

}

/*
 * Lets the user edit a KategorienListe. A category tree on the left is filtered by the type combo
 * box, and the categories already assigned are listed on the right. Adding takes the selected tree
 * node's int Tag and full path into kategorienListe.Add, and removing passes the item's Kategorie
 * Tag to Remove. Both change the list at once, and the view is updated to match. PrepareUndo runs
 * once the list is shown, and closing with Cancel calls Undo, so only OK keeps the changes. Keys
 * and the context menu go through the same add and remove handlers.
 */
using System;
using System.Windows.Forms;

using Fenvito.Globalization;

using DatabaseLibrary.Base;
using PublicCoreLibrary;
using PublicCoreLibrary.Classes;
using PublicCoreLibrary.DefaultBaseClasses;
using PublicCoreLibrary.Interfaces;
using PublicCoreLibrary.DatabaseApplications;
using PublicCoreLibrary.DatabaseApplications.ApplicationLogic;
using Interfaces;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Summary description for KategorienEditor.
	/// </summary>
	public class KategorienEditor : FenvitoDialog
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private WindowsControlLibrary.KategorienControl lvKundengruppen;
		private WindowsControlLibrary.KategorienComboBox cobKategorienTyp;
		private System.Windows.Forms.Button buAdd;
		private System.Windows.Forms.Button buRemove;
		private WindowsControlLibrary.FenvitoSplitter splKategorienBaumUndKategorienListe;
		private System.Windows.Forms.Panel panel2;
		private WindowsControlLibrary.FenvitoListView lvKategorien;
		private WindowsControlLibrary.FenvitoTextBox fenvitoTextBox3;
		private System.Windows.Forms.ColumnHeader chKategorie;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private WindowsControlLibrary.FenvitoLabel laAktuelleAuswahl;
		private WindowsControlLibrary.FenvitoTextBox tbAktuelleAuswahl;

		/// <summary>
		/// The list being edited, which the caller passes in and owns. Every add and remove goes
		/// straight into it.
		/// </summary>
		private KategorienListe kategorienListe;
		private KategorienTyp kategorienTyp;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KategorienEditor));
			this.panel1 = new System.Windows.Forms.Panel();
			this.lvKundengruppen = new WindowsControlLibrary.KategorienControl();
			this.cobKategorienTyp = new WindowsControlLibrary.KategorienComboBox();
			this.buAdd = new System.Windows.Forms.Button();
			this.buRemove = new System.Windows.Forms.Button();
			this.splKategorienBaumUndKategorienListe = new WindowsControlLibrary.FenvitoSplitter();
			this.panel2 = new System.Windows.Forms.Panel();
			this.laAktuelleAuswahl = new WindowsControlLibrary.FenvitoLabel();
			this.tbAktuelleAuswahl = new WindowsControlLibrary.FenvitoTextBox();
			this.lvKategorien = new WindowsControlLibrary.FenvitoListView();
			this.chKategorie = new System.Windows.Forms.ColumnHeader();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.fenvitoTextBox3 = new WindowsControlLibrary.FenvitoTextBox();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lvKundengruppen);
			this.panel1.Controls.Add(this.cobKategorienTyp);
			this.panel1.Controls.Add(this.buAdd);
			this.panel1.Controls.Add(this.buRemove);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(2, 2);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(324, 307);
			this.panel1.TabIndex = 1012;
			// 
			// lvKundengruppen
			// 
			this.lvKundengruppen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvKundengruppen.Location = new System.Drawing.Point(0, 32);
			this.lvKundengruppen.Name = "lvKundengruppen";
			this.lvKundengruppen.SelectedNode = null;
			this.lvKundengruppen.Size = new System.Drawing.Size(294, 275);
			this.lvKundengruppen.TabIndex = 1;
			this.lvKundengruppen.ItemActivate += new System.EventHandler(this.lvKundengruppen_ItemActivate);
			// 
			// cobKategorienTyp
			// 
			this.cobKategorienTyp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cobKategorienTyp.BackColor = System.Drawing.SystemColors.Window;
			this.cobKategorienTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cobKategorienTyp.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cobKategorienTyp.Location = new System.Drawing.Point(0, 2);
			this.cobKategorienTyp.Name = "cobKategorienTyp";
			this.cobKategorienTyp.Size = new System.Drawing.Size(324, 23);
			this.cobKategorienTyp.TabIndex = 0;
			this.cobKategorienTyp.TabStop = false;
			this.cobKategorienTyp.SelectedIndexChanged += new System.EventHandler(this.cobKategorienTyp_SelectedIndexChanged);
			// 
			// buAdd
			// 
			this.buAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buAdd.Image = ((System.Drawing.Image)(resources.GetObject("buAdd.Image")));
			this.buAdd.Location = new System.Drawing.Point(300, 94);
			this.buAdd.Name = "buAdd";
			this.buAdd.Size = new System.Drawing.Size(24, 80);
			this.buAdd.TabIndex = 2;
			this.buAdd.TabStop = false;
			this.buAdd.Click += new System.EventHandler(this.buAdd_Click);
			// 
			// buRemove
			// 
			this.buRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buRemove.Image = ((System.Drawing.Image)(resources.GetObject("buRemove.Image")));
			this.buRemove.Location = new System.Drawing.Point(300, 197);
			this.buRemove.Name = "buRemove";
			this.buRemove.Size = new System.Drawing.Size(24, 80);
			this.buRemove.TabIndex = 3;
			this.buRemove.TabStop = false;
			this.buRemove.Click += new System.EventHandler(this.buRemove_Click);
			// 
			// splKategorienBaumUndKategorienListe
			// 
			this.splKategorienBaumUndKategorienListe.Location = new System.Drawing.Point(326, 2);
			this.splKategorienBaumUndKategorienListe.MinExtra = 150;
			this.splKategorienBaumUndKategorienListe.MinSize = 150;
			this.splKategorienBaumUndKategorienListe.Name = "splKategorienBaumUndKategorienListe";
			this.splKategorienBaumUndKategorienListe.Size = new System.Drawing.Size(18, 307);
			this.splKategorienBaumUndKategorienListe.TabIndex = 0;
			this.splKategorienBaumUndKategorienListe.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.laAktuelleAuswahl);
			this.panel2.Controls.Add(this.tbAktuelleAuswahl);
			this.panel2.Controls.Add(this.lvKategorien);
			this.panel2.Controls.Add(this.fenvitoTextBox3);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(344, 2);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(278, 307);
			this.panel2.TabIndex = 1014;
			// 
			// laAktuelleAuswahl
			// 
			this.laAktuelleAuswahl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.laAktuelleAuswahl.AutoSize = true;
			this.laAktuelleAuswahl.Location = new System.Drawing.Point(4, 286);
			this.laAktuelleAuswahl.Name = "laAktuelleAuswahl";
			this.laAktuelleAuswahl.Size = new System.Drawing.Size(99, 15);
			this.laAktuelleAuswahl.TabIndex = 3;
			this.laAktuelleAuswahl.Text = "aktuelle Auswahl";
			this.laAktuelleAuswahl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbAktuelleAuswahl
			// 
			this.tbAktuelleAuswahl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tbAktuelleAuswahl.BackColor = System.Drawing.Color.Beige;
			this.tbAktuelleAuswahl.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbAktuelleAuswahl.Location = new System.Drawing.Point(112, 284);
			this.tbAktuelleAuswahl.Name = "tbAktuelleAuswahl";
			this.tbAktuelleAuswahl.Protected = true;
			this.tbAktuelleAuswahl.ReadOnly = true;
			this.tbAktuelleAuswahl.Size = new System.Drawing.Size(166, 21);
			this.tbAktuelleAuswahl.TabIndex = 2;
			this.tbAktuelleAuswahl.TabStop = false;
			// 
			// lvKategorien
			// 
			this.lvKategorien.AllowColumnReorder = true;
			this.lvKategorien.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvKategorien.BackColor = System.Drawing.SystemColors.Window;
			this.lvKategorien.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.chKategorie});
			this.lvKategorien.ContextMenu = this.contextMenu1;
			this.lvKategorien.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lvKategorien.FullRowSelect = true;
			this.lvKategorien.GridLines = true;
			this.lvKategorien.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvKategorien.HideSelection = false;
			this.lvKategorien.Location = new System.Drawing.Point(0, 32);
			this.lvKategorien.MultiSelect = true;
			this.lvKategorien.Name = "lvKategorien";
			this.lvKategorien.Protected = false;
			this.lvKategorien.Size = new System.Drawing.Size(278, 244);
			this.lvKategorien.TabIndex = 1;
			this.lvKategorien.UseCompatibleStateImageBehavior = false;
			this.lvKategorien.View = System.Windows.Forms.View.Details;
			this.lvKategorien.ItemActivate += new System.EventHandler(this.lvKategorien_ItemActivate);
			this.lvKategorien.SelectedIndexChanged += new System.EventHandler(this.lvKategorien_SelectedIndexChanged);
			this.lvKategorien.Resize += new System.EventHandler(this.lvKategorien_Resize);
			// 
			// chKategorie
			//
			this.chKategorie.Text = "Kategorie";
			this.chKategorie.Width = 250;
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItem1});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "Zuordnung löschen";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// fenvitoTextBox3
			// 
			this.fenvitoTextBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.fenvitoTextBox3.BackColor = System.Drawing.Color.Beige;
			this.fenvitoTextBox3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.fenvitoTextBox3.Location = new System.Drawing.Point(0, 0);
			this.fenvitoTextBox3.Name = "fenvitoTextBox3";
			this.fenvitoTextBox3.Protected = true;
			this.fenvitoTextBox3.ReadOnly = true;
			this.fenvitoTextBox3.Size = new System.Drawing.Size(278, 21);
			this.fenvitoTextBox3.TabIndex = 0;
			this.fenvitoTextBox3.TabStop = false;
			this.fenvitoTextBox3.Text = "Zugeordnete Kategorien";
			// 
			// KategorienEditor
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(624, 349);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.splKategorienBaumUndKategorienListe);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.MinimumSize = new System.Drawing.Size(632, 376);
			this.Name = "KategorienEditor";
			this.Padding = new System.Windows.Forms.Padding(2, 2, 2, 0);
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.splKategorienBaumUndKategorienListe, 0);
			this.Controls.SetChildIndex(this.panel2, 0);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Konstruktor
		/// </summary>
		public KategorienEditor(KategorienListe kategorienListe): base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.kategorienListe = kategorienListe;
			kategorienTyp = kategorienListe.KategorienTyp;

			// The combo box is filled before its value is set, otherwise there would be nothing to
			// select. Its SelectedIndexChanged handler loads the tree for that type.
			this.cobKategorienTyp.Fill();
			this.cobKategorienTyp.SelectedValue = this.kategorienTyp;

			this.kategorienListe = kategorienListe;

			Text = Kategorien.GetKategorienBezeichnung(kategorienTyp);
			// When the list has a valid LieferantID, the title is the translated supplier-specific
			// form of the category label.
			if (DatensatzToolkit.IsValidID(kategorienListe.LieferantID)) Text = Sprachtools.Translate("Lieferantenspezifische {0}",Text);

			lvKundengruppen.DoubleClick += new EventHandler(buAdd_Click);
			lvKategorien.KeyDown += new KeyEventHandler(KeyWasPressed);

			// Laden only fills the view, so the undo point taken next matches the list as the
			// dialog opened it.
			Laden();
			kategorienListe.PrepareUndo();
			ActiveControl = lvKundengruppen;
			toolTip.SetToolTip(buAdd, Sprachtools.Translate("Fügt diese Kategorie zur Liste hinzu - {0}", FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Belegübernahme)));
			toolTip.SetToolTip(buRemove, Sprachtools.Translate("Entfernt diese Kategorie aus der Liste - {0}", FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Löschen)));

			lvKategorien.SortBy();
		}
		private void Laden()
		{
			foreach(Kategorie k in kategorienListe.Items)
			{
				Add(k);
			}
			// A width of -1 sizes the column to its longest text. The next line widens it to at
			// least the list width minus 5, so short entries still fill the row.
			chKategorie.Width = -1;
			if(chKategorie.Width < lvKategorien.Width - 5) chKategorie.Width = lvKategorien.Width - 5;
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing (e);
			// Cancel reverts every Add and Remove made since PrepareUndo in the constructor.
			if(DialogResult == DialogResult.Cancel && kategorienListe != null) kategorienListe.Undo();
		}

		private void Add(Kategorie k)
		{
			ListViewItem item = new ListViewItem(k.FullPath);
			item.Tag = k;
			lvKategorien.Items.Add(item);
		}

		private void buAdd_Click(object sender, EventArgs e)
		{
			if(lvKundengruppen.SelectedNode != null)
			{
				int id = (int)lvKundengruppen.SelectedNode.Tag;
				string txt = lvKundengruppen.SelectedNode.FullPath;

				// Add can return null. The view only gets an entry when a Kategorie comes back,
				// which keeps it in step with the list.
				Kategorie k = kategorienListe.Add(id, txt);
				if(k != null) { Add(k); }
			}
		}

		private void buRemove_Click(object sender, EventArgs e)
		{
			// Only the first selected item is removed, even though the list allows more than one
			// selection.
			if(lvKategorien.SelectedItems.Count == 0) return;
			ListViewItem item = lvKategorien.SelectedItems[0];
			kategorienListe.Remove((Kategorie)item.Tag);
			lvKategorien.DeleteItem(item.Tag);
		}

		private void lvKategorien_ItemActivate(object sender, EventArgs e)
		{
			if(lvKategorien.SelectedItems.Count == 0) return;
			buRemove_Click(null, null);
		}

		private void KeyWasPressed(object sender, KeyEventArgs e)
		{
			// On the assigned list, the edit key renames the selected tree node, and the new key
			// inserts a root node "Neuer Stamm" whose int argument is the current type.
			if(e.KeyCode == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Bearbeiten)) {
				if(lvKundengruppen.SelectedNode != null) {
					e.Handled = true;
					lvKundengruppen.RenameSelected();
				}
			}else if(e.KeyCode == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Neu)) {
				e.Handled = true;
				lvKundengruppen.InsertNode("Neuer Stamm", (int)kategorienTyp);
			}else switch (e.KeyCode) {
				case Keys.Delete:
					e.Handled = true;
					buRemove_Click(null, null);
					break;
			}
		}
		protected override bool ProcessCmdKey(ref Message msg,Keys keyData)
		{
			// Form-wide keys: Belegübernahme adds the selected tree node, and Listenwechsel passes
			// this form to Toolkit.Next. Any other key goes to the base class.
			if(keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Belegübernahme)) {
				buAdd_Click(this, EventArgs.Empty);
				return true;
			}else if(keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Listenwechsel)) {
				Toolkit.Next(this);
				return true;
			}else return base.ProcessCmdKey(ref msg, keyData);
		}
		private void AddTreeNode(TreeNode selectedNode)
		{
			// With a node given, it selects that node and calls New. With none, it inserts a new
			// root.
			if(selectedNode != null)
			{
				lvKundengruppen.SelectedNode = selectedNode;
				lvKundengruppen.New();
			}
			else
				lvKundengruppen.InsertNode("Neuer Stamm", (int)kategorienTyp);
		}
		private void cobKategorienTyp_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			KategorienTyp kat;
			// SelectedValue can be a KategorieEntry or a bare KategorienTyp. The tree is then
			// reloaded for that type and the list's supplier.
			if(cobKategorienTyp.SelectedValue is KategorieEntry)
			{
				kat =  ((KategorieEntry)cobKategorienTyp.SelectedValue).KatTyp;
			}
			else
			{
				kat =  (KategorienTyp)cobKategorienTyp.SelectedValue;
			}
			
			lvKundengruppen.Init(kat, this.kategorienListe.LieferantID);
		}

		private void lvKundengruppen_ItemActivate(object sender, System.EventArgs e)
		{
			buAdd_Click(this, System.EventArgs.Empty);
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			buRemove_Click(this, System.EventArgs.Empty);
		}
		/// <summary>
		/// Adds par and then each ancestor up to the root, one per recursive call. For node C under
		/// B under A it adds C, then B, then A. The k argument is replaced by each result.
		/// </summary>
		private void OberkategorienAdd(Kategorie k, TreeNode par)
		{
			if(par == null) return;
			int id = (int)par.Tag;
			string txt = par.FullPath;
			
			k = kategorienListe.Add(id, txt);
			if(k != null) { Add(k); }

			if(par.Parent != null)
				par = par.Parent;
			else
				par = null;
			OberkategorienAdd(k,par);
		}

		private void lvKategorien_Resize(object sender, System.EventArgs e)
		{
			// Keeps the single column 25 pixels narrower than the list on each resize.
			chKategorie.Width = lvKategorien.Width -25;
		}


		private void lvKategorien_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Shows the first selected entry's path, or an empty string when nothing is selected.
			this.tbAktuelleAuswahl.Text = lvKategorien.SelectedItems.Count == 0 ? "" : lvKategorien.SelectedItems[0].SubItems[0].Text;
		}

	}
}

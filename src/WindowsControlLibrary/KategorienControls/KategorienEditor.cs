/*
 * A dialog for editing a KategorienListe and, when it serves article categories, a
 * StrukturenListe. The user picks a type in the combo box, which loads the category tree on the
 * left, and moves tree nodes into the assigned list on the right or removes them from it. Each row
 * in the assigned list keeps its Kategorie or Struktur object in Tag. The constructor calls
 * PrepareUndo on the lists after loading them, and OnClosing calls Undo when the dialog ends with
 * Cancel. Buttons, keys, double-clicks and the context menu all lead to buAdd_Click or
 * buRemove_Click.
 */
using DatabaseLibrary.Base;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.BaseControls.ListViewControl;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.Strukturen;

namespace WindowsControlLibrary.KategorienControls
{
	/// <summary>
	/// Dialog zum Bearbeiten von Kategorienlisten
	/// </summary>
	public class KategorienEditor : FenvitoDialog
	{

		#region Felder

		/// <summary>
		/// Die im Editor bearbeitete Kategorienliste Kategorienliste
		/// </summary>
		public KategorienListe kategorienListe;
		/// <summary>
		/// Die im Editor bearbeitete Strukturenliste
		/// </summary>
		public StrukturenListe strukturListe;

		/// <summary>
		/// Typ der im Editor bearbeiteten Kategorienliste  
		/// </summary>
		private KategorienTyp kategorienTyp;
		/// <summary>
		/// Gibt an, ob der Editor für Artikelkategorien verwendet wird
		/// </summary>
		private bool artikelkategorien;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private KategorienControl lvKundengruppen;
		private KategorienComboBox cobKategorienTyp;
		private System.Windows.Forms.Button buAdd;
		private System.Windows.Forms.Button buRemove;
		private FenvitoSplitter splKategorienBaumUndKategorienListe;
		private Panel panel2;
		private FenvitoListView lvKategorien;
		private FenvitoTextBox fenvitoTextBox3;
		private ColumnHeader chKategorie;
		private ContextMenu contextMenu1;
		private MenuItem menuItem1;
		private FenvitoLabel laAktuelleAuswahl;
		private FenvitoTextBox tbAktuelleAuswahl;
		#endregion

		#region Konstruktion

		/// <summary>
		/// Erzeugt einen neuen Kategorieneditor
		/// </summary>
		/// <param name="kategorienListe">Zu bearbeitende Kategorienliste</param>
		/// <param name="artikelkategorien">true, wenn der Editor für Artikelkategorien verwendet wird</param>
		/// <param name="strukturListe">Die einer Artikelnummer zugeordneten Strukturierungen</param>
		public KategorienEditor(KategorienListe kategorienListe, 
			StrukturenListe strukturListe, bool artikelkategorien )
		{
			// Must run first, because every following line uses controls that this call creates.
			InitializeComponent();

			this.kategorienListe = kategorienListe;		
			kategorienTyp = kategorienListe.KategorienTyp;
			this.artikelkategorien = artikelkategorien;
			this.strukturListe = strukturListe;

			// Combo-Box mit Kategorietypen füllen
			if ( artikelkategorien )
			{
				cobKategorienTyp.FillmitStrukturtypenFürArtikel();
			}
			else
			{
				cobKategorienTyp.Fill();
			}
			// Setting SelectedValue can raise SelectedIndexChanged, and its handler reads
			// kategorienListe.LieferantID. The fields must therefore be assigned above before this
			// line.
			cobKategorienTyp.SelectedValue = kategorienTyp;

			// Verweis auf die Kategorien
			this.kategorienListe = kategorienListe;

			// Kategoriebezeichnung in der Titelleiste anzeigen
			this.Text = Kategorien.GetKategorienBezeichnung( kategorienTyp );

			// Handelt es sich um einen lieferantenspezifischen Editor?
			if ( DatensatzToolkit.IsValidID( kategorienListe.LieferantID ) )
				this.Text = Sprachtools.Translate( "Lieferantenspezifische {0}", this.Text );
			fenvitoTextBox3.Text = Sprachtools.Translate("Zugeordnete Kategorien");
			// A double-click on the tree adds the selected node, just like the add button.
			lvKundengruppen.DoubleClick += new EventHandler(buAdd_Click);
			lvKategorien.KeyDown += new KeyEventHandler(KeyWasPressed);
			lvKundengruppen.tvGrouptree.KategorienEditor = this;
			// Felder anzeigen
			Laden();

			// Änderungen zur Undo-Liste hinzufügen
			this.kategorienListe.PrepareUndo();

			// The StrukturenListe is prepared only for article categories. OnClosing applies the
			// same condition to its Undo, so each Undo has a matching PrepareUndo.
			if( artikelkategorien )
			{
				this.strukturListe.PrepareUndo();
			}

			// Erstes Steuerelement aktivieren
			this.ActiveControl = lvKundengruppen;
			this.toolTip.SetToolTip(buAdd, Sprachtools.Translate("Fügt diese Kategorie zur Liste hinzu - {0}",
				FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Belegübernahme)));
			this.toolTip.SetToolTip(buRemove,Sprachtools.Translate("Entfernt diese Kategorie aus der Liste - {0}",
				FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Löschen)));
			// Sorts the rows that Laden added just above.
			lvKategorien.SortBy();
		}
		/// <summary>
		/// Laden der in der Kategorienliste vorhandenen Kategorienmengen zur Darstellung in der ListView
		/// </summary>
		public void Laden()
		{
			// Rebuilds the list from scratch so that calling Laden again adds no duplicate rows.
			// Strukturen are shown only for article categories.
			lvKategorien.Items.Clear();

			// Kategorien von Einfügemenge anzeigen
			foreach( Kategorie k in kategorienListe.Items )
			{
				Add( k );
			}
			if ( artikelkategorien == true )
			{
				foreach( Struktur s in strukturListe.Items )
				{
					Add( s );
				}
			}
			// A width of -1 sizes the column to its longest entry. If that is narrower than the
			// list, the column is widened to fill it. For example, with a list 281 wide and
			// content 120 wide, the column becomes 276.
			chKategorie.Width = -1;
			if ( chKategorie.Width < lvKategorien.Width - 5 )
				chKategorie.Width = lvKategorien.Width - 5;
		}
		
		/// <summary>
		/// Diese Methode wird bei schließen des Dialogs augerufen
		/// Falls der Nutzer den Dialog Abbricht (Cancel), werden die Kategorienlisten auf ihren vorherigen Zustand zurückgesetzt
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClosing(CancelEventArgs e)
		{
			// Only a Cancel result rolls back. OK or any other result keeps the edits made in the
			// dialog.
			base.OnClosing(e);
			if (this.DialogResult == DialogResult.Cancel)
			{
				if (kategorienListe != null)
					kategorienListe.Undo();

				if ( artikelkategorien == true )
				{
					strukturListe.Undo();
				}
			}
		}
		
		/// <summary>
		/// Tag keeps the Kategorie so that buRemove_Click can hand the same object back to
		/// kategorienListe.Remove.
		/// </summary>
		private void Add( Kategorie k )
		{
			ListViewItem item = new ListViewItem( k.FullPath );
			item.Tag = k;
			lvKategorien.Items.Add( item );
		}

		private void Add( Struktur s )
		{
			ListViewItem item = new ListViewItem( s.FullPath );
			item.Tag = s;
			lvKategorien.Items.Add( item );
		}

		#endregion

		#region Methoden

		private void buAdd_Click(object sender, EventArgs e)
		{
			// Whether a Struktur or a Kategorie is added depends on the type of the combo's
			// selected value, not on the tree node.
			bool struktur = cobKategorienTyp.SelectedValue is Struktur;
			// Kategorie hinzufügen. Wenn noch nicht vorhanden, wird sie zur Bedienoberfläche
			// hinzugefügt.

			if ( lvKundengruppen.SelectedNode == null )
				return;
			// The node's Tag is cast to int, so a tree node whose Tag holds anything else throws
			// an InvalidCastException here.
			int node = (int)lvKundengruppen.SelectedNode.Tag;
			string fullpath = lvKundengruppen.SelectedNode.FullPath;
			if ( !struktur )
			{
				// A row is added only when Add returns an object, so a null result changes nothing
				// on screen.
				Kategorie k = kategorienListe.Add( node, fullpath );
				if ( k != null )
				{
					Add( k );
				}
			}
			else
			{
				// A Struktur is added only in article mode. Otherwise the click does nothing.
				if ( artikelkategorien == true )
				{
					Struktur strukt = new Struktur( User.Current, node, fullpath );
					// The row is added only when Add reports success.
					if ( strukturListe.Add( strukt, true ) )
					{
						Add( strukt );
					}
				}
			}
		}

		/// <summary>
		/// Removes only the first selected row, even when several rows are selected.
		/// </summary>
		private void buRemove_Click(object sender, EventArgs e)
		{
			// Kategorie aus der Einfügemenge löschen
			if ( lvKategorien.SelectedItems.Count == 0 )
			{
				return;
			}
			ListViewItem item = lvKategorien.SelectedItems[0];
			if ( item.Tag is Struktur )
			{
				// Struktur rows are removed only in article mode. Otherwise the click leaves them
				// in place.
				if ( artikelkategorien == true )
				{
					strukturListe.Remove( ( item.Tag as Struktur ), this.artikelkategorien );
					lvKategorien.DeleteItem( item.Tag );
				}
			}
			else
			{
				kategorienListe.Remove( (item.Tag as Kategorie), this.artikelkategorien );
				lvKategorien.DeleteItem( item.Tag );
			}
		}

		private void lvKategorien_ItemActivate(object sender, EventArgs e)
		{
			if ( lvKategorien.SelectedItems.Count == 0 )
				return;
			// Activating an assigned row removes it.
			buRemove_Click(this, EventArgs.Empty);
		}

		/// <summary>
		/// This handler is attached to the assigned list, but the edit and new keys act on the
		/// category tree. Only the Delete key acts on the list itself.
		/// </summary>
		private void KeyWasPressed( object sender, KeyEventArgs e )
		{
			if ( e.KeyCode == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Bearbeiten) )
			{
				if ( lvKundengruppen.SelectedNode != null )
				{
					e.Handled = true;
					lvKundengruppen.RenameSelected();
				}
			}
			else
				if ( e.KeyCode == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Neu) )
				{
					e.Handled = true;
					// Inserts a new root node for the current category type.
					lvKundengruppen.InsertNode(Kategorie.NeuerStamm, kategorienTyp.ID);
				}
			else
					if ( e.KeyCode == Keys.Delete )
					{
						e.Handled = true;
						buRemove_Click(this,EventArgs.Empty);
					}
		}

		/// <summary>
		/// Diese Methode kann über das Overriden der ProcessCmdKey-Methode auf die von Windows vordefinierten Tastenkombinationen reagieren
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Belegung übernehmen
			if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Belegübernahme))
			{
				// ProcessCmdKey runs before the focused control sees the key, so this key adds the
				// selected node whichever control has focus. Returning true stops any further
				// handling of the key.
				buAdd_Click(this, EventArgs.Empty);
				return true;
			}
			// Listenwechsel
			if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Listenwechsel))
			{
				Toolkit.Next(this);
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void AddTreeNode( TreeNode selectedNode )
		{
			// With a selected node, the new node is created through that node via New. Without
			// one, a new root node is inserted for the category type.
			if ( selectedNode != null )
			{
				lvKundengruppen.SelectedNode = selectedNode;
				lvKundengruppen.New();
			}
			else
			{
				lvKundengruppen.InsertNode(Kategorie.NeuerStamm, kategorienTyp.ID);
			}
		}

		private void cobKategorienTyp_SelectedIndexChanged(object sender, EventArgs e)
		{
			KategorienTyp kt;
			// The combo can hold a KategorieEntry, a Struktur or a KategorienTyp. Any other value
			// reaches the cast in the last branch.
			if ( cobKategorienTyp.SelectedValue is KategorieEntry )
			{
				kt = ((KategorieEntry)cobKategorienTyp.SelectedValue).KatTyp;
				lvKundengruppen.Init(kt, kategorienListe.LieferantID);
			}
			else if ( cobKategorienTyp.SelectedValue is Struktur )
			{
				Struktur struk = ((Struktur)cobKategorienTyp.SelectedValue);
				lvKundengruppen.Init(struk);
			}
			else
			{
				kt = (KategorienTyp)cobKategorienTyp.SelectedValue;
				lvKundengruppen.Init( kt , kategorienListe.LieferantID );
			}
		}
		private void lvKundengruppen_ItemActivate(object sender, EventArgs e)
		{
			this.buAdd_Click( this, EventArgs.Empty );
		}

		private void menuItem1_Click(object sender, EventArgs e)
		{
			buRemove_Click( this, EventArgs.Empty );
		}

		private void lvKategorien_Resize(object sender, EventArgs e)
		{			
			// On resize the column becomes the list width minus 25, for example 281 becomes 256.
			// This ignores the content-based sizing that Laden applies.
			chKategorie.Width = lvKategorien.Width-25;
		}

		private void lvKategorien_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Shows the text of the first selected row, or an empty string when nothing is
			// selected.
			tbAktuelleAuswahl.Text = lvKategorien.SelectedItems.Count == 0 ? 
				"" : 
				lvKategorien.SelectedItems[0].SubItems[0].Text;

		}
		#endregion

		#region Vom Windows.Forms-Designer generierter Code

		/// <summary>
		/// Bereinigt alle verwendeten Ressourcen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes components only during an explicit Dispose and only if the container was
			// created.
			if (disposing && components != null)
				components.Dispose();

			base.Dispose( disposing );
		}

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KategorienEditor));
			panel1 = new System.Windows.Forms.Panel();
			lvKundengruppen = new KategorienControl();
			cobKategorienTyp = new KategorienComboBox();
			buAdd = new System.Windows.Forms.Button();
			buRemove = new System.Windows.Forms.Button();
			splKategorienBaumUndKategorienListe = new FenvitoSplitter();
			panel2 = new System.Windows.Forms.Panel();
			laAktuelleAuswahl = new FenvitoLabel();
			tbAktuelleAuswahl = new FenvitoTextBox();
			lvKategorien = new FenvitoListView();
			chKategorie = new System.Windows.Forms.ColumnHeader();
			contextMenu1 = new System.Windows.Forms.ContextMenu();
			menuItem1 = new System.Windows.Forms.MenuItem();
			fenvitoTextBox3 = new FenvitoTextBox();
			this.buttonPanel.SuspendLayout();
			panel1.SuspendLayout();
			panel2.SuspendLayout();
			SuspendLayout();
			// 
			// buAbbrechen
			// 
			this.buAbbrechen.Location = new System.Drawing.Point(534, 8);
			this.toolTip.SetToolTip(this.buAbbrechen, "Escape");
			// 
			// buOK
			// 
			this.buOK.Location = new System.Drawing.Point(446, 8);
			this.toolTip.SetToolTip(this.buOK, "F2 oder StrgEnter");
			// 
			// buttonPanel
			// 
			this.buttonPanel.Location = new System.Drawing.Point(2, 309);
			this.buttonPanel.Size = new System.Drawing.Size(620, 40);
			// 
			// panel1
			// 
			panel1.Controls.Add(lvKundengruppen);
			panel1.Controls.Add(cobKategorienTyp);
			panel1.Controls.Add(buAdd);
			panel1.Controls.Add(buRemove);
			panel1.Dock = System.Windows.Forms.DockStyle.Left;
			panel1.Location = new System.Drawing.Point(2, 2);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(324, 307);
			panel1.TabIndex = 1012;
			// 
			// lvKundengruppen
			// 
			lvKundengruppen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			lvKundengruppen.Location = new System.Drawing.Point(0, 32);
			lvKundengruppen.Name = "lvKundengruppen";
			lvKundengruppen.SelectedNode = null;
			lvKundengruppen.Size = new System.Drawing.Size(294, 275);
			lvKundengruppen.TabIndex = 1;
			lvKundengruppen.ItemActivate += new System.EventHandler(lvKundengruppen_ItemActivate);
			// 
			// cobKategorienTyp
			// 
			cobKategorienTyp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			cobKategorienTyp.BackColor = System.Drawing.SystemColors.Window;
			cobKategorienTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cobKategorienTyp.ForeColor = System.Drawing.SystemColors.ControlText;
			cobKategorienTyp.Location = new System.Drawing.Point(0, 2);
			cobKategorienTyp.Name = "cobKategorienTyp";
			cobKategorienTyp.SelectedID = 0;
			cobKategorienTyp.Size = new System.Drawing.Size(324, 23);
			cobKategorienTyp.TabIndex = 0;
			cobKategorienTyp.TabStop = false;
			cobKategorienTyp.SelectedIndexChanged += new System.EventHandler(cobKategorienTyp_SelectedIndexChanged);
			// 
			// buAdd
			// 
			buAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			buAdd.Image = ((System.Drawing.Image)(resources.GetObject("buAdd.Image")));
			buAdd.Location = new System.Drawing.Point(300, 94);
			buAdd.Name = "buAdd";
			buAdd.Size = new System.Drawing.Size(24, 80);
			buAdd.TabIndex = 2;
			buAdd.TabStop = false;
			buAdd.Click += new System.EventHandler(buAdd_Click);
			// 
			// buRemove
			// 
			buRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			buRemove.Image = ((System.Drawing.Image)(resources.GetObject("buRemove.Image")));
			buRemove.Location = new System.Drawing.Point(300, 197);
			buRemove.Name = "buRemove";
			buRemove.Size = new System.Drawing.Size(24, 80);
			buRemove.TabIndex = 3;
			buRemove.TabStop = false;
			buRemove.Click += new System.EventHandler(buRemove_Click);
			// 
			// splKategorienBaumUndKategorienListe
			// 
			splKategorienBaumUndKategorienListe.Location = new System.Drawing.Point(326, 2);
			splKategorienBaumUndKategorienListe.MinExtra = 150;
			splKategorienBaumUndKategorienListe.MinSize = 150;
			splKategorienBaumUndKategorienListe.Name = "splKategorienBaumUndKategorienListe";
			splKategorienBaumUndKategorienListe.Size = new System.Drawing.Size(15, 307);
			splKategorienBaumUndKategorienListe.TabIndex = 0;
			splKategorienBaumUndKategorienListe.TabStop = false;
			// 
			// panel2
			// 
			panel2.Controls.Add(laAktuelleAuswahl);
			panel2.Controls.Add(tbAktuelleAuswahl);
			panel2.Controls.Add(lvKategorien);
			panel2.Controls.Add(fenvitoTextBox3);
			panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			panel2.Location = new System.Drawing.Point(341, 2);
			panel2.Name = "panel2";
			panel2.Size = new System.Drawing.Size(281, 307);
			panel2.TabIndex = 1014;
			// 
			// laAktuelleAuswahl
			// 
			laAktuelleAuswahl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			laAktuelleAuswahl.AutoSize = true;
			laAktuelleAuswahl.Location = new System.Drawing.Point(4, 286);
			laAktuelleAuswahl.Name = "laAktuelleAuswahl";
			laAktuelleAuswahl.Size = new System.Drawing.Size(99, 15);
			laAktuelleAuswahl.TabIndex = 3;
			laAktuelleAuswahl.Text = "aktuelle Auswahl";
			laAktuelleAuswahl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbAktuelleAuswahl
			// 
			tbAktuelleAuswahl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			tbAktuelleAuswahl.BackColor = System.Drawing.Color.Beige;
			tbAktuelleAuswahl.ForeColor = System.Drawing.SystemColors.ControlText;
			tbAktuelleAuswahl.Location = new System.Drawing.Point(112, 284);
			tbAktuelleAuswahl.Name = "tbAktuelleAuswahl";
			tbAktuelleAuswahl.Protected = true;
			tbAktuelleAuswahl.ReadOnly = true;
			tbAktuelleAuswahl.Size = new System.Drawing.Size(169, 21);
			tbAktuelleAuswahl.TabIndex = 2;
			tbAktuelleAuswahl.TabStop = false;
			// 
			// lvKategorien
			// 
			lvKategorien.AllowColumnReorder = true;
			lvKategorien.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			lvKategorien.BackColor = System.Drawing.SystemColors.Window;
			lvKategorien.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            chKategorie});
			lvKategorien.ContextMenu = contextMenu1;
			lvKategorien.ForeColor = System.Drawing.SystemColors.ControlText;
			lvKategorien.FullRowSelect = true;
			lvKategorien.GridLines = true;
			lvKategorien.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			lvKategorien.HideSelection = false;
			lvKategorien.Location = new System.Drawing.Point(0, 32);
			lvKategorien.MultiSelect = true;
			lvKategorien.Name = "lvKategorien";
			lvKategorien.Protected = false;
			lvKategorien.Size = new System.Drawing.Size(281, 244);
			lvKategorien.SpalteAnpassen = true;
			lvKategorien.SpaltenGeschützt = new int[] {
        0};
			lvKategorien.TabIndex = 1;
			lvKategorien.UseCompatibleStateImageBehavior = false;
			lvKategorien.View = System.Windows.Forms.View.Details;
			lvKategorien.ItemActivate += new System.EventHandler(lvKategorien_ItemActivate);
			lvKategorien.SelectedIndexChanged += new System.EventHandler(lvKategorien_SelectedIndexChanged);
			lvKategorien.Resize += new System.EventHandler(lvKategorien_Resize);
			// 
			// chKategorie
			// 
			chKategorie.Text = "";
			chKategorie.Width = 250;
			// 
			// contextMenu1
			// 
			contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            menuItem1});
			// 
			// menuItem1
			// 
			menuItem1.Index = 0;
			menuItem1.Text = "Zuordnung löschen";
			menuItem1.Click += new System.EventHandler(menuItem1_Click);
			// 
			// fenvitoTextBox3
			// 
			fenvitoTextBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			fenvitoTextBox3.BackColor = System.Drawing.Color.Beige;
			fenvitoTextBox3.ForeColor = System.Drawing.SystemColors.ControlText;
			fenvitoTextBox3.Location = new System.Drawing.Point(0, 0);
			fenvitoTextBox3.Name = "fenvitoTextBox3";
			fenvitoTextBox3.Protected = true;
			fenvitoTextBox3.ReadOnly = true;
			fenvitoTextBox3.Size = new System.Drawing.Size(281, 21);
			fenvitoTextBox3.TabIndex = 0;
			fenvitoTextBox3.TabStop = false;
			// 
			// KategorienEditor
			// 
			AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			ClientSize = new System.Drawing.Size(624, 349);
			Controls.Add(panel2);
			Controls.Add(splKategorienBaumUndKategorienListe);
			Controls.Add(panel1);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			MinimumSize = new System.Drawing.Size(632, 376);
			Name = "KategorienEditor";
			Padding = new System.Windows.Forms.Padding(2, 2, 2, 0);
			SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Controls.SetChildIndex(this.buttonPanel, 0);
			this.Controls.SetChildIndex(panel1, 0);
			this.Controls.SetChildIndex(splKategorienBaumUndKategorienListe, 0);
			this.Controls.SetChildIndex(panel2, 0);
			this.buttonPanel.ResumeLayout(false);
			panel1.ResumeLayout(false);
			panel2.ResumeLayout(false);
			panel2.PerformLayout();
			ResumeLayout(false);
		}
		#endregion
	}
}

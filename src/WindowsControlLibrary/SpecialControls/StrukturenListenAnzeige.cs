/*
 * Shows the Bezeichnung of each Struktur in an assigned StrukturenListe as one row of an editable
 * list view, and opens a modal StrukturenEditor for that list. Assigning the list rebuilds the
 * rows, while assigning null just clears them. Double-click, item activation and three
 * configurable keys all lead to the same edit routine, which reloads the rows and raises
 * ContentChanged afterwards. Protected blocks editing and is passed on to the list view.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace WindowsControlLibrary.SpecialControls
{
	public class StrukturenListenAnzeige : System.Windows.Forms.UserControl, IProtectableControl, IContentchangeableControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ColumnHeader chKategorie;
		private EditableListView lvKategorien;

		private StrukturenListe strukturenListe;
		/// <summary>
		/// Mirrors lvKategorien.Protected, which is set together with it in the Protected setter.
		/// </summary>
		private bool isProtected;

		protected override void Dispose( bool disposing )
		{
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
			this.lvKategorien = new EditableListView();
			this.chKategorie = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// lvKategorien
			// 
			this.lvKategorien.AllowColumnReorder = true;
			this.lvKategorien.BackColor = System.Drawing.SystemColors.Window;
			this.lvKategorien.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						   this.chKategorie});
			this.lvKategorien.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvKategorien.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lvKategorien.FullRowSelect = true;
			this.lvKategorien.GridLines = true;
			this.lvKategorien.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvKategorien.HideSelection = false;
			this.lvKategorien.ItemActivateAktion = WindowsControlLibrary.ItemActivateAktion.Beabeiten;
			this.lvKategorien.Location = new System.Drawing.Point(0, 0);
			this.lvKategorien.Name = "lvKategorien";
			this.lvKategorien.Protected = false;
			this.lvKategorien.Size = new System.Drawing.Size(256, 184);
			this.lvKategorien.TabIndex = 23;
			this.lvKategorien.UseCompatibleStateImageBehavior = false;
			this.lvKategorien.View = System.Windows.Forms.View.Details;
			this.lvKategorien.ItemActivate += new System.EventHandler(this.lvKategorien_ItemActivate);
			this.lvKategorien.DoubleClick += new System.EventHandler(this.lvKategorien_DoubleClick);
			// 
			// chKategorie
			// 
			this.chKategorie.Text = "Kategorie";
			this.chKategorie.Width = 140;
			// 
			// StrukturenListenAnzeige
			// 
			this.Controls.Add(this.lvKategorien);
			this.Name = "StrukturenListenAnzeige";
			this.Size = new System.Drawing.Size(256, 184);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Backing delegate for ContentChanged; only Bearbeiten raises it.
		/// </summary>
		private event System.EventHandler contentChanged;
		 public event System.EventHandler ContentChanged
		{
			add
			{
				contentChanged += value;
			}
			remove
			{
				contentChanged -=  value;
			}
		}

		public StrukturenListenAnzeige()
		{
			//
			// Erforderlich für die Unterstützung des Windows Forms-Designers
			//
			InitializeComponent();

			// The list view's NeuItem gets the translated label of the edit action.
			lvKategorien.NeuItem.Text = Fenvito.Globalization.Sprachtools.Translate("Bearbeiten");

		}

		
		#region Öffentliche Eigenschaften

		public bool Protected
		{
			set
			{
				isProtected = value;
				lvKategorien.Protected = value;
			}
			get
			{
				return isProtected;
			}
		}

		public StrukturenListe StrukturenListe
		{
			set
			{
				// Stored before the null check, so after a null assignment the getter returns null
				// and the rows are cleared.
				strukturenListe = value;
				if (value == null)
				{
					lvKategorien.Items.Clear();
					return;
				}
				StrukturenLaden();
			}
			get
			{
				return strukturenListe;
			}
		}

		#endregion

		#region Initialisierung
		private void StrukturenLaden()
		{
			// Rows are rebuilt from scratch with Empty, then one row per Struktur in list order,
			// e.g. three items give three rows.
			this.Text = Strukturen.GetStrukturBezeichnung(strukturenListe.StrukturTyp);
			
			lvKategorien.Empty();

			ListViewItem listItem;
			foreach(Struktur struktur in this.StrukturenListe.Items)
			{
				listItem = new ListViewItem(struktur.Bezeichnung);
				lvKategorien.Items.Add(listItem);
			}
		}
		#endregion

		#region EventHandler

		/// <summary>
		/// Does nothing without a list or while protected. Otherwise it reloads and raises
		/// ContentChanged after the dialog closes, whatever its result.
		/// </summary>
		private void Bearbeiten()
		{
			if (this.StrukturenListe == null || isProtected)
				return;
			StrukturenEditor editor = new StrukturenEditor(this.StrukturenListe);
			editor.ShowDialog();
			StrukturenLaden();
			if (contentChanged != null)
				contentChanged(this, new EventArgs());
		}
		private void lvKategorien_ItemActivate(object sender, System.EventArgs e)
		{
			Bearbeiten();
		}

		/// <summary>
		/// Bearbeiten, Neu and Suchen keys all open the same editor. A matched key returns true and
		/// skips base handling, even when Bearbeiten returns early because no list is set or the
		/// control is protected.
		/// </summary>
		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
		{
			if (keyData ==(Keys)FenvitoTastenBelegung.GetKey( FenvitoKeyActions.Bearbeiten))
			{
				Bearbeiten();
				return true;
			}
			if (keyData == (Keys) FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Neu))
			{
				Bearbeiten();
				return true;
			}
			if (keyData == (Keys) FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Suchen))
			{
				Bearbeiten();
				return true;
			}
			return base.ProcessCmdKey (ref msg, keyData);
		}

		private void lvKategorien_DoubleClick(object sender, System.EventArgs e)
		{
			Bearbeiten();
		}
		#endregion
	}
}

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.BaseControls.ListViewControl;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.Strukturen;

namespace WindowsControlLibrary.KategorienControls
{
	/// <summary>
	/// Summary for KategorienListenAnzeige
	/// </summary>
	public class KategorienListenAnzeige : UserControl, IProtectableControl, ICommandableControl, IEmptyableControl
	{
		#region Felder

		/// <summary>
		/// Item zum Anlegen einer Neue Kategorie
		/// </summary>
		private ListViewItem neuItem;
		/// <summary>
		/// Die anzuzeigenden Kategorienliste
		/// </summary>
		private KategorienListe kategorienListe;
		/// <summary>
		/// Die anzuzeigenden Strukturenliste
		/// </summary>
		private StrukturenListe strukturListe;
		/// <summary>
		/// When set, the new item is hidden and editing is blocked.
		/// </summary>
		private bool isProtected;
        /// <summary>
        /// Stellt dar ob man gerade kategorien für artikel oder Widerstandsgruppe ansieht
        /// </summary>
        public bool artikelkategorien;
		private System.ComponentModel.IContainer components;
		private ColumnHeader chKategorie;
		private FenvitoListView lvKategorien;

		#endregion

		#region Ereignisse

		/// <summary>
		/// wird aufgerufen, wenn sich der Zustand des Steuerelements ändert
		/// </summary>
		public event EventHandler StateChanged;
		
		/// <summary>
		/// wird aufgerufen, wenn ein Kategorie bearbeitet werden soll. 
		/// Der Aufrufer kann den Event mit Cancel abbrechen, 
		/// wenn er eine eigene Bearbeitungsroutine verwendet.
		/// </summary>
		public event CancelEventHandler OnBearbeiten;

		#endregion

		#region Konstruktion

		public KategorienListenAnzeige()
		{
			InitializeComponent();
			lvKategorien.AutoSaveUserSettings = false;
			// neuItem is the list's placeholder row for starting an edit. While editing is allowed
			// it sits at index 0; Index == -1 means it is not in the list.
			neuItem = lvKategorien.NeuItem;
			// Empty runs through both setters, so a fresh control shows the placeholder row only
			// when a list is present, which at this point it is not.
			Empty();
		}

		#endregion

        #region Eigenschaften

        /// <summary>
        /// Ruft die Eigenschaft ab oder legt diese fest,
        /// mit der angezeigt wird, ob die Anzeige bearbeitet werden kann.
        /// </summary>
        public bool Protected
		{
			get
			{
				return isProtected;
			}
			set
			{
				isProtected = value;
				// CanExecuteCommand reads isProtected, so the field must be set before this check.
				if ( !CanExecuteCommand( ControlCommand.Bearbeiten ) )
				{
					lvKategorien.Items.Remove( neuItem );
				}	
				else if ( neuItem.Index == -1 )
				{
					lvKategorien.Items.Insert( 0, neuItem );
				}
				lvKategorien.Protected = value;
			}
		}

		/// <summary>
		/// Ruft die Eigenschaft ab oder legt diese fest,
		/// mit der die anzuzeigenden Kategorienliste gesetzt wird.
		/// </summary>
		public KategorienListe KategorienListe
		{
			get
			{
				return kategorienListe;
			}
			set
			{
				kategorienListe = value;
				// The new list is assigned first because CanExecuteCommand checks for a non-null
				// list.
				if ( this.CanExecuteCommand( ControlCommand.Bearbeiten ) == false )
				{
					lvKategorien.Items.Remove( neuItem );
				}	
				else if ( this.neuItem.Index == -1 )
				{
					lvKategorien.Items.Insert( 0, this.neuItem );
				}
				if ( value == null )
				{
					// Leeren only clears the view; if a structure list is still set, its entries
					// are hidden until the next load.
					Leeren();
				}
				else
				{
					KategorienLaden();
				}
			}
		}

		/// <summary>
		/// Ruft die Eigenschaft ab oder legt diese fest,
		/// mit der die anzuzeigenden Strukturenliste gesetzt wird.
		/// </summary>
		public StrukturenListe StrukturListe
		{
			get
			{
				return strukturListe;
			}
			set
			{
				strukturListe = value;
				if ( this.CanExecuteCommand( ControlCommand.Bearbeiten ) == false )
				{
					lvKategorien.Items.Remove( neuItem );
				}	
				else if ( this.neuItem.Index == -1 )
				{
					lvKategorien.Items.Insert( 0, this.neuItem );
				}
				if ( value == null )
				{
					Leeren();
				}
				else{
					this.KategorienLaden();
				}
			}
		}

		private void Leeren()
		{
			lvKategorien.Items.Clear();
			// After clearing, the placeholder row is added back only if editing is allowed.
			if ( this.CanExecuteCommand( ControlCommand.Bearbeiten ) )
			{
				lvKategorien.Items.Add( neuItem );
			}
			chKategorie.Width = lvKategorien.Width - 4;
		}

        #endregion

		#region Methoden

		/// <summary>
		/// Diese Methode setzt die anzuzeigenden Kategorienliste und die anzuzeigenden Strukturenliste auf Null
		/// </summary>
		public void Empty()
		{
			KategorienListe = null;
			StrukturListe = null;
		}
		private void KategorienLaden()
		{
			if ( kategorienListe != null )
				this.Text = Kategorien.GetKategorienBezeichnung(kategorienListe.KategorienTyp);
			// Clear also removes neuItem; it is inserted again after sorting, so that it ends up
			// at index 0.
			lvKategorien.Items.Clear();
			lvKategorien.BeginUpdate();
			if ( kategorienListe != null )
			{
				foreach( Kategorie k in kategorienListe.Items )
				{
					ListViewItem item = new ListViewItem( k.FullPath );
					lvKategorien.Items.Add( item );
				}
			}
			if ( strukturListe != null )
			{
				foreach( Struktur s in strukturListe.Items )
				{
					ListViewItem item = new ListViewItem( s.FullPath );
					lvKategorien.Items.Add( item );
				}
			}
			lvKategorien.EndUpdate();
			// A width of -1 fits the column to its content; if that is narrower, it fills the list
			// width minus 5.
			chKategorie.Width = -1;
			if ( chKategorie.Width < lvKategorien.Width - 5 )
				chKategorie.Width = lvKategorien.Width - 5;
			// Sorting happens before the placeholder is inserted, so the placeholder is not sorted
			// in with the entries.
			lvKategorien.SortBy( 0, true );
			if ( this.CanExecuteCommand( ControlCommand.Bearbeiten ) )
			{
				lvKategorien.Items.Insert( 0, neuItem );
			}
		}		
		
		private void Bearbeiten()
		{
			// A missing placeholder means editing is not possible, because it is only present when
			// CanExecuteCommand allows editing.
			if ( isProtected || neuItem.Index == -1 )
				return;

			if(OnBearbeiten != null)
			{
				System.ComponentModel.CancelEventArgs ce = new System.ComponentModel.CancelEventArgs();
				OnBearbeiten(this,ce);
				// A handler sets Cancel when it runs its own editor.
				if(ce.Cancel) return;
			}
			// Snapshots are taken before the editor runs, for restoring on cancel.
			ArrayList original = new ArrayList();
			if ( kategorienListe != null )
				original.AddRange( kategorienListe.Items );
			ArrayList origstruct = new ArrayList();
			if ( strukturListe != null )
				origstruct.AddRange( strukturListe.Items );
			using ( KategorienEditor kategorieneditor = new KategorienEditor( kategorienListe , strukturListe, artikelkategorien ) )
			{
				// Returns only after the dialog is closed.
				kategorieneditor.ShowDialog(this);
				if ( kategorieneditor.DialogResult == DialogResult.OK )
				{
					this.KategorienLaden();
				}
				else
				{
					// Counts down so that removing entries does not shift the indexes still to be
					// visited. The editor already undoes on cancel; this restore then rebuilds the
					// lists from the snapshots. KategorienListe may be null here.
					for ( int i = this.KategorienListe == null ? 0 : this.KategorienListe.Items.Count ; i > 0  ; i--)
					{
						kategorienListe.Remove( kategorienListe.Items[i - 1 ] , artikelkategorien);
					}
					for ( int i = 0; i < original.Count ; i++ )
					{
						kategorienListe.Add( ( (Kategorie)original[i] ).ID , ( (Kategorie)original[i] ).FullPath );
					}
					if ( strukturListe != null )
					{
						for ( int i = strukturListe.Items.Count ; i > 0 ; i-- )
						{
							strukturListe.Remove(strukturListe.Items[i-1], artikelkategorien);
						}
						for ( int i = 0; i < origstruct.Count ; i++ )
						{
							// false is passed here, whereas the editor passes true when adding a
							// structure.
							strukturListe.Add((Struktur)origstruct[i],false);
						}
					}

				}
			}
		}

		private void lvKategorien_ItemActivate(object sender, EventArgs e)
		{
            Bearbeiten();
		}
		/// <summary>
		/// Mit Hilfe der Methode ProcessCmdKey kann nun über das Overriden der Methode
		/// auf die vom Windows vordefinierten Tastenkombinationen reagiert werden.
		/// </summary>
		/// <param name="msg">Die aktuelle Tastenaktion</param>
		/// <param name="keyData">Die gedrückte Taste</param>
		/// <returns>gibt an, ob die Taste verarbeitet wurde</returns>
		protected override bool ProcessCmdKey( ref Message msg, Keys keyData )
		{
			// New, search and edit keys all open the editor.
			if ( keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Neu) ||
				keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Suchen) ||
				keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Bearbeiten) )
			{
				Bearbeiten();
				return true;
			}
			return base.ProcessCmdKey( ref msg, keyData );
		}

		/// <summary>
		/// gibt an, ob der angegebenen Befehl ausgeführt werden kann
		/// </summary>
		/// <param name="cmd"></param>
		/// <returns></returns>
		public bool CanExecuteCommand(ControlCommand cmd)
		{
			// Bearbeiten is the only command supported, and only when the control is unprotected
			// and has at least one list.
			return (!isProtected) && 
				((cmd == ControlCommand.Bearbeiten) &&
				(kategorienListe != null || strukturListe != null));
		}

		/// <summary>
		/// führt den angegebenen Befehl aus
		/// </summary>
		/// <param name="cmd"></param>
		public void ExecuteCommand(ControlCommand cmd)
		{
			if (cmd == ControlCommand.Bearbeiten)
			{
				this.Bearbeiten();
			}
		}

		#endregion

		#region Vom Windows.Forms-Designer generierter Code

		/// <summary>
		/// Bereinigt alle verwendeten Ressourcen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				#region Components
				if(components != null)
					components.Dispose();
				#endregion
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.lvKategorien = new FenvitoListView();
			this.chKategorie = new ColumnHeader();
			this.SuspendLayout();
			// 
			// chKategorie
			// 
			this.chKategorie.Text = "Kategorie";
			this.chKategorie.Width = 200;
			// 
			// lvKategorien
			// 
			this.lvKategorien.AllowColumnReorder = true;
			this.lvKategorien.AutoSaveUserSettings = false;
			this.lvKategorien.BackColor = System.Drawing.SystemColors.Window;
			this.lvKategorien.Columns.AddRange(new ColumnHeader[] {
			this.chKategorie});
			this.lvKategorien.Dock = DockStyle.Fill;
			this.lvKategorien.EnableColorListView = true;
			this.lvKategorien.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lvKategorien.FullRowSelect = true;
			this.lvKategorien.GridLines = true;
			this.lvKategorien.HeaderStyle = ColumnHeaderStyle.None;
			this.lvKategorien.HideSelection = false;
			this.lvKategorien.Location = new Point(0, 0);
			this.lvKategorien.MultiSelect = true;
			this.lvKategorien.Name = "lvKategorien";
			this.lvKategorien.Protected = false;
			this.lvKategorien.Size = new Size(304, 184);
			this.lvKategorien.TabIndex = 23;
			this.lvKategorien.UseCompatibleStateImageBehavior = false;
			this.lvKategorien.View = View.Details;
			this.lvKategorien.ItemActivate += new EventHandler(this.lvKategorien_ItemActivate);
			// 
			// KategorienListenAnzeige
			// 
			this.Controls.Add(this.lvKategorien);
			this.Name = "KategorienListenAnzeige";
			this.Size = new Size(304, 184);
			this.ResumeLayout(false);
		}
		#endregion
	}
}

/*
 * A user control that shows a category list as one column of full paths, with a blue "Bearbeiten"
 * row on top that opens an editor dialog. Setting KategorienListe or Protected uses
 * CanExecuteCommand to decide whether that row is present, then reloads or clears the rows. Item
 * activation, the Edit/New/Search keys and ExecuteCommand all lead to Bearbeiten. If the editor is
 * not confirmed with OK, the list is rebuilt from a snapshot taken before the dialog opened.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Interfaces;
using DatabaseLibrary;
using LicenseLibrary;

namespace WindowsControlLibrary
{
	public class KategorienListenAnzeige : System.Windows.Forms.UserControl, IProtectableControl, ICommandableControl, IEmptyableControl
	{
		private KategorienListe kategorienListe;
		/// <summary>
		/// One row object is reused throughout. Its Index is -1 while it is not in the list view,
		/// which the setters check so they never insert it twice.
		/// </summary>
		private ListViewItem neuItem = new ListViewItem("Bearbeiten");

        public event System.EventHandler StateChanged;


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ColumnHeader chKategorie;
		private FenvitoListView lvKategorien;


		public KategorienListenAnzeige()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			lvKategorien.AutoSaveUserSettings = false;
            
			neuItem.ForeColor = System.Drawing.Color.Blue;

			// This sets the list to null, so a new control starts empty and without the edit row,
			// since CanExecuteCommand requires a list.
			Empty();
		}

		private bool isProtected = false;
		public bool Protected
		{
			set
			{
				isProtected = value;
				// CanExecuteCommand reads Protected, so isProtected must be assigned before this
				// check.
				if (!CanExecuteCommand(ControlCommand.Bearbeiten))
				{
					lvKategorien.Items.Remove(neuItem);
				}
				else if (neuItem.Index == -1)
				{
					lvKategorien.Items.Insert(0, neuItem);
				}
				lvKategorien.Protected = value;
			}
			get
			{
				return isProtected;
			}
		}
		public KategorienListe KategorienListe
		{
			set
			{
				kategorienListe = value;
				if (!CanExecuteCommand(ControlCommand.Bearbeiten))
				{
					lvKategorien.Items.Remove(neuItem);
				}
				else if (neuItem.Index == -1)
				{
					lvKategorien.Items.Insert(0, neuItem);
				}
				// A null list only clears the view, while any other list reloads the title and
				// rows from it.
				if (value == null)
				{
					Leeren();
				}
				else
				{
					KategorienLaden();
				}
			}
			get
			{
				return kategorienListe;
			}
		}


		private void Leeren()
		{
			lvKategorien.Items.Clear();
			if (CanExecuteCommand(ControlCommand.Bearbeiten))
			{
				lvKategorien.Items.Add(neuItem);
			}
			// With no category rows, the column is stretched to the full width of the list view.
			chKategorie.Width = lvKategorien.Width;
		}

		public void Empty()
		{
			KategorienListe = null;
		}

		private void KategorienLaden()
		{
			this.Text = Kategorien.GetKategorienBezeichnung(kategorienListe.KategorienTyp);
			lvKategorien.Items.Clear();
			lvKategorien.BeginUpdate();
			foreach (Kategorie kategorie in KategorienListe.Items)
			{
                ListViewItem item = new ListViewItem(kategorie.FullPath);
				lvKategorien.Items.Add(item);
			}
			lvKategorien.EndUpdate();
			// Width -1 makes the list view size the column to its longest text. It is then raised
			// to at least the view width minus 5, so a 304-pixel view gives at least 299.
			chKategorie.Width = -1;
			if (chKategorie.Width < lvKategorien.Width - 5)
			{
				chKategorie.Width = lvKategorien.Width - 5;
			}
			// Sortiere direkt nach dem Laden der Items nach Kategorie #2145
			lvKategorien.SortBy(0, true);
			// Die Zeile "Bearbeiten" oben einfügen
			if (CanExecuteCommand(ControlCommand.Bearbeiten))
			{
				// The row is inserted after sorting so that it stays first instead of being sorted
				// among the categories.
				lvKategorien.Items.Insert(0, neuItem);
			}
		}

		private void Bearbeiten()
		{
			if (!isProtected)
			{
				// This proceeds only while the edit row is in the view, meaning a list is set and
				// the control is not protected.
				if (neuItem.Index != -1)
				{
					// The editor works on the same list object, so its Kategorie references are
					// copied first.
					ArrayList backup = new ArrayList();
					backup.AddRange(kategorienListe.Items);
					KategorienEditor editor = new KategorienEditor(KategorienListe);
					editor.ShowDialog();
					if (editor.DialogResult == DialogResult.OK)
					{
						KategorienLaden();
					}
					else
					{
						// On any result other than OK, entries are removed from the end backwards,
						// then each backed-up ID and FullPath is added again. The view itself is
						// not reloaded.
						for (int i = KategorienListe.Items.Count; i > 0; i--)
						{
							KategorienListe.Remove(KategorienListe.Items[i - 1]);
						}
						for (int i = 0; i < backup.Count; i++)
						{
							KategorienListe.Add(((Kategorie)backup[i]).ID, ((Kategorie)backup[i]).FullPath);
						}
					}
				}
			}
		}

		private void lvKategorien_ItemActivate(object sender, System.EventArgs e)
		{
			Bearbeiten();
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Alle Bearbeiten-Tasten für in Bearbeiten auslösen
			// natürlich nur, wenn der Control-Focus auf diesem Control ist
			if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Bearbeiten))
			{
				// Each of these keys opens the editor, and returning true marks it as handled so
				// it goes no further.
				Bearbeiten();
				return true;
			}
			else if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Neu))
			{
				Bearbeiten();
				return true;
			}
			else if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Suchen))
			{
				Bearbeiten();
				return true;
			}
			else
			{
				return base.ProcessCmdKey (ref msg, keyData);
			}
		}

		private void OnStateChanged()
		{
            StateChanged(this, System.EventArgs.Empty);
		}

		#region ICommandableControl Members
		public bool CanExecuteCommand(ControlCommand cmd)
		{
			// Bearbeiten is the only supported command, and only while unprotected with a list
			// set.
			return !Protected && cmd == ControlCommand.Bearbeiten && KategorienListe != null;
		}

		public void ExecuteCommand(ControlCommand cmd)
		{
			// Any other command is ignored.
			switch (cmd)
			{
				case ControlCommand.Bearbeiten:
                    Bearbeiten();
					break;
			}
		}
		#endregion


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only when disposing is true. The base call runs in
			// both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lvKategorien = new WindowsControlLibrary.FenvitoListView();
            this.chKategorie = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvKategorien
            // 
            this.lvKategorien.AllowColumnReorder = true;
            this.lvKategorien.AutoSaveUserSettings = false;
            this.lvKategorien.BackColor = System.Drawing.SystemColors.Window;
            this.lvKategorien.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chKategorie});
            this.lvKategorien.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvKategorien.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lvKategorien.FullRowSelect = true;
            this.lvKategorien.GridLines = true;
            this.lvKategorien.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvKategorien.HideSelection = false;
            this.lvKategorien.Location = new System.Drawing.Point(0, 0);
            this.lvKategorien.MultiSelect = true;
            this.lvKategorien.Name = "lvKategorien";
            this.lvKategorien.Protected = false;
            this.lvKategorien.Size = new System.Drawing.Size(304, 184);
            this.lvKategorien.TabIndex = 23;
            this.lvKategorien.UseCompatibleStateImageBehavior = false;
            this.lvKategorien.View = System.Windows.Forms.View.Details;
            this.lvKategorien.ItemActivate += new System.EventHandler(this.lvKategorien_ItemActivate);
            // 
            // chKategorie
            // 
            this.chKategorie.Text = "Kategorie";
            this.chKategorie.Width = 200;
            // 
            // KategorienListenAnzeige
            // 
            this.Controls.Add(this.lvKategorien);
            this.Name = "KategorienListenAnzeige";
            this.Size = new System.Drawing.Size(304, 184);
            this.ResumeLayout(false);

        }
		#endregion
    }
}

/*
 * Shows the rows of a lookup table, named by an EditableTitelComboBox, as a checkable list so the
 * user can add, rename, delete, reorder and check entries. The constructor loads each row's text
 * and id, tags every item with its integer id and sets its check box from the bAnzeigen column.
 * Checking, renaming, adding and deleting write straight to the database through the current
 * user's connection, while moving items up or down only reorders the view. BeforeLabelEdit and
 * AfterLabelEdit toggle labelEditing and AcceptButton, so keys reach the edit box while a label is
 * open.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary.SpecialControls;

namespace WindowsControlLibrary
{
	public class TitelComboContentEdit : Form
	{
		protected TitelComboContentEdit()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung.
			//
			InitializeComponent();
		}

		public TitelComboContentEdit(EditableTitelComboBox ecob)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung.
			//
			this.ecob=ecob;
			InitializeComponent();

			IList rows;
			ListViewItem lvi;
			// Column 0 of each returned row is the display text and column 1 the id; appendix is
			// appended verbatim after the table name, so it can carry a where or order clause.
			rows = Benutzerverwaltung.User.Current.Datenbankverbindung.getmore("select " + ecob.textCol + "," + ecob.idCol + " from " + ecob.table + " " + ecob.appendix );
			listView.Items.Clear();
			listView.CheckBoxes = true;
			listView.ShowItemToolTips=true;
			foreach(IList ilr in rows)
			{
				lvi = new ListViewItem(ilr[0].ToString());
                // Tag holds the id as a boxed int, and every handler casts it back with (int), so
                // it must stay an int; only items created with Neu start with a null Tag.
                lvi.Tag = int.Parse(ilr[1].ToString());
				i = int.Parse(ilr[1].ToString());
				listView.Items.Add(lvi);
				lvi.ToolTipText=Fenvito.Globalization.Sprachtools.Translate("Aktivieren Sie die Auswahlbox um den Titel in der Briefanrede zu verwenden.");
				// The check state is read per row from the titel table's bAnzeigen column, and
				// only the exact text "1" checks the box.
				if (Benutzerverwaltung.User.Current.Datenbankverbindung.gettext("select bAnzeigen from titel where TitelId=" + ilr[1].ToString())=="1") 
				{	lvi.Checked = true; } 
				else 
				{   lvi.Checked = false; }
				// Every item whose text equals the combo's current text is selected, so duplicate
				// texts are all selected.
				if (lvi.Text==ecob.Text)
					lvi.Selected=true;
            }
			this.Controls.Add(listView);
			this.Text = Fenvito.Globalization.Sprachtools.Translate("{0} bearbeiten",ecob.description);
            CenterToScreen();
		}
		
		protected override void OnSizeChanged(EventArgs e)
		{
			// Keeps the single column as wide as the list minus a vertical scroll bar, e.g. a 327
			// pixel list with a 17 pixel scroll bar gives a 310 pixel column.
			cHTitel.Width = listView.Width-SystemInformation.VerticalScrollBarWidth;
			base.OnSizeChanged (e);
		}
		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		protected System.Windows.Forms.Button buNeu;
		protected System.Windows.Forms.Button buLöschen;
		protected System.Windows.Forms.Button buOK;
		protected System.Windows.Forms.Button buBearbeiten;
		protected FenvitoListView listView;
		protected System.Windows.Forms.ColumnHeader cHTitel;
		private bool labelEditing;

		/// <summary>
		/// Delete, Escape, Insert or the configured Neu key, and F2 or the configured Bearbeiten
		/// key trigger their actions, and the key is still passed on to the base class afterwards.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{	
			// While a label is edited, its keys belong to the edit box.
			if(labelEditing)
				return base.ProcessCmdKey (ref msg, keyData);
			if(keyData==System.Windows.Forms.Keys.Delete) 
			{
				buLöschen_Click(this,new EventArgs());
			} 
			else if(keyData==System.Windows.Forms.Keys.Escape)
			{
				Close();
			}
			else if(keyData==FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Neu) || keyData==System.Windows.Forms.Keys.Insert)
				buNeu_Click(null,null);
			else if(keyData==System.Windows.Forms.Keys.F2 || keyData==FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Bearbeiten)) 
			{
				buBearbeiten_Click(this,new EventArgs());
			}
			return base.ProcessCmdKey (ref msg, keyData);
		}

		/// <summary>
		/// ItemCheck fires before the box changes, so the new state comes from ice.NewValue;
		/// nothing is written while no item has focus or for an item without an id.
		/// </summary>
		protected void listView_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs ice)
		{
			//box-häkchen
			if(listView.FocusedItem==null || listView.Items[ice.Index].Tag==null) return;
			int i = (int)listView.Items[ice.Index].Tag;
            bool anzeigen = false;
			// The bool is concatenated into the SQL as True or False.
			anzeigen = ice.NewValue.ToString() == "Checked" ? true : false;
			Benutzerverwaltung.User.Current.Datenbankverbindung.nonquery("update " + ecob.table + " set bAnzeigen=" + anzeigen + " where " + ecob.idCol + "=" + i);
		}


		protected FenvitoCheckBox fenvitoCheckBox1;

		/// <summary>
		/// Setting Checked on each item raises ItemCheck per item, and the bulk update then flips
		/// every row of the table, including rows hidden by the appendix filter.
		/// </summary>
		protected void fenvitoCheckBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			if(fenvitoCheckBox1.Checked)
			{
				try
				{
					for(int i = 0; i < listView.Items.Count; i++)
						listView.Items[i].Checked = true;
				}
				catch(ArgumentOutOfRangeException )
				{
					FenvitoEvents.Notification(Fenvito.Globalization.Sprachtools.Translate("Es ist ein Fehler beim Auswählen aller Auswahlboxen aufgetreten!"));
				}
				Benutzerverwaltung.User.Current.Datenbankverbindung.nonquery("update " + ecob.table + " set bAnzeigen= 1 where bAnzeigen=0");
			}
			else
			{
				try
				{
					for(int i = 0; i < listView.Items.Count; i++)
						listView.Items[i].Checked = false;
				}
				catch(ArgumentOutOfRangeException )
				{
					FenvitoEvents.Notification(Fenvito.Globalization.Sprachtools.Translate("Es ist ein Fehler beim Auswählen aller Auswahlboxen aufgetreten!"));
				}
				Benutzerverwaltung.User.Current.Datenbankverbindung.nonquery("update " + ecob.table + " set bAnzeigen= 0 where bAnzeigen=1");
			}
		}




		/// <summary>
		/// The new item has a null Tag; BeginEdit opens the label editor and AfterLabelEdit later
		/// stores the text and assigns the id.
		/// </summary>
		protected void buNeu_Click(object sender, System.EventArgs e)
		{
			ListViewItem lvi = new ListViewItem();
			listView.Items.Add(lvi);
			lvi.BeginEdit();
		}

		/// <summary>
		/// Asks for confirmation once, then deletes each selected item; an item whose row is still
		/// referenced raises FenvitoConstraintException, stays in the list and the loop goes on
		/// with the rest.
		/// </summary>
		protected virtual void buLöschen_Click(object sender, System.EventArgs e)
		{
			if(listView.SelectedItems.Count==0) return;
			if(MessageBox.Show(Fenvito.Globalization.Sprachtools.Translate("Eintrag wirklich löschen?"),Fenvito.Globalization.Sprachtools.Translate("Bestätigen"),MessageBoxButtons.OKCancel)!=DialogResult.OK) return;
			
			foreach( ListViewItem lvi in listView.SelectedItems)
			{
				try
				{
					if( lvi.Tag != null )
					{
						int id = (int)lvi.Tag;
						Benutzerverwaltung.User.Current.Datenbankverbindung.nonquery("delete from " + ecob.table + " where " + ecob.idCol + "=" + id);
					}
					listView.Items.Remove(lvi);
				}
				catch(DatabaseLibrary.Base.FenvitoConstraintException )
				{
					FenvitoEvents.Notification(Fenvito.Globalization.Sprachtools.Translate("Der Eintrag kann nicht gelöscht werden da er bereits verwendet wird."));
				}
			}
		}

		/// <summary>
		/// Moves the focused item one place up in the view only, e.g. index 3 is removed and
		/// reinserted at 2, then becomes the only selected and focused item; index 0 returns
		/// unchanged.
		/// </summary>
		protected void buHoch_Click(object sender, System.EventArgs e)
		{
			if( listView.FocusedItem==null) return;
			//Item merken an der Position
			int index = listView.FocusedItem.Index;
			if( index == 0 ) return;
			ListViewItem lvi = listView.FocusedItem;
			listView.Items.Remove(lvi);
			listView.Items.Insert(index-1,lvi);
			foreach( ListViewItem lvix in listView.SelectedItems)
				lvix.Selected=false;
			listView.Items[index-1].Focused=true;
			listView.Items[index-1].Selected=true;
		}

		/// <summary>
		/// Mirror of buHoch_Click: the last item returns unchanged, any other moves one place down.
		/// </summary>
		protected void buRunter_Click(object sender, System.EventArgs e)
		{
			if( listView.FocusedItem==null) return;
			//Item merken an der Position
			int index = listView.FocusedItem.Index;
			if( index == listView.Items.Count - 1 ) return;
			ListViewItem lvi = listView.FocusedItem;
			listView.Items.Remove(lvi);
			listView.Items.Insert(index+1,lvi);
			foreach( ListViewItem lvix in listView.SelectedItems)
				lvix.Selected=false;
			listView.Items[index+1].Focused=true;
			listView.Items[index+1].Selected=true;
		}

		protected void buBearbeiten_Click(object sender, System.EventArgs e)
		{
			if(listView.FocusedItem!=null)
			{
				listView.Focus();
				listView.FocusedItem.BeginEdit();
			}
		}

		/// <summary>
		/// An empty label cancels the edit. Quotes are doubled for the SQL literal, so O'Neil
		/// becomes O''Neil. A new item is stored through ecob.AddText with the raw label, and its
		/// id is then looked up by that text; an existing item is updated by its id.
		/// </summary>
		protected void listView_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			labelEditing = false;
			if( string.IsNullOrEmpty(e.Label) )
			{
				e.CancelEdit = true;
				return;
			}
			int  id;
			string label = e.Label.Replace("'", "''");
			// eien Item ist bearbeitet worden
			if(listView.Items[e.Item].Tag == null) 
			{
				//hinzugefügt
				if(!ecob.AddText(e.Label))
				{
					e.CancelEdit=true;
					return;
				}
				listView.Items[e.Item].Tag = Convert.ToInt32(Benutzerverwaltung.User.Current.Datenbankverbindung.gettext("select " + ecob.idCol + " from " + ecob.table + " where " + ecob.textCol + "='" + label + "'"));
			} 
			else 
			{
				//editiert
				id = (int)listView.Items[e.Item].Tag;
				Benutzerverwaltung.User.Current.Datenbankverbindung.nonquery("update " + ecob.table + " set " + ecob.textCol + "='" + label + "' where " + ecob.idCol + "=" + id);
			}
			AcceptButton = buOK;
		}

		/// <summary>
		/// Clearing AcceptButton lets Enter commit the label instead of closing the dialog through
		/// buOK.
		/// </summary>
		protected void listView_BeforeLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			labelEditing = true;
			AcceptButton = null;
		}

		protected void listView_ItemActivate(object sender, System.EventArgs e)
		{
			buBearbeiten_Click(this,new EventArgs());
		}

		/// <summary>
		/// Delete and edit are only available while at least one item is selected.
		/// </summary>
		protected void listView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			bool selected = listView.SelectedItems.Count != 0;
			buLöschen.Enabled = selected;
			buBearbeiten.Enabled = selected;
		}

		private IContainer components;

		protected System.Windows.Forms.ImageList imageList1;

		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		protected void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TitelComboContentEdit));
			this.buNeu = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.buLöschen = new System.Windows.Forms.Button();
			this.buOK = new System.Windows.Forms.Button();
			this.buBearbeiten = new System.Windows.Forms.Button();
			this.listView = new FenvitoListView();
			this.cHTitel = new System.Windows.Forms.ColumnHeader();
			this.fenvitoCheckBox1 = new FenvitoCheckBox();
			this.SuspendLayout();
			// 
			// buNeu
			// 
			this.buNeu.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buNeu.ImageIndex = 0;
			this.buNeu.ImageList = this.imageList1;
			this.buNeu.Location = new System.Drawing.Point(0, 0);
			this.buNeu.Name = "buNeu";
			this.buNeu.Size = new System.Drawing.Size(80, 24);
			this.buNeu.TabIndex = 1;
			this.buNeu.Text = "Neu";
			this.buNeu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buNeu.Click += new System.EventHandler(this.buNeu_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			// 
			// buLöschen
			// 
			this.buLöschen.Image = ((System.Drawing.Image)(resources.GetObject("buLöschen.Image")));
			this.buLöschen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buLöschen.Location = new System.Drawing.Point(160, 0);
			this.buLöschen.Name = "buLöschen";
			this.buLöschen.Size = new System.Drawing.Size(80, 24);
			this.buLöschen.TabIndex = 5;
			this.buLöschen.Text = "Löschen";
			this.buLöschen.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buLöschen.Click += new System.EventHandler(this.buLöschen_Click);
			// 
			// buOK
			// 
			this.buOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.buOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buOK.Location = new System.Drawing.Point(247, 248);
			this.buOK.Name = "buOK";
			this.buOK.Size = new System.Drawing.Size(82, 24);
			this.buOK.TabIndex = 7;
			this.buOK.Text = "Schließen";
			// 
			// buBearbeiten
			// 
			this.buBearbeiten.Image = ((System.Drawing.Image)(resources.GetObject("buBearbeiten.Image")));
			this.buBearbeiten.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buBearbeiten.Location = new System.Drawing.Point(80, 0);
			this.buBearbeiten.Name = "buBearbeiten";
			this.buBearbeiten.Size = new System.Drawing.Size(80, 24);
			this.buBearbeiten.TabIndex = 9;
			this.buBearbeiten.Text = "Bearbeiten";
			this.buBearbeiten.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buBearbeiten.Click += new System.EventHandler(this.buBearbeiten_Click);
			// 
			// listView
			// 
			this.listView.AllowColumnReorder = true;
			this.listView.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left) 
				| AnchorStyles.Right);
			this.listView.BackColor = System.Drawing.SystemColors.Window;
			this.listView.CheckBoxes = true;
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.cHTitel});
			this.listView.ForeColor = System.Drawing.SystemColors.ControlText;
			this.listView.FullRowSelect = true;
			this.listView.GridLines = true;
			this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listView.HideSelection = false;
			this.listView.LabelEdit = true;
			this.listView.Location = new System.Drawing.Point(2, 56);
			this.listView.MultiSelect = true;
			this.listView.Name = "listView";
			this.listView.Protected = false;
			this.listView.Size = new System.Drawing.Size(327, 184);
			this.listView.TabIndex = 10;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView_AfterLabelEdit);
			this.listView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listView_ItemCheck);
			this.listView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView_BeforeLabelEdit);
			this.listView.ItemActivate += new System.EventHandler(this.listView_ItemActivate);
			this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
			this.listView.UseCompatibleStateImageBehavior = false;
			// 
			// cHTitel
			// 
			this.cHTitel.Text = "Titel";
			this.cHTitel.Width = 300;
			// 
			// fenvitoCheckBox1
			// 
			this.fenvitoCheckBox1.AutoSize = true;
			this.fenvitoCheckBox1.Location = new System.Drawing.Point(2,31);
			this.fenvitoCheckBox1.Name = "fenvitoCheckBox1";
			this.fenvitoCheckBox1.Size = new System.Drawing.Size(97, 17);
			this.fenvitoCheckBox1.TabIndex = 11;
			this.fenvitoCheckBox1.Text = "Alle auswählen";
			this.fenvitoCheckBox1.UseVisualStyleBackColor = true;
			this.fenvitoCheckBox1.CheckedChanged += new System.EventHandler(this.fenvitoCheckBox1_CheckedChanged);
			// 
			// TitelComboContentEdit
			// 
			this.AcceptButton = this.buOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(335, 280);
			this.Controls.Add(this.fenvitoCheckBox1);
			this.Controls.Add(this.listView);
			this.Controls.Add(this.buOK);
			this.Controls.Add(this.buBearbeiten);
			this.Controls.Add(this.buLöschen);
			this.Controls.Add(this.buNeu);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "TitelComboContentEdit";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// Supplies the table, column names, appendix, description and current text used by every
		/// query in this form.
		/// </summary>
		protected EditableTitelComboBox ecob;

        private int i;




	}
}

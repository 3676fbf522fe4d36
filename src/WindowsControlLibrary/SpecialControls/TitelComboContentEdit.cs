/*
 * Edits the rows of the database table described by an EditableTitelComboBox. The constructor
 * loads each row's display column and numeric id into a checkbox list: each item's Tag holds the
 * id, and its check state comes from bAnzeigen. Label edits insert or update rows, Delete removes
 * the selected rows, and checkbox changes write bAnzeigen back, all through User.Current's
 * database connection. A new item keeps a null Tag until its first accepted label edit stores the
 * inserted id. Keyboard shortcuts call the same handlers as the buttons.
 */
using System;
using System.Windows.Forms;
using WindowsControlLibrary.BaseControls.ListViewControl;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;

namespace WindowsControlLibrary.SpecialControls;

public class TitelComboContentEdit : Form
{
	protected EditableTitelComboBox ecob;

	private int i;

	/// <summary>
	/// True between BeforeLabelEdit and AfterLabelEdit, so Delete and Escape reach the edit box
	/// instead of deleting rows or closing the dialog.
	/// </summary>
	private bool labelEditActive;

	private System.ComponentModel.IContainer components;

	protected Button buNeu;

	protected Button buLöschen;

	protected System.Windows.Forms.Button buOK;

	protected System.Windows.Forms.Button buBearbeiten;

	protected FenvitoListView listView;

	protected ColumnHeader cHTitel;

	protected BaseControls.FenvitoCheckBox fenvitoCheckBox1;

	protected ImageList imageList1;

	protected TitelComboContentEdit()
	{
		InitializeComponent();
	}

	public TitelComboContentEdit(EditableTitelComboBox Ecob)
	{
		ecob = Ecob;
		InitializeComponent();
		// Without a current user nothing is translated or loaded, and the list stays empty.
		if (User.Current != null)
		{
			Sprachtools.ControlÜbersetzen(this);
			ListViewItem listViewItem = null;
			System.Collections.IList more = User.Current.Datenbankverbindung.getmore("select " + ecob.Abfragespalte + "," + ecob.AbfrageID + " from " + ecob.Tabelle + " " + ecob.Where);
			listView.Items.Clear();
			listView.CheckBoxes = true;
			listView.ShowItemToolTips = true;
			foreach (System.Collections.IList item in more)
			{
				listViewItem = new ListViewItem(item[0].ToString());
				// Each row is read as [text, id]; an id that does not parse as int throws from the
				// constructor.
				listViewItem.Tag = int.Parse(item[1].ToString());
				i = int.Parse(item[1].ToString());
				listView.Items.Add(listViewItem);
				listViewItem.ToolTipText = Sprachtools.Translate("Aktivieren Sie die Auswahlbox um den Titel in der Briefanrede zu verwenden.");
				// Only the exact text "1" checks the item.
				if (User.Current.Datenbankverbindung.gettext("select bAnzeigen from titel where TitelId=" + item[1]) == "1")
				{
					listViewItem.Checked = true;
				}
				else
				{
					listViewItem.Checked = false;
				}
				// The item matching the combo box's current text starts selected.
				if (listViewItem.Text == ecob.Text)
				{
					listViewItem.Selected = true;
				}
			}
			base.Controls.Add(listView);
			base.Text = Sprachtools.Translate("{0} bearbeiten", ecob.description);
			CenterToScreen();
		}
	}

	protected void buBearbeiten_Click(object sender, EventArgs e)
	{
		if (listView.FocusedItem != null)
		{
			listView.Focus();
			listView.FocusedItem.BeginEdit();
		}
	}

	protected void buHoch_Click(object sender, EventArgs e)
	{
		if (listView.FocusedItem == null)
		{
			return;
		}
		// The item is removed and reinserted one place up, then becomes the only selected and
		// focused item; the first item stays put.
		int index = listView.FocusedItem.Index;
		if (index != 0)
		{
			ListViewItem focusedItem = listView.FocusedItem;
			listView.Items.Remove(focusedItem);
			listView.Items.Insert(index - 1, focusedItem);
			foreach (ListViewItem selectedItem in listView.SelectedItems)
			{
				selectedItem.Selected = false;
			}
			listView.Items[index - 1].Focused = true;
			listView.Items[index - 1].Selected = true;
		}
	}

	protected virtual void buLöschen_Click(object sender, EventArgs e)
	{
		if (listView.SelectedItems.Count != 0 && MessageBox.Show(this, Sprachtools.Translate("Eintrag wirklich löschen?"), Sprachtools.Translate("Bestätigen"), MessageBoxButtons.OKCancel) == DialogResult.OK)
		{
			// One confirmation covers all selected items. Items without a Tag are only removed
			// from the list. A constraint error keeps that item, shows a notice, and the loop goes
			// on.
			foreach (ListViewItem selectedItem in listView.SelectedItems)
			{
				try
				{
					if (selectedItem.Tag != null)
					{
						int num = (int)selectedItem.Tag;
						User.Current.Datenbankverbindung.nonquery("delete from " + ecob.Tabelle + " where " + ecob.AbfrageID + "=" + num.ToString());
					}
					listView.Items.Remove(selectedItem);
				}
				catch (DatabaseLibrary.Base.FenvitoConstraintException)
				{
					FenvitoEvents.Notification(Sprachtools.Translate("Der Eintrag kann nicht gelöscht werden da er bereits verwendet wird."));
				}
			}
		}
	}

	protected void buNeu_Click(object sender, EventArgs e)
	{
		ListViewItem listViewItem = new ListViewItem();
		listView.Items.Add(listViewItem);
		listViewItem.BeginEdit();
	}

	protected void buRunter_Click(object sender, EventArgs e)
	{
		if (listView.FocusedItem == null)
		{
			return;
		}
		int index = listView.FocusedItem.Index;
		if (index != listView.Items.Count - 1)
		{
			ListViewItem focusedItem = listView.FocusedItem;
			listView.Items.Remove(focusedItem);
			listView.Items.Insert(index + 1, focusedItem);
			foreach (ListViewItem selectedItem in listView.SelectedItems)
			{
				selectedItem.Selected = false;
			}
			listView.Items[index + 1].Focused = true;
			listView.Items[index + 1].Selected = true;
		}
	}

	protected void listView_AfterLabelEdit(object sender, LabelEditEventArgs e)
	{
		labelEditActive = false;
		// An empty or cancelled label is rejected; a new item then stays in the list without a
		// Tag.
		if (e.Label == "" || e.Label == null)
		{
			e.CancelEdit = true;
			return;
		}
		// Quotes are doubled for the SQL text, while AddText receives the raw label.
		string label = e.Label.Replace("'", "''");
		if (listView.Items[e.Item].Tag == null)
		{
			// If AddText refuses the text, the edit is cancelled and the item stays unsaved.
			if (!ecob.AddText(e.Label))
			{
				e.CancelEdit = true;
				return;
			}
			listView.Items[e.Item].Tag = Convert.ToInt32(User.Current.Datenbankverbindung.gettext("select " + this.ecob.AbfrageID + " from " + this.ecob.Tabelle + " where " + this.ecob.Abfragespalte + "='" + label + "'"));
		}
		else
		{
			int num = (int)listView.Items[e.Item].Tag;
			User.Current.Datenbankverbindung.nonquery("update " + this.ecob.Tabelle + " set " + this.ecob.Abfragespalte + "='" + label + "' where " + this.ecob.AbfrageID + "=" + num.ToString());
		}
		// Restores the accept button that BeforeLabelEdit removed, so Enter during editing commits
		// the label rather than closing the dialog.
		AcceptButton = buOK;
	}

	protected void listView_BeforeLabelEdit(object sender, LabelEditEventArgs e)
	{
		labelEditActive = true;
		AcceptButton = null;
	}

	protected void listView_ItemActivate(object sender, EventArgs e)
	{
		buBearbeiten_Click(this, new EventArgs());
	}

	protected void listView_ItemCheck(object sender, ItemCheckEventArgs ice)
	{
		// Nothing is written for unsaved items or while no item has focus.
		if (listView.FocusedItem != null && listView.Items[ice.Index].Tag != null)
		{
			int num = (int)listView.Items[ice.Index].Tag;
			bool flag = false;
			// Compares the enum name, so only Checked counts as true.
			flag = ice.NewValue.ToString() == "Checked";
			User.Current.Datenbankverbindung.nonquery("update " + ecob.Tabelle + " set bAnzeigen=" + flag + " where " + ecob.AbfrageID + "=" + num.ToString());
		}
	}

	protected void listView_SelectedIndexChanged(object sender, EventArgs e)
	{
		bool enabled = listView.SelectedItems.Count != 0;
		buLöschen.Enabled = enabled;
		buBearbeiten.Enabled = enabled;
	}

	protected override void OnSizeChanged(EventArgs e)
	{
		// Keeps the single column as wide as the list minus a vertical scroll bar.
		cHTitel.Width = listView.Width - SystemInformation.VerticalScrollBarWidth;
		base.OnSizeChanged(e);
	}

	protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
	{
		// New and edit keys come from FenvitoTastenBelegung plus Insert and F2. Every key is
		// passed on to the base afterwards.
		if (keyData == Keys.Delete && !labelEditActive)
		{
			buLöschen_Click(this, new EventArgs());
		}
		else if (keyData == Keys.Escape && !labelEditActive)
		{
			Close();
		}
		else if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Neu) || keyData == Keys.Insert)
		{
			buNeu_Click(null, null);
		}
		else if (keyData == Keys.F2 || keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Bearbeiten))
		{
			buBearbeiten_Click(this, new EventArgs());
		}
		return base.ProcessCmdKey(ref msg, keyData);
	}

	protected void fenvitoCheckBox1_CheckedChanged(object sender, EventArgs e)
	{
		// After the items are checked, one statement sets bAnzeigen for every row in the table,
		// not only the listed ones; ItemCheck may also write single rows while an item has focus.
		if (fenvitoCheckBox1.Checked)
		{
			try
			{
				for (int i = 0; i < listView.Items.Count; i++)
				{
					listView.Items[i].Checked = true;
				}
			}
			catch (ArgumentOutOfRangeException)
			{
				FenvitoEvents.Notification(Sprachtools.Translate("Es ist ein Fehler beim Auswählen aller Auswahlboxen aufgetreten!"));
			}
			User.Current.Datenbankverbindung.nonquery("update " + ecob.Tabelle + " set bAnzeigen= 1 where bAnzeigen=0");
			return;
		}
		try
		{
			for (int j = 0; j < listView.Items.Count; j++)
			{
				listView.Items[j].Checked = false;
			}
		}
		catch (ArgumentOutOfRangeException)
		{
			FenvitoEvents.Notification(Sprachtools.Translate("Es ist ein Fehler beim Auswählen aller Auswahlboxen aufgetreten!"));
		}
		// Same as the checked branch in reverse: every row with bAnzeigen=1 is set to 0.
		User.Current.Datenbankverbindung.nonquery("update " + ecob.Tabelle + " set bAnzeigen= 0 where bAnzeigen=1");
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	protected void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TitelComboContentEdit));
		this.buNeu = new System.Windows.Forms.Button();
		this.imageList1 = new System.Windows.Forms.ImageList(this.components);
		this.buLöschen = new System.Windows.Forms.Button();
		this.buOK = new System.Windows.Forms.Button();
		this.buBearbeiten = new System.Windows.Forms.Button();
		this.listView = new WindowsControlLibrary.BaseControls.ListViewControl.FenvitoListView();
		this.cHTitel = new System.Windows.Forms.ColumnHeader();
		this.fenvitoCheckBox1 = new WindowsControlLibrary.BaseControls.FenvitoCheckBox();
		base.SuspendLayout();
		this.buNeu.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.buNeu.ImageIndex = 0;
		this.buNeu.ImageList = this.imageList1;
		this.buNeu.Location = new System.Drawing.Point(0, 0);
		this.buNeu.Name = "buNeu";
		this.buNeu.Size = new System.Drawing.Size(80, 24);
		this.buNeu.TabIndex = 1;
		this.buNeu.Text = "Neu";
		this.buNeu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.buNeu.Click += new System.EventHandler(buNeu_Click);
		this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
		this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
		this.imageList1.Images.SetKeyName(0, "");
		this.imageList1.Images.SetKeyName(1, "");
		this.imageList1.Images.SetKeyName(2, "");
		this.imageList1.Images.SetKeyName(3, "");
		this.imageList1.Images.SetKeyName(4, "");
		this.buLöschen.Image = ((System.Drawing.Image)(resources.GetObject("buLöschen.Image")));
		this.buLöschen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.buLöschen.Location = new System.Drawing.Point(160, 0);
		this.buLöschen.Name = "buLöschen";
		this.buLöschen.Size = new System.Drawing.Size(80, 24);
		this.buLöschen.TabIndex = 5;
		this.buLöschen.Text = "Löschen";
		this.buLöschen.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.buLöschen.Click += new System.EventHandler(buLöschen_Click);
		this.buOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.buOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.buOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.buOK.Location = new System.Drawing.Point(247, 248);
		this.buOK.Name = "buOK";
		this.buOK.Size = new System.Drawing.Size(82, 24);
		this.buOK.TabIndex = 7;
		this.buOK.Text = "Schließen";
		this.buBearbeiten.Image = ((System.Drawing.Image)(resources.GetObject("buBearbeiten.Image")));
		this.buBearbeiten.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.buBearbeiten.Location = new System.Drawing.Point(80, 0);
		this.buBearbeiten.Name = "buBearbeiten";
		this.buBearbeiten.Size = new System.Drawing.Size(80, 24);
		this.buBearbeiten.TabIndex = 9;
		this.buBearbeiten.Text = "Bearbeiten";
		this.buBearbeiten.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.buBearbeiten.Click += new System.EventHandler(buBearbeiten_Click);
		this.listView.AllowColumnReorder = true;
		this.listView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.listView.BackColor = System.Drawing.SystemColors.Window;
		this.listView.CheckBoxes = true;
		this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[1] { this.cHTitel });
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
		this.listView.UseCompatibleStateImageBehavior = false;
		this.listView.View = System.Windows.Forms.View.Details;
		this.listView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(listView_AfterLabelEdit);
		this.listView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(listView_ItemCheck);
		this.listView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(listView_BeforeLabelEdit);
		this.listView.ItemActivate += new System.EventHandler(listView_ItemActivate);
		this.listView.SelectedIndexChanged += new System.EventHandler(listView_SelectedIndexChanged);
		this.cHTitel.Text = "Titel";
		this.cHTitel.Width = 300;
		this.fenvitoCheckBox1.AutoSize = true;
		this.fenvitoCheckBox1.Location = new System.Drawing.Point(2, 31);
		this.fenvitoCheckBox1.Name = "fenvitoCheckBox1";
		this.fenvitoCheckBox1.Size = new System.Drawing.Size(97, 17);
		this.fenvitoCheckBox1.TabIndex = 11;
		this.fenvitoCheckBox1.Text = "Alle auswählen";
		this.fenvitoCheckBox1.UseVisualStyleBackColor = true;
		this.fenvitoCheckBox1.CheckedChanged += new System.EventHandler(fenvitoCheckBox1_CheckedChanged);
		base.AcceptButton = this.buOK;
		base.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		base.ClientSize = new System.Drawing.Size(335, 280);
		base.Controls.Add(this.fenvitoCheckBox1);
		base.Controls.Add(this.listView);
		base.Controls.Add(this.buOK);
		base.Controls.Add(this.buBearbeiten);
		base.Controls.Add(this.buLöschen);
		base.Controls.Add(this.buNeu);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
		base.Name = "TitelComboContentEdit";
		base.ShowInTaskbar = false;
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}

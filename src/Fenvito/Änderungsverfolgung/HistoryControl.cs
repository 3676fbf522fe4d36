/*
 * Lists a History's entries by time, change and editor, with a combo box that filters them by
 * field. Laden stores the History, fills the combo with the distinct fields, then fills the list.
 * Changing the combo fetches the entries again and refills the list. The isLoading flag keeps
 * combo events raised inside Laden or Clear from refilling the list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary;
using Fenvito.Globalization;

namespace WindowsControlLibrary.Änderungsverfolgung
{
	public class HistoryControl : UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ColumnHeader chDate;
		private System.Windows.Forms.ColumnHeader chUser;
		private System.Windows.Forms.ColumnHeader chChange;
		private WindowsControlLibrary.FenvitoListView lvHistory;
		private WindowsControlLibrary.FenvitoLabel label1;
		private WindowsControlLibrary.FenvitoComboBox cobFeld;
		private History history;

		private void InitializeComponent()
		{
			this.lvHistory = new WindowsControlLibrary.FenvitoListView();
			this.chDate = new System.Windows.Forms.ColumnHeader();
			this.chChange = new System.Windows.Forms.ColumnHeader();
			this.chUser = new System.Windows.Forms.ColumnHeader();
			this.label1 = new WindowsControlLibrary.FenvitoLabel();
			this.cobFeld = new WindowsControlLibrary.FenvitoComboBox();
			this.SuspendLayout();
			// 
			// lvHistory
			// 
			this.lvHistory.AllowColumnReorder = true;
			this.lvHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvHistory.BackColor = System.Drawing.SystemColors.Window;
			this.lvHistory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.chDate,
																						 this.chChange,
																						 this.chUser});
			this.lvHistory.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lvHistory.FullRowSelect = true;
			this.lvHistory.GridLines = true;
			this.lvHistory.HideSelection = false;
			this.lvHistory.Location = new System.Drawing.Point(0, 40);
			this.lvHistory.Name = "lvHistory";
			this.lvHistory.Protected = false;
			this.lvHistory.Size = new System.Drawing.Size(624, 272);
			this.lvHistory.TabIndex = 0;
			this.lvHistory.UseCompatibleStateImageBehavior = false;
			this.lvHistory.View = System.Windows.Forms.View.Details;
			// 
			// chDate
			// 
			this.chDate.Text = "Zeit";
			this.chDate.Width = 119;
			// 
			// chChange
			// 
			this.chChange.Text = "Änderung";
			this.chChange.Width = 304;
			// 
			// chUser
			// 
			this.chUser.Text = "Bearbeiter";
			this.chUser.Width = 180;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Anzeigefilter";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cobFeld
			// 
			this.cobFeld.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cobFeld.Location = new System.Drawing.Point(88, 8);
			this.cobFeld.Name = "cobFeld";
			this.cobFeld.Size = new System.Drawing.Size(216, 21);
			this.cobFeld.TabIndex = 2;
			this.cobFeld.SelectedIndexChanged += new System.EventHandler(this.cobFeld_SelectedIndexChanged);
			// 
			// HistoryControl
			// 
			this.Controls.Add(this.cobFeld);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lvHistory);
			this.Name = "HistoryControl";
			this.Size = new System.Drawing.Size(624, 312);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>

		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Starts true so that combo events before the first Laden, while history is still null,
		/// are ignored.
		/// </summary>
		private bool isLoading = true;

		public HistoryControl()
		{
			InitializeComponent();
		}

		public void Laden(History history)
		{
			isLoading = true;
			this.history = history;
			HistoryEntry[] entries = history.GetHistoryEntries();

			// Only the time column gets a column type, and the others keep the enum's default.
			FenvitoColumnTypes[] columntypes = new FenvitoColumnTypes[lvHistory.Columns.Count];
			columntypes[chDate.Index] = FenvitoColumnTypes.DATE;
			lvHistory.SetColumnTypes(columntypes);

			FillCombo(entries);
			FillListView(entries);
			isLoading = false;
		}

		private void FillListView(HistoryEntry[] entries)
		{
			ArrayList items = new ArrayList();
			ListViewItem item;
			foreach (HistoryEntry entry in entries)
			{
				// Index 0 is the empty "show all" entry. Entries with an empty field match the
				// Datensatz label, so choosing Datensatz shows an entry whose Feld is "".
				if (cobFeld.SelectedIndex == 0 || entry.Feld == cobFeld.Text || (entry.Feld == "" && cobFeld.Text == "Datensatz"))
				{
					// One blank cell per column lets each subitem be set by its column index.
					item = new ListViewItem(new string[lvHistory.Columns.Count]);
					item.SubItems[chDate.Index].Text = entry.Zeit.ToString("G");
					item.SubItems[chChange.Index].Text = entry.Änderungsgrund;
					item.SubItems[chUser.Index].Text = entry.UserName;

					items.Add(item);
				}
			}

			lvHistory.Items.Clear();
			lvHistory.Items.AddRange((ListViewItem[])items.ToArray(typeof(ListViewItem)));
		}

		public void Clear()
		{
			isLoading = true;
			cobFeld.Items.Clear();
			lvHistory.Items.Clear();
			isLoading = false;
		}

		private void FillCombo(HistoryEntry[] entries)
		{
			Hashtable felder = new Hashtable();
			foreach (HistoryEntry entry in entries)
			{
				if (entry.Feld == "")
				{
					// Keying by field name lists each field once, and the empty field is shown as
					// Datensatz.
					felder[entry.Feld] = "Datensatz";
				}
				else
				{
					felder[entry.Feld] = entry.Feld;
				}
			}

			cobFeld.Items.Add("");
			foreach (object o in felder.Values)
			{
				cobFeld.Items.Add(o);
			}

			// This raises SelectedIndexChanged while isLoading is still true, so the list is
			// filled only once, by Laden.
			cobFeld.SelectedIndex = 0;
		}

		private void cobFeld_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (isLoading)
				return;

			HistoryEntry[] entries = history.GetHistoryEntries();
			FillListView(entries);
		}

	}
}

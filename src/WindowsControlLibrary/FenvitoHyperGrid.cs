/*
 * A list view subclass that lays an owner-drawn ListBox over itself and paints each row's subitems
 * in it, as column text or as check boxes. The Items wrapper passes every add, remove and clear on
 * to the list box, so list box index i and Items[i] refer to the same row. The isUpdating guard
 * keeps the two controls' selections mirrored. Selecting a row places per-column editor controls
 * over it and fills them from the row's subitems; SaveControls writes their values back, raises
 * ContentChanged and hides them. Menu entries and keys raise edit events for the host to act on,
 * and an optional blue "Neu" row stands for adding a new item.
 */
namespace WindowsControlLibrary {
	[System.ComponentModel.DesignerCategory("Form")]
	public class FenvitoHyperGrid : WindowsControlLibrary.FenvitoListView, WindowsControlLibrary.IFenvitoControl, WindowsControlLibrary.IProtectableControl, WindowsControlLibrary.IContentchangeableControl, WindowsControlLibrary.IValidatableControl {
		/// <summary>
		/// UpdateControls raises HyperGridDrawItem once for each shown column control, with Tag
		/// taken from the selected row and Enabled preset to true. Whatever Enabled holds after the
		/// handler returns is applied to that control.
		/// </summary>
		public class HyperGridDrawItemArgs : System.EventArgs {
			public bool Enabled;
			public object Tag;
		}
		public delegate void HyperGridDrawItemHandler (object sender, WindowsControlLibrary.FenvitoHyperGrid.HyperGridDrawItemArgs e);
		/// <summary>
		/// The values are passed to the user32 scroll bar functions as the bar identifier: 0 is
		/// horizontal, 1 is vertical.
		/// </summary>
		private enum ScrollBar : int {
			Horz = 0,
			Vert = 1,
		}
		private System.Windows.Forms.MenuItem menuNeu;
		private System.Windows.Forms.MenuItem menuLöschen;
		private System.Windows.Forms.MenuItem menuBearbeiten;
		private System.Windows.Forms.MenuItem menuKopieren;
		private System.Windows.Forms.MenuItem menuEinfügen;
		private bool showNeuItem = false;
		/// <summary>
		/// Set when UpdateControls shows the editors and cleared by SaveControls and
		/// RejectRowChanges; Escape rejects edits only while it is true.
		/// </summary>
		private bool controlsAreVisible = false;
		/// <summary>
		/// Only OnKopieren sets this, to true. Until a copy has happened, rebuilding the menu
		/// leaves the paste entry disabled.
		/// </summary>
		private bool einfügenEnable = false;
		public event WindowsControlLibrary.ListViewEditEventHandler ItemLöschen;
		public event WindowsControlLibrary.ListViewEditEventHandler ItemHinzufügen;
		public event WindowsControlLibrary.ListViewEditEventHandler ItemBearbeiten;
		public event WindowsControlLibrary.ListViewEditEventHandler ItemVerwerfen;
		public event WindowsControlLibrary.ListViewEditEventHandler ItemKopieren;
		public event WindowsControlLibrary.ListViewEditEventHandler ItemEinfügen;
		public event WindowsControlLibrary.UpdateItemEventHandler ShowEditControls;
		public event WindowsControlLibrary.UpdateItemEventHandler UpdateItem;
		public event System.Windows.Forms.DrawItemEventHandler DrawListViewItem;
		public event System.EventHandler ContentChanged;
		/// <summary>
		/// Taken from the event args after the ItemKopieren handlers have run.
		/// </summary>
		public System.Windows.Forms.ListViewItem.ListViewSubItemCollection KopierteItem;
		public event WindowsControlLibrary.FenvitoHyperGrid.HyperGridDrawItemHandler HyperGridDrawItem;
		/// <summary>
		/// Only FireDirty reads this flag; OnContentChanged, which SaveControls uses, raises
		/// ContentChanged without checking it.
		/// </summary>
		public bool FireDirtyOn = true;

		[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetScrollPos", SetLastError = true)]
		private static extern int GetScrollPos (System.IntPtr hWnd, ScrollBar bar);
		[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "ShowScrollBar", SetLastError = true)]
		private static extern int ShowScrollBar (System.IntPtr hWnd, ScrollBar bar, int show);
		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.ListBox listBox;
		public System.Windows.Forms.ListViewItem NeuItem;
		public WindowsControlLibrary.ListViewItemCollectionWrapper Items;
		/// <summary>
		/// Sized to the column count on first read, so columns must exist before an editor is
		/// registered or a row is drawn; any later column index falls outside the array.
		/// </summary>
		private System.Windows.Forms.Control[] columnControls = null;
		/// <summary>
		/// Reentrancy guard: setting one control's selection from the other would otherwise fire
		/// the other's SelectedIndexChanged and start copying back.
		/// </summary>
		private bool isUpdating = false;
		public FenvitoHyperGrid () {
			this.InitializeComponent();
			this.listBox.ContextMenu = base.contextMenu;
			this.DoubleBuffered = true;
			this.listBox.ItemHeight = 20;
			// The list box sits 20 px below the top, under the column header, and is 24 px shorter
			// and 4 px narrower than the control; the 160x112 default gives 156x88.
			this.listBox.Location = new System.Drawing.Point(0, 20);
			System.Drawing.Size size = base.Size;
			size.Height -= 24;
			size.Width -= 4;
			this.listBox.Size = size;
			WindowsControlLibrary.ListViewItemCollectionWrapper wrapper = new WindowsControlLibrary.ListViewItemCollectionWrapper(this);
			wrapper.ItemAdded += new System.EventHandler(this.ItemWasAdded);
			wrapper.ItemRemoved += new System.EventHandler(this.ItemWasRemoved);
			wrapper.ItemsCleared += new System.EventHandler(this.ItemsWereCleared);
			this.Items = wrapper;
			this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);

			// These entries are created once; listBox_MouseUp and listBox_SelectedIndexChanged add
			// them to the shared context menu as needed.
			this.menuNeu = new System.Windows.Forms.MenuItem(Fenvito.Globalization.Sprachtools.Translate("Neu"), new System.EventHandler(this.OnNeu));
			this.menuLöschen = new System.Windows.Forms.MenuItem(Fenvito.Globalization.Sprachtools.Translate("Löschen"), new System.EventHandler(this.OnLöschen));
			this.menuBearbeiten = new System.Windows.Forms.MenuItem(Fenvito.Globalization.Sprachtools.Translate("Bearbeiten"), new System.EventHandler(this.OnBearbeiten));
			this.menuKopieren = new System.Windows.Forms.MenuItem(Fenvito.Globalization.Sprachtools.Translate("Kopieren"), new System.EventHandler(this.OnKopieren));
			this.menuEinfügen = new System.Windows.Forms.MenuItem(Fenvito.Globalization.Sprachtools.Translate("Einfügen"), new System.EventHandler(this.OnEinfügen));
			// This handler runs after DrawListBoxItem, which InitializeComponent registered first,
			// so DrawListViewItem subscribers paint on top of the default row.
			this.listBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox_DrawItem);
		}

		private void OnContentChanged () {
			if (this.ContentChanged != null) this.ContentChanged(this, new System.EventArgs());
		}

		private void ItemWasAdded (object sender, System.EventArgs e) {
			// Editor values go into the selected row before the list changes; the same step
			// precedes removal and clearing.
			this.SaveControls();
			this.listBox.Items.Add(sender);
		}

		private void ItemWasRemoved (object sender, System.EventArgs e) {
			this.SaveControls();
			this.listBox.Items.Remove(sender);
		}

		private void ItemsWereCleared (object sender, System.EventArgs e) {
			this.SaveControls();
			this.listBox.Items.Clear();
		}

		protected override void OnLayout (System.Windows.Forms.LayoutEventArgs levent) {
			// Runs on every layout and hides the list view's own vertical bar; the list box
			// scrolls vertically by itself.
			FenvitoHyperGrid.ShowScrollBar(this.Handle, ScrollBar.Vert, 0);
			base.OnLayout(levent);
		}

		/// <summary>
		/// Two passes. Pass 0 draws every column, text or check box. Pass 1 stops at the first
		/// column and redraws it only when it holds a CheckBox editor.
		/// </summary>
		private void DrawListBoxItem (object sender, System.Windows.Forms.DrawItemEventArgs e) {
			System.Drawing.Brush b;
			if ((e.State & System.Windows.Forms.DrawItemState.Selected) != 0) {
				e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Highlight, e.Bounds);
				b = System.Drawing.SystemBrushes.HighlightText;
			} else {
				e.DrawBackground();
				b = new System.Drawing.SolidBrush(this.ForeColor);
			}

			// Skips painting the row when the index is -1 or outside Items.
			if (e.Index > -1 && e.Index < this.Items.Count) {
				System.Windows.Forms.ListViewItem lvi = this.Items[e.Index];
				for (int z = 0; z < 2; z++) {
					// Columns start at minus the list view's horizontal scroll position so they
					// line up with the scrolled header. With scroll 30 and widths 100 and 80,
					// column 0 starts at -30 and column 1 at 70.
					int x0 = -FenvitoHyperGrid.GetScrollPos(this.Handle, ScrollBar.Horz);
					for (int i = 0; i < base.Columns.Count && i < lvi.SubItems.Count; x0 += base.Columns[i].Width, i++) {
						if (this.ColumnControls[i] != null && this.ColumnControls[i] is System.Windows.Forms.CheckBox) {
							// The box is drawn checked only when the text is exactly "True";
							// "true", "" or anything else draws it unchecked.
							System.Windows.Forms.ControlPaint.DrawCheckBox(e.Graphics, x0-1, e.Bounds.Y+2, base.Columns[i].Width, 13, lvi.SubItems[i].Text==System.Boolean.TrueString?System.Windows.Forms.ButtonState.Checked:System.Windows.Forms.ButtonState.Normal);
							if (z == 1) {
								break;
							}
						} else {
							if (z == 1) {
								break;
							}
							System.Drawing.RectangleF rectangleF = new System.Drawing.RectangleF(x0, e.Bounds.Y+4, base.Columns[i].Width, this.listBox.ItemHeight);
							// Columns of zero width get no text.
							if (base.Columns[i].Width > 0) {
								System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(x0, e.Bounds.Y, base.Columns[i].Width, this.listBox.ItemHeight-1);
								// Text that is too long stays on one line and is cut with an
								// ellipsis.
								System.Drawing.StringFormat sf = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.FitBlackBox|System.Drawing.StringFormatFlags.NoWrap);
								sf.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
								e.Graphics.DrawString(lvi.SubItems[i].Text, this.Font, b, rectangleF, sf);
							}
						}
					}
				}
				if ((e.State & System.Windows.Forms.DrawItemState.Focus) != 0) {
					System.Windows.Forms.ControlPaint.DrawFocusRectangle(e.Graphics, e.Bounds);
				}
			}
			// Repositions the editors after each row paint so they follow scrolling; the
			// refreshonly pass leaves their values alone.
			UpdateControls(refreshonly:true);
		}
		/// <summary>
		/// The editor becomes a child of the list box, so its Location is in list box coordinates.
		/// It stays hidden until a row is selected.
		/// </summary>
		public void SetColumnControl (System.Windows.Forms.ColumnHeader col, System.Windows.Forms.Control cntrl) {
			this.ColumnControls[col.Index] = cntrl;
			if (cntrl != null) {
				this.listBox.Controls.Add(cntrl);
				cntrl.Visible = false;
			}
		}

		public System.Windows.Forms.Control[] ColumnControls {
			get {
				if (this.columnControls == null) {
					this.columnControls = new System.Windows.Forms.Control[base.Columns.Count];
				}
				return this.columnControls;
			}
		}

		
		private void FireDirty (object sender, System.EventArgs e) {
			if (FireDirtyOn && ContentChanged != null) {
				this.ContentChanged(sender, e);
			}
		}

		/// <summary>
		/// Protecting the grid empties the context menu. Unprotecting does not refill it; the next
		/// selection change or right-click rebuilds it. UpdateControls places no editors while
		/// protected.
		/// </summary>
		public override bool Protected {
			get {
				return this.isProtected;
			}
			set {
				this.isProtected = value;
				if (this.isProtected==true) {
					listBox.BackColor = WindowsControlLibrary.FenvitoColors.ProtectedBackColor;
					listBox.ForeColor = WindowsControlLibrary.FenvitoColors.ProtectedFontColor;
					contextMenu.MenuItems.Clear();
				} else {
					listBox.BackColor = WindowsControlLibrary.FenvitoColors.DefaultBackColor;
					listBox.ForeColor = WindowsControlLibrary.FenvitoColors.DefaultFontColor;
				}
			}
		}

		protected override void WndProc (ref System.Windows.Forms.Message m) {
			// 0x4e is WM_NOTIFY, which the list view gets from child controls such as its header;
			// refreshing keeps the owner-drawn rows in step. Exceptions from the refresh are
			// ignored so the message still reaches the base.
			if (m.Msg==0x4e) {
				try {
					listBox.Refresh();
				} catch (System.Exception) {
				}
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// Order matters. SaveControls runs while the list view still holds the old selection, so
		/// edits land in the old row. Only then is the new selection copied over and the editors
		/// shown for it. Swapping the first two calls would write the old editor values into the
		/// new row.
		/// </summary>
		private void listBox_SelectedIndexChanged (object sender, System.EventArgs e) {
			if (isUpdating) {
				return;
			}
			isUpdating=true;
			SaveControls();
			SetSelected();
			UpdateControls(false);
			isUpdating=false;
			System.Console.WriteLine("listBox_SelectedIndexChanged");
			// Rebuilds the menu with copy and paste only.
			contextMenu.MenuItems.Clear();
			if (Protected==false) {
				if (einfügenEnable==false) {
					menuEinfügen.Enabled = false;
				}
				contextMenu.MenuItems.Add(menuKopieren);
				contextMenu.MenuItems.Add(menuEinfügen);
			}
		}

		/// <summary>
		/// The reverse direction: a selection change in the list view is copied into the list box.
		/// </summary>
		private void FenvitoHyperGrid_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (isUpdating) {
				return;
			}
			SetListViewToListBoxSelected();
			System.Console.WriteLine("OnSelectedIndexChanged");
		}

		private void SetListViewToListBoxSelected () {
			isUpdating = true;
			try {
				for (int i = 0; i < listBox.Items.Count; i++) {
					listBox.SetSelected(i, Items[i].Selected);
				}
			} finally {
				isUpdating = false;
			}
		}

		/// <summary>
		/// Copies list box selection flags into Items by index. Any exception stops the copy at
		/// that index.
		/// </summary>
		private void SetSelected () {
			try {
				for (int i = 0; i < listBox.Items.Count; i++) {
					bool br = listBox.GetSelected(i);
					Items[i].Selected = br;
				}
			} catch {
			}
		}

		/// <summary>
		/// Works on the first selected row; the Neu row never gets editors. With refreshonly false,
		/// ShowEditControls is raised first, then the editors are shown and filled. With true, only
		/// position, width and Enabled are updated.
		/// </summary>
		public void UpdateControls (bool refreshonly) {
			if (SelectedItems.Count == 0) {
				return ;
			}
			System.Windows.Forms.ListViewItem lvi = SelectedItems[0];
			if (lvi == NeuItem) {
				return;
			}
			if (refreshonly==false) {
				OnShowEditControls(lvi);
			}
			// show the edit controls
			int x0 = -FenvitoHyperGrid.GetScrollPos(this.Handle, ScrollBar.Horz);
			// The list box's vertical scroll position is multiplied by the row height below, so it
			// is used as a count of rows. With ItemHeight 20, row 7 and position 3, the editors go
			// to y = 20 * (7 - 3) = 80.
			int yo = -FenvitoHyperGrid.GetScrollPos(listBox.Handle, ScrollBar.Vert);
			for (int i = 0; i < base.Columns.Count; i++) {
				if (ColumnControls[i] != null && !this.isProtected) {
						if (refreshonly==false) {
							controlsAreVisible = true;
							ColumnControls[i].Visible = true;
							ColumnControls[i].Height = listBox.ItemHeight;
							// A check box editor is checked only when the subitem text equals
							// "True".
							if (ColumnControls[i] is System.Windows.Forms.CheckBox) {
								((System.Windows.Forms.CheckBox)(object)ColumnControls[i]).Checked = lvi.SubItems[i].Text==true.ToString();
							} else {
								ColumnControls[i].Text = lvi.SubItems[i].Text;
							}
						}
						ColumnControls[i].Location = new System.Drawing.Point(x0, this.listBox.ItemHeight * ((lvi.Index+yo)));
						ColumnControls[i].Width = base.Columns[i].Width;
						if (HyperGridDrawItem != null) {
							FenvitoHyperGrid.HyperGridDrawItemArgs ea = new FenvitoHyperGrid.HyperGridDrawItemArgs();
							ea.Tag = lvi.Tag;
							ea.Enabled = true;
							HyperGridDrawItem( this, ea );
							ColumnControls[i].Enabled = ea.Enabled;
						}
				}
				// x0 moves on for every column, editor or not, so later editors stay aligned.
				x0 += base.Columns[i].Width;
			}
		}

		private void OnShowEditControls (System.Windows.Forms.ListViewItem lvi) {
			if (ShowEditControls != null) {
				ShowEditControls(lvi);
			}
		}

		private void OnUpdateItem(System.Windows.Forms.ListViewItem lvi) {
			if (UpdateItem != null) {
				UpdateItem(lvi);
			}
		}

		public override void Empty () {
			Items.Clear();
		}

		/// <summary>
		/// Setting true adds a Neu row only when none is attached (Index -1), so setting it twice
		/// does not add two rows. Setting false removes the row and drops the reference.
		/// </summary>
		public bool ShowNeuItem {
			get { return this.showNeuItem; }
			set {
				if (value) {
					if (NeuItem == null || NeuItem.Index == -1) {
						// add a "new" item
						AddNeuItem();
					}
				} else {
					if (NeuItem != null && NeuItem.Index != -1) {					
						Items.Remove(NeuItem);;
					}
					NeuItem = null;
				} 
				showNeuItem = value;
			}
		}

		private void AddNeuItem () {
			System.Windows.Forms.ListViewItem lvi = new System.Windows.Forms.ListViewItem("Neu");
			lvi.ForeColor = System.Drawing.Color.Blue;
			Items.Add(lvi);
			NeuItem = lvi;
		}
		/// <summary>
		/// Raises ItemVerwerfen and hides the editors without copying their values, so the subitems
		/// keep their old text; the next UpdateControls reloads it.
		/// </summary>
		private void RejectRowChanges () {
			if (SelectedItems.Count == 0) {
				return;
			}
			System.Windows.Forms.ListViewItem lvi = SelectedItems[0];
			if (lvi == NeuItem) {
				return;
			}
			if (this.ItemVerwerfen != null) {
				this.ItemVerwerfen(this, new WindowsControlLibrary.ListViewEditEventArgs(lvi));
			}
			// cleanup
			for (int i = 0; i < base.Columns.Count; i++) {
				if (ColumnControls[i] != null && ColumnControls[i].Visible) {
					ColumnControls[i].Visible = false;
				}
			}
			controlsAreVisible = false;
		}

		/// <summary>
		/// Only visible editors are read, and each is hidden once read. A second call therefore
		/// writes nothing, but UpdateItem is still raised for the selected row.
		/// </summary>
		private void SaveControls () {
			System.Windows.Forms.ListViewItem lvi;
			if (SelectedItems.Count == 0) {
				return;
			}
			lvi = SelectedItems[0];
			if (lvi == NeuItem) {
				return;
			}
			for (int i = 0; i < base.Columns.Count; i++) {
				if (ColumnControls[i] != null && ColumnControls[i].Visible) {
					if (ColumnControls[i] is System.Windows.Forms.CheckBox) {
						bool akt = lvi.SubItems[i].Text==bool.TrueString?true:false;
						// The text changes only when "True" is unchecked or when "" or "False" is
						// checked. Other text, for example "x" with the box checked, is left
						// unchanged.
						if ((akt==true && ((System.Windows.Forms.CheckBox)ColumnControls[i]).Checked==false) || ((lvi.SubItems[i].Text=="" || lvi.SubItems[i].Text==bool.FalseString) && ((System.Windows.Forms.CheckBox)ColumnControls[i]).Checked==true)) {
							lvi.SubItems[i].Text = ((System.Windows.Forms.CheckBox)ColumnControls[i]).Checked?bool.TrueString:bool.FalseString;
							OnContentChanged();
						}
					} else {
						if (lvi.SubItems[i].Text != ColumnControls[i].Text) {
							lvi.SubItems[i].Text = ColumnControls[i].Text;
							OnContentChanged();
						}
					}
					ColumnControls[i].Visible = false;
				}
			}
			controlsAreVisible = false;
			OnUpdateItem(lvi);
		}

		/// <summary>
		/// The selected row's edits are committed when focus leaves, when focus is lost and when
		/// the grid is hidden.
		/// </summary>
		protected override void OnLeave (System.EventArgs e) {
			base.OnLeave(e);
			SaveControls();
		}

		protected override void OnLostFocus (System.EventArgs e) {
			base.OnLostFocus(e);
			SaveControls();
		}

		protected override void OnVisibleChanged (System.EventArgs e) {
			base.OnVisibleChanged(e);
			if (this.Visible==false) {
				SaveControls();
			}
		}

		/// <summary>
		/// This hides the base member rather than overriding it. A call through a FenvitoListView
		/// reference skips the list box selection mode.
		/// </summary>
		public bool MultiSelect {
			get {
				return base.MultiSelect;
			}
			set {
				base.MultiSelect = value;
				if (value == true) {
					this.listBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
				} else {
					this.listBox.SelectionMode = System.Windows.Forms.SelectionMode.One;
				}
			}
		}
		/// <summary>
		/// A double click follows the same path as item activation.
		/// </summary>
		private void listBox_DoubleClick(object sender, System.EventArgs e) {
			OnItemActivate(new System.EventArgs());
		}
		/// <summary>
		/// Returning true consumes the key. Delete needs a selected row with a Tag; the Neu row is
		/// created without one. Insert raises add whatever is selected. Escape discards edits only
		/// while the editors are shown.
		/// </summary>
		protected override bool ProcessCmdKey (ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData) {
			System.Windows.Forms.Keys key = keyData;
			if (Protected==false) {
				if (key == System.Windows.Forms.Keys.Delete && SelectedItems.Count > 0 && SelectedItems[0].Tag != null) {
					OnLöschen(this, new System.EventArgs());
					return true;
				}
				if (key == System.Windows.Forms.Keys.Insert) {
					OnNeu(this, new System.EventArgs());
					return true;
				}
				if (key == System.Windows.Forms.Keys.Escape && controlsAreVisible==true) {
					RejectRowChanges();
					return true;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
		/// <summary>
		/// Activating the Neu row asks the host to add an item; any other row asks it to edit that
		/// row.
		/// </summary>
		protected override void OnItemActivate(System.EventArgs e) {
			if (Protected==false && SelectedItems.Count > 0) {
				if (SelectedItems[0] == NeuItem) {
					OnNeu(this, new System.EventArgs());
				} else {
					OnBearbeiten(this, new System.EventArgs());
				}
			}
			base.OnItemActivate(e);
		}
		/// <summary>
		/// The event args carry no item, since the host is adding a new one.
		/// </summary>
		private void OnNeu(object sender, System.EventArgs e) {
			if (this.ItemHinzufügen != null) {
				WindowsControlLibrary.ListViewEditEventArgs ea = new WindowsControlLibrary.ListViewEditEventArgs();
				ItemHinzufügen(this, ea);
			}
		}
		private void OnEinfügen(object sender, System.EventArgs e) {
			if (this.ItemEinfügen != null) {
				if (SelectedItems.Count == 0) {
					return;
				}
				WindowsControlLibrary.ListViewEditEventArgs ea = new WindowsControlLibrary.ListViewEditEventArgs(SelectedItems[0]);
				ItemEinfügen(this, ea);
			}
		}
		private void OnKopieren(object sender, System.EventArgs e) {
			if (this.ItemKopieren != null) {
				if (SelectedItems.Count == 0) {
					return;
				}
				WindowsControlLibrary.ListViewEditEventArgs ea = new WindowsControlLibrary.ListViewEditEventArgs(SelectedItems[0]);
				ItemKopieren(this, ea);
				this.KopierteItem = ea.Item.SubItems;
				// Copying turns on the paste entry now and on every later menu rebuild.
				this.menuEinfügen.Enabled = true;
				einfügenEnable = true;
			}
		}
		private void OnLöschen(object sender, System.EventArgs e) {
			// The Neu row cannot be deleted through this path.
			if (this.ItemLöschen != null && SelectedItems.Count > 0 && SelectedItems[0] != NeuItem) {
				WindowsControlLibrary.ListViewEditEventArgs ea = new WindowsControlLibrary.ListViewEditEventArgs(SelectedItems[0]);
				ItemLöschen(this, ea);
			}
		}
		private void OnBearbeiten(object sender, System.EventArgs e) {
			if (this.ItemBearbeiten != null) {
				if (SelectedItems.Count == 0) {
					return;
				}
				WindowsControlLibrary.ListViewEditEventArgs ea = new WindowsControlLibrary.ListViewEditEventArgs(SelectedItems[0]);
				ItemBearbeiten(this, ea);
			}
		}
		/// <summary>
		/// A right-click on empty space or on the Neu row offers only Neu. On another row the row
		/// is selected first, and each entry appears only when its event has subscribers.
		/// </summary>
		private void listBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (e.Button == System.Windows.Forms.MouseButtons.Right && Protected==false) {
				base.contextMenu.MenuItems.Clear();
				int tmp = listBox.IndexFromPoint(e.X, e.Y);
				if (tmp == -1 || (NeuItem != null && tmp == NeuItem.Index)) {
					if (ItemHinzufügen != null) {
						base.contextMenu.MenuItems.Add(menuNeu);
					}
				} else {
					// If this changes the list box selection, listBox_SelectedIndexChanged runs
					// inside the call and adds copy and paste after the clear, ahead of the
					// entries added below.
					listBox.SetSelected(tmp, true);
					if (ItemHinzufügen != null) {
						base.contextMenu.MenuItems.Add(menuNeu);
					}
					if (ItemLöschen != null) {
						base.contextMenu.MenuItems.Add(menuLöschen);
					}
					if (ItemBearbeiten != null) {
						base.contextMenu.MenuItems.Add(menuBearbeiten);
					}
				}
				base.contextMenu.Show(this, new System.Drawing.Point(e.X, e.Y));
			}
			base.OnMouseUp(e);
		}
		/// <summary>
		/// The Neu row is taken out before sorting and added back after it, so it stays last.
		/// </summary>
		public override void SortBy(int column, bool ascend) {
			if (NeuItem != null) {
				Items.Remove(NeuItem);
			}
			base.SortBy(column, ascend);
			if (NeuItem != null) {
				Items.Add(NeuItem);
			}
		}

		/// <summary>
		/// Commits pending edits and always reports success.
		/// </summary>
		public bool ValidateAndAcceptChanges () {
			SaveControls();
			return true;
		}

		private void listBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
			if (this.DrawListViewItem != null) {
				DrawListViewItem(sender, e);
			}
		}

		protected override void Dispose (bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// OwnerDrawFixed makes DrawItem fire for every row at the fixed ItemHeight. IntegralHeight
		/// false lets the anchored list box fill any height. The constructor later replaces
		/// Location and Size.
		/// </summary>
		private void InitializeComponent () {
			this.listBox = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			this.listBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.listBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listBox.HorizontalScrollbar = true;
			this.listBox.IntegralHeight = false;
			this.listBox.ItemHeight = 20;
			this.listBox.Location = new System.Drawing.Point(17, 17);
			this.listBox.Name = "listBox";
			this.listBox.Size = new System.Drawing.Size(120, 96);
			this.listBox.TabIndex = 1;
			this.listBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawListBoxItem);
			this.listBox.SelectedIndexChanged += new System.EventHandler(this.listBox_SelectedIndexChanged);
			this.listBox.DoubleClick += new System.EventHandler(this.listBox_DoubleClick);
			this.listBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listBox_MouseUp);
			this.Controls.Add(this.listBox);
			this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Size = new System.Drawing.Size(160, 112);
			// List view selection changes are copied into the list box by
			// FenvitoHyperGrid_SelectedIndexChanged.
			this.SelectedIndexChanged += new System.EventHandler(this.FenvitoHyperGrid_SelectedIndexChanged);
			this.ResumeLayout(false);
		}
	}
}

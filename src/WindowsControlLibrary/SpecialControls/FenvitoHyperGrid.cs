/*
 * Shows the rows of a ListView through an owner-drawn ListBox laid over it, and lets a caller
 * attach one editor control per column that appears over the selected row. The add, remove and
 * clear events of the Items wrapper are mirrored into listBox, and the two selection states are
 * copied back and forth under the isUpdating flag. When the selection changes, SaveControls writes
 * the visible editor values into the previously selected row and UpdateControls then fills and
 * places the editors for the new row. Each paint places them again. The context menu, double-click
 * and the Delete, Insert and Escape keys raise the Item events for the caller to act on unless
 * Protected is set.
 */
namespace WindowsControlLibrary.SpecialControls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using WindowsControlLibrary.BaseControls;
    using WindowsControlLibrary.BaseControls.ListViewControl;
    using WindowsControlLibrary.Benutzerverwaltung;
    using WindowsControlLibrary.Globalization;
    using WindowsControlLibrary.Misc;

    /// <summary>
    /// The base ListView keeps the items, columns, horizontal scroll position and selection. The
    /// child listBox does the visible row drawing and vertical scrolling.
    /// </summary>
    [DesignerCategory("Form")]
    public class FenvitoHyperGrid : FenvitoListView, IFenvitoControl, IProtectableControl, IContentchangeableControl, IValidatableControl
    {
        private MenuItem menuBearbeiten;
        private MenuItem menuEinfügen;
        private MenuItem menuKopieren;
        private MenuItem menuLöschen;
        private MenuItem menuNeu;

        public event ListViewEditEventHandler ItemBearbeiten;

        public event ListViewEditEventHandler ItemEinfügen;

        public event ListViewEditEventHandler ItemHinzufügen;

        public event ListViewEditEventHandler ItemKopieren;

        public event ListViewEditEventHandler ItemLöschen;

        public event ListViewEditEventHandler ItemVerwerfen;

        public event UpdateItemEventHandler ShowEditControls;

        public event UpdateItemEventHandler UpdateItem;

        public event DrawItemEventHandler DrawListViewItem;

        public event EventHandler ContentChanged;
        public event HyperGridDrawItemHandler HyperGridDrawItem;

        public bool FireDirtyOn = true;
        /// <summary>
        /// Set by OnKopieren to the subitems of the copied row after the ItemKopieren handlers have
        /// run.
        /// </summary>
        public ListViewItem.ListViewSubItemCollection KopierteItem;
        /// <summary>
        /// Wraps the inherited item collection so that the constructor can hook its add, remove and
        /// clear events and keep listBox in step. It stays null when the constructor returns early.
        /// </summary>
        public ListViewItemCollectionWrapper Items;
        /// <summary>
        /// Indexed by column position. A null entry means that column has no editor and is only
        /// drawn.
        /// </summary>
        private Control[] columnControls;
        /// <summary>
        /// True while UpdateControls has editors shown. Escape only rejects changes while this is
        /// set.
        /// </summary>
        private bool controlsAreVisible;
        /// <summary>
        /// Set once something has been copied, so later rebuilds of the context menu leave
        /// menuEinfügen enabled.
        /// </summary>
        private bool einfügenEnable;
        /// <summary>
        /// Guards against feedback between the two selection handlers, because copying selection
        /// into one list raises the other list's SelectedIndexChanged.
        /// </summary>
        private bool isUpdating;
        private bool showNeuItem;

        private System.ComponentModel.IContainer components;

        public System.Windows.Forms.ListBox listBox;

        public FenvitoHyperGrid()
        {
            InitializeComponent();
            // Without a current user, setup stops after InitializeComponent. Items, the menus and
            // the extra draw and mouse handlers then stay unset.
            if (User.Current == null)
            {
                return;
            }
            listBox.ContextMenu = contextMenu;
            DoubleBuffered = true;
            this.listBox.ItemHeight = 20;
            // The listBox is moved 24 pixels down and made 24 pixels shorter and 4 narrower than
            // the grid. With the 160x112 size from InitializeComponent it becomes 156x88.
            this.listBox.Location = new System.Drawing.Point(0, 24);
            System.Drawing.Size size = Size;
            size.Height -= 24;
            size.Width -= 4;
            this.listBox.Size = size;
            ListViewItemCollectionWrapper wrapper = new ListViewItemCollectionWrapper(this);
            wrapper.ItemAdded += new EventHandler(ItemWasAdded);
            wrapper.ItemRemoved += new EventHandler(ItemWasRemoved);
            wrapper.ItemsCleared += new EventHandler(ItemsWereCleared);
            Items = wrapper;
            SetStyle(ControlStyles.UserPaint, true);
            menuNeu = new MenuItem(Sprachtools.Translate("Neu"), new EventHandler(OnNeu));
            menuLöschen = new MenuItem(Sprachtools.Translate("Löschen"), new EventHandler(OnLöschen));
            menuBearbeiten = new MenuItem(Sprachtools.Translate("Bearbeiten"), new EventHandler(OnBearbeiten));
            menuKopieren = new MenuItem(Sprachtools.Translate("Kopieren"), new EventHandler(OnKopieren));
            menuEinfügen = new MenuItem(Sprachtools.Translate("Einfügen"), new EventHandler(OnEinfügen));
            // This handler is added after DrawListBoxItem from InitializeComponent, so
            // DrawListViewItem subscribers paint on top of the default row drawing.
            this.listBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox_DrawItem);
            this.listBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listBox_MouseUp);
        }

        private void AddNeuItem()
        {
            Items.Add(NeuItem);
        }

        public override void Empty()
        {
            Items.Clear();
        }

        private void OnContentChanged()
        {
            if (ContentChanged != null)
            {
                ContentChanged(this, new EventArgs());
            }
        }

        private void OnShowEditControls(ListViewItem lvi)
        {
            if (ShowEditControls != null)
            {
                ShowEditControls(lvi);
            }
        }

        private void OnUpdateItem(ListViewItem lvi)
        {
            if (UpdateItem != null)
            {
                UpdateItem(lvi);
            }
        }

        /// <summary>
        /// Hides the editors without copying their values into the row, so the subitems keep their
        /// old text. ItemVerwerfen handlers are told first. Nothing happens when no row is selected
        /// or when the selected row is NeuItem.
        /// </summary>
        private void RejectRowChanges()
        {
            if ((SelectedItems == null) || (SelectedItems.Count == 0) || (SelectedItems[0] == NeuItem))
            {
                return;
            }
            if (ItemVerwerfen != null)
            {
                ItemVerwerfen(this, new ListViewEditEventArgs(SelectedItems[0]));
            }
            for (int i = 0; i < Columns.Count; i++)
            {
                if ((ColumnControls[i] != null) && ColumnControls[i].Visible)
                {
                    ColumnControls[i].Visible = false;
                }
            }
            controlsAreVisible = false;
        }

        /// <summary>
        /// Copies each visible editor's value into the selected row's subitem and hides the editor.
        /// ContentChanged is raised once per changed column, and UpdateItem is raised once at the
        /// end even if nothing changed. NeuItem is never written.
        /// </summary>
        private void SaveControls()
        {
            if (SelectedItems.Count == 0)
            {
                return;
            }
            ListViewItem item = SelectedItems[0];
            if (item == NeuItem)
            {
                return;
            }
            for (int i = 0; i < Columns.Count; i++)
            {
                if ((ColumnControls[i] != null) && ColumnControls[i].Visible)
                {
                    if (ColumnControls[i] is CheckBox)
                    {
                        // A checkbox counts as changed only when the stored text is True and it is
                        // unchecked, or when the text is empty or False and it is checked. Any
                        // other stored text is left alone while the box is unchecked.
                        if (((item.SubItems[i].Text == bool.TrueString) && !((CheckBox)ColumnControls[i]).Checked) || (((item.SubItems[i].Text == "") || (item.SubItems[i].Text == bool.FalseString)) && ((CheckBox)ColumnControls[i]).Checked))
                        {
                            item.SubItems[i].Text = ((CheckBox)ColumnControls[i]).Checked ? bool.TrueString : bool.FalseString;
                            OnContentChanged();
                        }
                    }
                    else if (item.SubItems[i].Text != ColumnControls[i].Text)
                    {
                        item.SubItems[i].Text = ColumnControls[i].Text;
                        OnContentChanged();
                    }
                    ColumnControls[i].Visible = false;
                }
            }
            controlsAreVisible = false;
            OnUpdateItem(item);
        }

        /// <summary>
        /// The editor becomes a child of listBox, so its Location is in listBox coordinates. It
        /// stays hidden until UpdateControls shows it.
        /// </summary>
        public void SetColumnControl(ColumnHeader Col, Control Cntrl)
        {
            ColumnControls[Col.Index] = Cntrl;
            if (Cntrl != null)
            {
                listBox.Controls.Add(Cntrl);
                Cntrl.Visible = false;
            }
        }

        /// <summary>
        /// Copies ListView selection into listBox. Setting isUpdating keeps
        /// listBox_SelectedIndexChanged from copying it straight back.
        /// </summary>
        private void SetListViewToListBoxSelected()
        {
            isUpdating = true;
            for (int i = 0; i < listBox.Items.Count; i++)
            {
                listBox.SetSelected(i, Items[i].Selected);
            }
            isUpdating = false;
        }

        /// <summary>
        /// Relies on listBox and Items holding the same rows at the same indexes.
        /// </summary>
        private void SetSelected()
        {
            try
            {
                for (int i = 0; i < listBox.Items.Count; i++)
                {
                    bool selected = listBox.GetSelected(i);
                    Items[i].Selected = selected;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// NeuItem is taken out before sorting so it is not sorted among the data rows. It is added
        /// back at the end only while ShowNeuItem is true.
        /// </summary>
        public override void SortBy(int Column, sbyte Direction)
        {
            if (NeuItem != null)
            {
                Items.Remove(NeuItem);
            }
            base.SortBy(Column, Direction);
            if ((NeuItem != null) && showNeuItem)
            {
                Items.Add(NeuItem);
            }
        }

        /// <summary>
        /// With Refreshonly false, it raises ShowEditControls, loads the row's values into the
        /// editors and shows them. With true, it only moves and resizes the editors, which is how
        /// each paint keeps them over the row. Editors are not shown while protected.
        /// </summary>
        public void UpdateControls(bool Refreshonly)
        {
            if (SelectedItems.Count == 0)
            {
                return;
            }
            ListViewItem item = SelectedItems[0];
            if (item == NeuItem)
            {
                return;
            }
            if (!Refreshonly)
            {
                OnShowEditControls(item);
            }
            // Both scroll positions are negated so that subtracting them shifts the editors with
            // the content. The horizontal one comes from the ListView, so editors line up with its
            // columns.
            int scrollPos = -GetScrollPos(Handle, ScrollBar.Horz);
            int num2 = -GetScrollPos(listBox.Handle, ScrollBar.Vert);
            for (int i = 0; i < Columns.Count; i++)
            {
                if ((ColumnControls[i] != null) && !isProtected)
                {
                    if (!Refreshonly)
                    {
                        controlsAreVisible = true;
                        ColumnControls[i].Visible = true;
                        ColumnControls[i].Height = listBox.ItemHeight;
                        if (ColumnControls[i] is CheckBox)
                        {
                            ((CheckBox)ColumnControls[i]).Checked = item.SubItems[i].Text == bool.TrueString;
                        }
                        else
                        {
                            ColumnControls[i].Text = item.SubItems[i].Text;
                        }
                    }
                    // Example: ItemHeight 20, row index 5 and vertical scroll 3 give y = 20 * (5 -
                    // 3) = 40. With horizontal scroll 30 and column widths 100 and 80, column 0
                    // sits at x -30 and column 1 at x 70.
                    ColumnControls[i].Location = new System.Drawing.Point(scrollPos, listBox.ItemHeight * (item.Index + num2));
                    ColumnControls[i].Width = Columns[i].Width;
                    if (i == 2)
                    {
                        ColumnControls[i].RightToLeft = RightToLeft.Yes;
                    }
                    // Subscribers can disable this editor for the row by clearing Enabled, based
                    // on the row's Tag.
                    if (HyperGridDrawItem != null)
                    {
                        HyperGridDrawItemArgs e = new HyperGridDrawItemArgs();
                        e.Tag = item.Tag;
                        e.Enabled = true;
                        HyperGridDrawItem(this, e);
                        ColumnControls[i].Enabled = e.Enabled;
                    }
                }
                // The x offset advances for every column, including columns without an editor, so
                // later editors stay aligned.
                scrollPos += Columns[i].Width;
            }
        }

        /// <summary>
        /// Commits any open edits. It always reports success.
        /// </summary>
        public bool ValidateAndAcceptChanges()
        {
            this.SaveControls();
            return true;
        }

        /// <summary>
        /// Paints the selection or normal background, then each subitem at its column's x offset,
        /// so the rows match the ListView's column layout. Checkbox columns are drawn as check
        /// glyphs checked when the text is True.
        /// </summary>
        private void DrawListBoxItem(object sender, DrawItemEventArgs e)
        {
            Brush brush;
            if ((e.State & DrawItemState.Selected) != 0)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                brush = SystemBrushes.HighlightText;
            }
            else
            {
                e.DrawBackground();
                brush = new SolidBrush(ForeColor);
            }
            if ((e.Index != -1) && (e.Index < Items.Count))
            {
                ListViewItem item = Items[e.Index];
                // Pass 0 draws every column. Pass 1 draws leading checkbox columns again until it
                // meets the first text column or draws one checkbox, then stops.
                for (int i = 0; i < 2; i++)
                {
                    int scrollPos = -GetScrollPos(Handle, ScrollBar.Horz);
                    // The x advance is in the loop header, so continue still moves past a column's
                    // width.
                    for (int j = 0; (j < Columns.Count) && (j < item.SubItems.Count); scrollPos += Columns[j].Width, j++)
                    {
                        if ((ColumnControls[j] != null) && (ColumnControls[j] is CheckBox))
                        {
                            if (Columns[j].Width <= 0)
                            {
                                continue;
                            }
                            ControlPaint.DrawCheckBox(e.Graphics, scrollPos - 1, e.Bounds.Y + 2, Columns[j].Width, 13, (item.SubItems[j].Text == bool.TrueString) ? ButtonState.Checked : ButtonState.Normal);
                            if (i != 1)
                            {
                                continue;
                            }
                            break;
                        }
                        else
                        {
                            if (i == 1)
                            {
                                break;
                            }
                            if (Columns[j].Width > 0)
                            {
                                System.Drawing.RectangleF layoutRectangle = new System.Drawing.RectangleF((float)scrollPos, (float)(e.Bounds.Y + 4), (float)Columns[j].Width, (float)listBox.ItemHeight);
                                StringFormat format = new StringFormat(StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap);
                                format.Trimming = StringTrimming.EllipsisCharacter;
                                format.LineAlignment = StringAlignment.Near;
                                e.Graphics.DrawString(item.SubItems[j].Text, Font, brush, layoutRectangle, format);
                            }
                        }
                    }
                }
                if ((e.State & DrawItemState.Focus) != 0)
                {
                    ControlPaint.DrawFocusRectangle(e.Graphics, e.Bounds);
                }
            }
            // Placing the editors on every row paint keeps them over the selected row while
            // scrolling.
            this.UpdateControls(true);
        }

        private void FireDirty(object sender, EventArgs e)
        {
            if (FireDirtyOn && (ContentChanged != null))
            {
                ContentChanged(sender, e);
            }
        }

        /// <summary>
        /// The wrapper passes the affected item as sender. Any open edit is saved before listBox's
        /// rows change.
        /// </summary>
        private void ItemWasAdded(object sender, EventArgs e)
        {
            SaveControls();
            listBox.Items.Add(sender);
        }

        private void ItemWasRemoved(object sender, EventArgs e)
        {
            SaveControls();
            listBox.Items.Remove(sender);
        }

        private void ItemsWereCleared(object sender, EventArgs e)
        {
            SaveControls();
            listBox.Items.Clear();
        }

        private void listBox_DoubleClick(object sender, EventArgs e)
        {
            OnItemActivate(new EventArgs());
        }

        private void listBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (DrawListViewItem != null)
            {
                DrawListViewItem(sender, e);
            }
        }

        /// <summary>
        /// The order matters: edits are first saved into the previously selected row, then
        /// selection is copied, then editors are loaded for the new row. The context menu is then
        /// rebuilt with copy and paste entries unless protected.
        /// </summary>
        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isUpdating)
            {
                isUpdating = true;
                SaveControls();
                SetSelected();
                UpdateControls(false);
                isUpdating = false;
                contextMenu.MenuItems.Clear();
                if (!Protected)
                {
                    if (!einfügenEnable)
                    {
                        menuEinfügen.Enabled = false;
                    }
                    contextMenu.MenuItems.Add(menuKopieren);
                    contextMenu.MenuItems.Add(menuEinfügen);
                }
            }
        }

        private void OnBearbeiten(object sender, EventArgs e)
        {
            if (ItemBearbeiten != null)
            {
                if (SelectedItems.Count == 0)
                {
                    return;
                }
                ListViewEditEventArgs args = new ListViewEditEventArgs(SelectedItems[0]);
                ItemBearbeiten(this, args);
            }
        }

        private void OnEinfügen(object sender, EventArgs e)
        {
            if (ItemEinfügen != null)
            {
                if (SelectedItems.Count == 0)
                {
                    return;
                }
                ListViewEditEventArgs args = new ListViewEditEventArgs(SelectedItems[0]);
                ItemEinfügen(this, args);
            }
        }

        /// <summary>
        /// Double-clicking NeuItem starts a new item, and any other row is edited. Both are skipped
        /// while protected.
        /// </summary>
        protected override void OnItemActivate(EventArgs e)
        {
            if (!Protected && (SelectedItems.Count != 0))
            {
                if (SelectedItems[0] == NeuItem)
                {
                    OnNeu(this, new EventArgs());
                }
                else
                {
                    OnBearbeiten(this, new EventArgs());
                }
            }
            base.OnItemActivate(e);
        }

        private void OnKopieren(object sender, EventArgs e)
        {
            if (ItemKopieren != null)
            {
                if (SelectedItems.Count == 0)
                {
                    return;
                }
                ListViewEditEventArgs args = new ListViewEditEventArgs(SelectedItems[0]);
                ItemKopieren(this, args);
                // The copied subitems are taken from args after the handlers ran, so a handler
                // that replaces args.Item changes what is kept.
                KopierteItem = args.Item.SubItems;
                menuEinfügen.Enabled = true;
                einfügenEnable = true;
            }
        }

        private void OnLöschen(object sender, EventArgs e)
        {
            if ((ItemLöschen != null) && ((SelectedItems.Count != 0) && (SelectedItems[0] != NeuItem)))
            {
                ListViewEditEventArgs args = new ListViewEditEventArgs(SelectedItems[0]);
                ItemLöschen(this, args);
            }
        }

        /// <summary>
        /// Hides the ListView's own vertical scrollbar on every layout, since listBox scrolls
        /// vertically.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            ShowScrollBar(Handle, ScrollBar.Vert, 0);
            base.OnLayout(levent);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            SaveControls();
        }

        /// <summary>
        /// Right-clicking empty space or NeuItem offers only Neu. A data row is selected first, and
        /// if that changes the selection, listBox_SelectedIndexChanged adds copy and paste before
        /// Neu, Löschen and Bearbeiten are appended. Each entry appears only if its event has
        /// subscribers.
        /// </summary>
        private void listBox_MouseUp(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Right) && !Protected)
            {
                contextMenu.MenuItems.Clear();
                int index = listBox.IndexFromPoint(e.X, e.Y);
                if ((index == -1) || ((NeuItem != null) && (index == NeuItem.Index)))
                {
                    if (ItemHinzufügen != null)
                    {
                        contextMenu.MenuItems.Add(menuNeu);
                    }
                }
                else
                {
                    listBox.SetSelected(index, true);
                    if (ItemHinzufügen != null)
                    {
                        contextMenu.MenuItems.Add(menuNeu);
                    }
                    if (ItemLöschen != null)
                    {
                        contextMenu.MenuItems.Add(menuLöschen);
                    }
                    if (ItemBearbeiten != null)
                    {
                        contextMenu.MenuItems.Add(menuBearbeiten);
                    }
                }
                contextMenu.Show(this, new System.Drawing.Point(e.X, e.Y));
            }
            base.OnMouseUp(e);
        }

        private void OnNeu(object sender, EventArgs e)
        {
            if (ItemHinzufügen != null)
            {
                ListViewEditEventArgs args = new ListViewEditEventArgs();
                ItemHinzufügen(this, args);
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible)
            {
                SaveControls();
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            SaveControls();
        }

        /// <summary>
        /// Keys handled here return true and are not passed on. Delete needs a selected row with a
        /// Tag, which leaves out rows whose Tag is null. Escape acts only while editors are shown.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (!Protected)
            {
                if ((keyData == Keys.Delete) && ((SelectedItems.Count != 0) && (SelectedItems[0].Tag != null)))
                {
                    this.OnLöschen(this, new EventArgs());
                    return true;
                }
                if (keyData == Keys.Insert)
                {
                    this.OnNeu(this, new EventArgs());
                    return true;
                }
                if ((keyData == Keys.Escape) && controlsAreVisible)
                {
                    RejectRowChanges();
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        [DllImport("user32.dll", EntryPoint = "GetScrollPos", SetLastError = true)]
        private static extern int GetScrollPos(IntPtr hWnd, ScrollBar bar);

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x4e)
            {
                try
                {
                    if (this.listBox != null)
                    {
                        this.listBox.Refresh();
                    }
                }
                catch (Exception)
                {
                }
            }
            base.WndProc(ref m);
        }

        private void FenvitoHyperGrid_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (isUpdating)
            {
                return;
            }
            this.SetListViewToListBoxSelected();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [DllImport("user32.dll", EntryPoint = "ShowScrollBar", SetLastError = true)]
        private static extern int ShowScrollBar(IntPtr hWnd, FenvitoHyperGrid.ScrollBar bar, int show);

        private void InitializeComponent()
        {
            this.listBox = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // listBox
            // 
            this.listBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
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
            // 
            // FenvitoHyperGrid
            // 
            this.Controls.Add(this.listBox);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Size = new System.Drawing.Size(160, 112);
            this.SelectedIndexChanged += new System.EventHandler(this.FenvitoHyperGrid_SelectedIndexChanged);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Created once with the column count at first access and not resized afterwards.
        /// </summary>
        public Control[] ColumnControls
        {
            get
            {
                if (columnControls == null)
                {
                    columnControls = new Control[Columns.Count];
                }
                return columnControls;
            }
        }

        /// <summary>
        /// Keeps listBox's selection mode in step, so multi-select uses MultiExtended and
        /// single-select uses One.
        /// </summary>
        public bool MultiSelect
        {
            get
            {
                return base.MultiSelect;
            }
            set
            {
                base.MultiSelect = value;
                listBox.SelectionMode = value ? SelectionMode.MultiExtended : SelectionMode.One;
            }
        }

        /// <summary>
        /// Turning protection on clears the context menu. Turning it off restores the default
        /// colors only, and the menu is rebuilt on the next selection change or right-click.
        /// </summary>
        public override bool Protected
        {
            get
            {
                return isProtected;
            }
            set
            {
                isProtected = value;
                if (isProtected)
                {
                    listBox.BackColor = FenvitoColors.ProtectedBackColor;
                    listBox.ForeColor = FenvitoColors.ProtectedFontColor;
                    contextMenu.MenuItems.Clear();
                }
                else
                {
                    listBox.BackColor = FenvitoColors.DefaultBackColor;
                    listBox.ForeColor = FenvitoColors.DefaultFontColor;
                }
            }
        }

        /// <summary>
        /// NeuItem.Index is -1 while the item is not in the list. It is added or removed only when
        /// its presence differs from the requested value.
        /// </summary>
        public bool ShowNeuItem
        {
            get
            {
                return showNeuItem;
            }
            set
            {
                if (value)
                {
                    if ((NeuItem == null) || (NeuItem.Index == -1))
                    {
                        AddNeuItem();
                    }
                }
                else if ((NeuItem != null) && (NeuItem.Index != -1))
                {
                    Items.Remove(NeuItem);
                }
                showNeuItem = value;
            }
        }

        public class HyperGridDrawItemArgs : EventArgs
        {
            public bool Enabled;
            public object Tag;
        }

        public delegate void HyperGridDrawItemHandler(object sender, FenvitoHyperGrid.HyperGridDrawItemArgs e);

        /// <summary>
        /// Horz and Vert take the values 0 and 1, the bar identifiers that GetScrollPos and
        /// ShowScrollBar expect.
        /// </summary>
        private enum ScrollBar
        {
            Horz,
            Vert
        }
    }
}

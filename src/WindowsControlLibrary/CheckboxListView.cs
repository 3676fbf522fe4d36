/*
 * Overlays three real CheckBox controls on each list row, over columns 3 to 5, with their starting
 * states read from subitems 3 to 5. Child controls are kept in row order, three per item, so the
 * box for column x of row y sits at index 3*y + x. AddItem and ClearItems keep Items and Controls
 * in step, and UpdateCheckBoxPositions does nothing unless the counts match. WndProc repositions
 * the boxes on the two listed messages, and each box toggle raises ContentChanged and
 * CheckBoxChanged.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Fenvito.Globalization;

namespace WindowsControlLibrary
{
	[System.ComponentModel.DesignerCategory("Form")]
	public class CheckboxListView : FenvitoListView
	{
        private System.ComponentModel.IContainer components;

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetScrollPos", SetLastError = true)]
        private static extern int GetScrollPos(IntPtr hWnd, int nBar);

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region GUI-Initializer
        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // CheckboxListView
            // 
			this.Size = new System.Drawing.Size(320, 216);
            this.ResumeLayout(false);

		}
		#endregion

        public event EventHandler ContentChanged;
        public event CheckBoxChangedHandler CheckBoxChanged;

        /// <summary>
        /// Gates only ContentChanged; CheckBoxChanged is still raised when this is false.
        /// </summary>
        public bool FireDirtyOn = true;

		public CheckboxListView() 
		{
            InitializeComponent();

            FullRowSelect = true;
		}

        private void FireDirty(object sender, EventArgs e)
        {
            if (FireDirtyOn && ContentChanged != null)
                ContentChanged(sender, e);
        }

        bool readOnly = false;
        /// <summary>
        /// Controls whether or not the content of this list is protected (readonly).
        /// Set this to "true", if bad data or no data input is required.
        /// </summary>
        public override bool Protected
        {
            get
            {
                return readOnly;
            }
            set
            {
                readOnly = value;
                // Every child control is a row checkbox, so protecting the list disables all of
                // them.
                foreach (Control c in Controls)
                    c.Enabled = !readOnly;
                if (readOnly)
                {
                    BackColor = FenvitoColors.ProtectedBackColor;
                    ForeColor = FenvitoColors.ProtectedFontColor;
                }
                else
                {
                    BackColor = FenvitoColors.DefaultBackColor;
                    ForeColor = FenvitoColors.DefaultFontColor;
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            // Boxes are moved before the base handler runs, and any exception is swallowed so a
            // layout failure does not stop message processing.
            if (m.Msg == 0x114 || m.Msg == 0x204E)
            {
                try
                {
                    UpdateCheckBoxPositions();
                }
                catch
                {
                }
            }
            base.WndProc(ref m);
        }

        private void AddCheckBox(bool activated)
        {
            CheckBox c = new CheckBox();
            c.CheckAlign = ContentAlignment.MiddleCenter;
            // Checked is set before the handler is attached, so the starting state raises no
            // change events.
            c.Checked = activated;
            c.CheckStateChanged += new EventHandler(CheckChanged);
            Controls.Add(c);
        }

        private void CheckChanged(object sender, EventArgs e)
        {
            // The child index encodes the cell; for example, index 7 gives row 7/3 = 2 and column
            // 7%3 = 1, the middle box of the third item.
            int idx = Controls.GetChildIndex((Control)sender);
            // Passes null EventArgs, so ContentChanged handlers must not rely on e.
            FireDirty(this, null);
            if (CheckBoxChanged != null)
                CheckBoxChanged(Items[idx / 3], idx % 3, idx / 3, ((CheckBox)Controls[idx]).Checked);
        }

        public void SetCheck(int x, int y, bool value)
        {
            // Valid x is 0 to 2, and y must be below the number of complete rows of boxes.
            if (x < 0 || y < 0 || x > 2 || y >= (Controls.Count / 3))
                throw new ArgumentException(Sprachtools.Translate("Unzulässige Koordinaten!"));

            ((CheckBox)Controls[3*y + x]).Checked = value;
        }

        public bool GetCheck(int x, int y, bool value)
        {
            if (x < 0 || y < 0 || x > 2 || y >= (Controls.Count / 3))
                throw new ArgumentException(Sprachtools.Translate("Unzulässige Koordinaten!"));

            return ((CheckBox)Controls[3 * y + x]).Checked;
        }

        public void ClearItems()
        {
            Items.Clear();
            // Children are copied out before clearing so they can still be disposed after being
            // removed.
            Control[] oldControls = new Control[Controls.Count];
            Controls.CopyTo(oldControls, 0);
            Controls.Clear();
            foreach (Control c in oldControls)
                c.Dispose();
        }

        public void AddItem(ListViewItem item)
        {
            Items.Add(item);

            // The item needs at least six subitems. The text is compared case-insensitively with
            // "true", so "TRUE" checks the box and any other text leaves it unchecked.
            AddCheckBox(item.SubItems[3].Text.ToLower() == Boolean.TrueString.ToLower());
            AddCheckBox(item.SubItems[4].Text.ToLower() == Boolean.TrueString.ToLower());
            AddCheckBox(item.SubItems[5].Text.ToLower() == Boolean.TrueString.ToLower());

            // Positioning runs only after all three boxes exist, because the item is added first
            // and the count check would otherwise fail.
            UpdateCheckBoxPositions();
        }

        private void UpdateCheckBoxPositions()
        {
            // Bails out when there are fewer than six columns, no items, or not exactly three
            // boxes per item.
            if (Columns.Count < 6 || Items.Count < 1 || (Items.Count * 3) != Controls.Count)
                return;

            int scrollDist = GetScrollPos(Handle, 0);
            // The left edge of the first box is the sum of columns 0 to 2 minus the scroll offset.
            // For example, widths 100, 80 and 60 with a scroll of 30 give x = 210.
            int xDist = Columns[0].Width + Columns[1].Width + Columns[2].Width - scrollDist;
            for (int i = 0; i < Controls.Count / 3; i++)
            {
                CheckBox c1 = (CheckBox)Controls[i*3];
                CheckBox c2 = (CheckBox)Controls[i*3 + 1];
                CheckBox c3 = (CheckBox)Controls[i*3 + 2];
                Rectangle itemRect = Items[i].Bounds;
                // Rows whose top lies above y = 19 hide their boxes; all other rows show them.
                if (itemRect.Y < 19)
                {
                    c1.Hide();
                    c2.Hide();
                    c3.Hide();
                }
                else
                {
                    if (!c1.Visible)
                        c1.Show();
                    if (!c2.Visible)
                        c2.Show();
                    if (!c3.Visible)
                        c3.Show();
                    // Each box covers its column's width and the row's full height, with each one
                    // placed right after the previous column.
                    c1.Bounds = new Rectangle(xDist, Items[i].Bounds.Y, Columns[3].Width, Items[i].Bounds.Height);
                    c2.Bounds = new Rectangle(xDist + Columns[3].Width, Items[i].Bounds.Y, Columns[4].Width, Items[i].Bounds.Height);
                    c3.Bounds = new Rectangle(xDist + Columns[3].Width + Columns[4].Width, Items[i].Bounds.Y, Columns[5].Width, Items[i].Bounds.Height);
                }
            }
        }
    }
}

/*
 * Hosts a DateTimePicker as the in-place editor of a DataGrid column and paints the cell as plain
 * text when it is not being edited. The picker is added to the grid's Controls when the column
 * joins a grid, shown over the cell by Edit, and hidden by Commit, Abort or ConcedeFocus. Edit
 * records the picker's text for RollBack and sets InEdit. Commit writes the picker's text back to
 * the row only while InEdit is set, and EndEdit clears the flag and repaints. Cell values become
 * text through GetText, which maps DBNull to NullText.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace WindowsControlLibrary.DataGridColumnStyles
{
    public class DateTimePickerColumn : DataGridColumnStyle
    {
        #region vars
        /// <summary>
        /// Inset between the cell border and the picker; with both at zero, Edit's bounds and the
        /// height and size results pass through unchanged.
        /// </summary>
        private int xMargin = 0;
        private int yMargin = 0;

        /// <summary>
        /// The picker is passed in by the caller; the column moves it between grids, positions it
        /// and reads or writes its Text, but never creates or disposes it.
        /// </summary>
        private DateTimePicker control = null;
        public DateTimePicker DateTimePicker { get { return control; } }

        /// <summary>
        /// Text the picker held when editing began, which RollBack puts back.
        /// </summary>
        private string OldVal = new String("".ToCharArray());

        /// <summary>
        /// Set by Edit and cleared by EndEdit; Commit writes nothing back while it is false.
        /// </summary>
        private bool InEdit = false;
        private CurrencyManager cm;
        #endregion

        #region Konstruktor
        public DateTimePickerColumn(DateTimePicker control)
        {
            this.control = control;
            // With this NullText, DBNull cells show and paint as empty text; the picker stays
            // hidden until Edit places it over a cell.
            NullText = "";
            control.Visible = false;
        }
        #endregion

        #region private events
        /// <summary>
        /// User changed the value of the control
        /// </summary>
        private void ComboChanged(object sender, EventArgs e)
        {
            ColumnStartedEditing(control);
        }
        #endregion

        #region Override Behaviors
        protected override void Abort(int RowNum)
        {
            // Restores the text captured in Edit before hiding the picker, then clears the edit
            // state without writing to the data source.
            RollBack();
            HideComboBox();
            EndEdit();
        }


        protected override bool Commit(CurrencyManager DataSource, int RowNum)
        {
            // The picker is hidden even when no edit is active, so a Commit without a prior Edit
            // simply returns true.
            HideComboBox();
            if (!InEdit) return true;

            try
            {
                object val = control.Text;
                // Text equal to NullText is stored as DBNull, whose string form is then passed to
                // SetColumnValueAtRow.
                if (NullText.Equals(val))
                {
                    val = Convert.DBNull;
                }
                this.SetColumnValueAtRow(DataSource, RowNum, val.ToString());
            }
            catch (Exception ex)
            {
                // On failure the picker text is rolled back and false is returned; EndEdit is
                // skipped, so InEdit stays set.
                Trace.WriteLine(ex.Message);
                RollBack();
                return false;
            }

            EndEdit();
            return true;
        }


        protected override void ConcedeFocus()
        {
            control.Visible = false;
        }


        protected override void Edit(CurrencyManager Source, int Rownum, Rectangle Bounds, bool ReadOnly, string InstantText, bool CellIsVisible)
        {
            // OldVal is read after the picker is reset to NullText and before the row's value is
            // loaded, so RollBack returns the picker to NullText.
            control.Text = this.NullText;
            Rectangle r = Bounds;
            OldVal = control.Text;
            // A visible cell gets the picker inside the margins; a cell scrolled out of view still
            // gets the bounds, but the picker stays hidden.
            if (CellIsVisible)
            {
                Bounds.Offset(this.xMargin, this.yMargin);
                Bounds.Width -= this.xMargin * 2;
                Bounds.Height -= this.yMargin;
                control.Bounds = Bounds;
                control.Visible = true;
            }
            else
            {
                control.Bounds = r;
                control.Visible = false;
            }
            control.Text = GetText(this.GetColumnValueAtRow(Source, Rownum));
            // Typed text that started the edit replaces the cell value; if the picker rejects it
            // with a FormatException, the cell value is kept and the error is only traced.
            if (InstantText != null)
            {
                try
                {
                    control.Text = InstantText;
                }
                catch (FormatException ex)
                {
                    Trace.WriteLine(ex.Message);
                }
            }
            // Mirrors the grid's reading direction so the picker matches the cells around it.
            control.RightToLeft = DataGridTableStyle.DataGrid.RightToLeft;
            if (control.Visible)
            {
                // Repaints the original cell rectangle under the picker.
                DataGridTableStyle.DataGrid.Invalidate(r);
            }
            InEdit = true;
        }


        protected override int GetMinimumHeight()
        {
            // Rows cannot be shorter than the picker itself plus the top margin.
            return control.PreferredHeight + this.yMargin;
        }


        protected override int GetPreferredHeight(Graphics g, Object Value)
        {
            int idx = 0;
            int cnt = 0;
            string txt = this.GetText(Value);
            // The do-while runs at least once, so the count starts at one line and grows by one
            // per match; a value with one match yields 2 * FontHeight + yMargin.
            do
            {
                idx = txt.IndexOf("r\n", idx + 1);
                cnt++;
            } while (idx != -1);
            return this.FontHeight * cnt + this.yMargin;
        }


        protected override Size GetPreferredSize(Graphics g, Object Value)
        {
            // Measured in the grid font and rounded up; text measuring 60.3 by 13.2 gives 61 by
            // 14, plus one pixel of width when grid lines are solid.
            Size s = Size.Ceiling(g.MeasureString(this.GetText(Value), this.DataGridTableStyle.DataGrid.Font));
            s.Width += this.xMargin * 2 + DataGridTableGridLineWidth;
            s.Height += this.yMargin;
            return s;
        }

        protected override void Paint(Graphics g, Rectangle Bounds, CurrencyManager Source, int RowNum)
        {
            // Without an explicit alignment flag the text is drawn left-to-right.
            this.Paint(g, Bounds, Source, RowNum, false);
        }


        protected override void Paint(Graphics g, Rectangle Bounds, CurrencyManager Source,int RowNum, bool AlignToRight)
        {
            // Draws the value as text only; the picker is used solely while editing.
            string TextStr = this.GetText(this.GetColumnValueAtRow(Source, RowNum));
            this.PaintText(g, Bounds, TextStr, AlignToRight);
        }


        protected override void Paint(Graphics g, Rectangle Bounds, CurrencyManager Source, int RowNum, Brush BackBrush, Brush ForeBrush, bool AlignToRight)
        {
            string TextStr = this.GetText(this.GetColumnValueAtRow(Source, RowNum));
            // Uses the brushes the grid supplies instead of the table style colors.
            this.PaintText(g, Bounds, TextStr, BackBrush, ForeBrush, AlignToRight);
        }

        protected override void SetDataGridInColumn(DataGrid Value)
        {
            // The grid must be a FenvitoDataGrid; any other type fails this cast.
            cm = Value != null ? ((BaseControls.FenvitoDataGrid)Value).DefaultCurrencyManager : null;
            base.SetDataGridInColumn(Value);
            // Removes the picker from any other parent first so it belongs to one grid at a time;
            // with a null grid it is removed and not re-added.
            if (control.Parent != Value && control.Parent != null)
            {
                control.Parent.Controls.Remove(control);
            }
            if (Value != null)
            {
                Value.Controls.Add(control);
            }
        }


        protected override void UpdateUI(CurrencyManager Source, int RowNum, string InstantText)
        {
            // Keeps the picker's text in step with the row, with typed text taking precedence.
            control.Text = this.GetText(this.GetColumnValueAtRow(Source, RowNum));
            if (InstantText != null)
            {
                control.Text = InstantText;
            }
        }
        #endregion

        #region private Eigenschaften
        private int DataGridTableGridLineWidth
        {
            get
            {
                // Adds one pixel to the preferred width for solid grid lines, and zero otherwise.
                return (this.DataGridTableStyle.GridLineStyle == DataGridLineStyle.Solid) ? 1 : 0;
            }
        }
        #endregion

        #region diverse Methoden
        /// <summary>
        /// End the edition of a cell.
        /// </summary>
        public void EndEdit()
        {
            // Repaints after leaving edit mode so the cell shows the stored value as text again.
            InEdit = false;
            this.Invalidate();
        }


        /// <summary>
        /// Get the text for the specified value.
        /// </summary>
        /// <returns>The computed text.</returns>
        private string GetText(Object Value)
        {
            // DBNull maps to NullText, null to an empty string, and anything else to its ToString
            // result.
            if (Value == System.DBNull.Value)
            {
                return this.NullText;
            }
            else if (Value != null)
            {
                return Value.ToString();
            }
            return String.Empty;
        }


        /// <summary>
        /// Hides the date picker
        /// </summary>
        private void HideComboBox()
        {
            // Hands focus back to the grid before hiding, so keyboard focus does not remain on an
            // invisible control.
            if (control.Focused)
            {
                this.DataGridTableStyle.DataGrid.Focus();
            }
            control.Visible = false;
        }


        /// <summary>
        /// Rollbacks to the last value.
        /// </summary>
        private void RollBack()
        {
            control.Text = this.OldVal;
        }

        private void PaintText(Graphics g, Rectangle Bounds, string Text, bool AlignToRight)
        {
            // Falls back to the table style's background and foreground colors.
            Brush BackBrush = new SolidBrush(this.DataGridTableStyle.BackColor);
            Brush ForeBrush = new SolidBrush(this.DataGridTableStyle.ForeColor);
            this.PaintText(g, Bounds, Text, BackBrush, ForeBrush, AlignToRight);
        }


        private void PaintText(Graphics g, Rectangle TextBounds, String Text, Brush BackBrush, Brush ForeBrush, bool AlignToRight)
        {
            Rectangle r = TextBounds;
            RectangleF rs = r;
            StringFormat format = new StringFormat();
            if (AlignToRight)
            {
                format.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            }
            // Column alignment maps to Near, Far or Center; any other value leaves the
            // StringFormat default.
            switch (this.Alignment)
            {
                case HorizontalAlignment.Left:
                    format.Alignment = StringAlignment.Near;
                    break;
                case HorizontalAlignment.Right:
                    format.Alignment = StringAlignment.Far;
                    break;
                case HorizontalAlignment.Center:
                    format.Alignment = StringAlignment.Center;
                    break;
            }
            format.FormatFlags = format.FormatFlags;
            format.FormatFlags = StringFormatFlags.NoWrap;
            // The background covers the full cell; the text goes into rs, which was copied from
            // the cell rectangle on entry.
            g.FillRectangle(BackBrush, r);
            r.Offset(0, this.yMargin);
            r.Height -= this.yMargin;
            g.DrawString(Text, this.DataGridTableStyle.DataGrid.Font, ForeBrush, rs, format);
            format.Dispose();
        }
        #endregion
    }
}

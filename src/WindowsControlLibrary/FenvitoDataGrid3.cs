/*
 * Extends a DataGrid with row multi-selection by mouse and Ctrl or Shift keys, cell-by-cell
 * keyboard movement, notifications for cell reads and writes, and table insert, update and delete
 * on a held DataSet. Keys reach ProcessCmdKey and, while a cell's text box has focus,
 * dgtb_PreviewKeyDown; both move the cell through CurrentDataGrid3Cell, which moves the forwarding
 * handlers from the old column's text box to the new one. Mouse-down records the pressed row, and
 * mouse-up either edits the released cell or passes both rows to Auswertung_des_OnKlickEvents. The
 * flags sel, CellEventIsRunning, ControlKeyPressed and ShiftKeyPressed carry state between these
 * handlers.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;

namespace WindowsControlLibrary
{
    public class FenvitoDataGrid3 : FenvitoDataGrid
    {
        #region Variable declaration
        //Designervariable
		private IContainer components; 
        //DataSerivce
        private DataSet dataSet;
        //Multiselectfeature
        private bool multiselect;
        //Hlping Variable
        private int LastRowIndex = -1;
        /// <summary>
        /// ControlKeyPressed and ShiftKeyPressed are set by ProcessCmdKey when a modifier comes
        /// without an arrow key, cleared by OnKeyUp and by mouse presses outside cells, and read
        /// only by Get_Pressed_Key.
        /// </summary>
        private bool ControlKeyPressed;
        private bool ShiftKeyPressed;
        /// <summary>
        /// Set by a left double-click and consumed by the next OnMouseUp, which then edits the
        /// clicked cell instead of changing the selection.
        /// </summary>
        private bool IsDubbleClick;
        /// <summary>
        /// Set by dgtb_PreviewKeyDown after it has already moved the cell for Left, Right or
        /// Return, so the matching ProcessCmdKey branch skips its own move once and then clears it.
        /// </summary>
        private bool CellEventIsRunning;
        /// <summary>
        /// Starts as a boxed 0 and, after a left press in a cell, holds that row number; OnMouseUp
        /// passes it to Auswertung_des_OnKlickEvents, which reads it through ToString and
        /// int.Parse.
        /// </summary>
        private object ActiveControlByMouseDown = 0;
        /// <summary>
        /// Direction of the last Ctrl or Shift arrow step or range toggle; the next step uses it to
        /// shrink a range when the direction reverses, and plain moves and clicks reset it to none.
        /// </summary>
        private MSelect sel;
        /// <summary>
        /// Receives every forwarded text box event and is handed out unchanged by
        /// CurrentCellForCellEvents.
        /// </summary>
        private FenvitoDataGrid3CurrentCell zdg3cc = new FenvitoDataGrid3CurrentCell();
        #endregion
        #region Designerinitializing
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Empty, so components stays null and Dispose only calls the base.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion 
        #region Contructor
        public FenvitoDataGrid3()
        {
            //Initialize the designer elements
            InitializeComponent();
        }
        /// <summary>
        /// Stores the DataSet directly, so unlike the DataSetQuelle setter it raises no
        /// DataSetChange.
        /// </summary>
        public FenvitoDataGrid3(DataSet ds)
            : this()
        {
            dataSet = ds;
        }
        #endregion
        #region Eventsafterprocessed
        /// <summary>
        /// Private backing delegates for the public events below; tableContentChange is raised by
        /// LeaveEditMode, tableChange by the three table methods, dataSetChange by the
        /// DataSetQuelle setter and cellAccess by both indexers.
        /// </summary>
        private event EventHandler<FenvitoDataGrid3TableContentChageEventArgs> tableContentChange;
        private event EventHandler<FenvitoDataGrid3DataTableChageEventArgs> tableChange;
        private event EventHandler<FenvitoDataGrid3DataSetChageEventArgs> dataSetChange;
        private event EventHandler<FenvitoDataGrid3CellContentReadAndWriteEventArgs> cellAccess;
        public event EventHandler<FenvitoDataGrid3TableContentChageEventArgs> TableContentChange 
        { 
            add
            { 
                tableContentChange += value; 
            } 
            remove
            { 
                tableContentChange -= value; 
            }
        }
        public event EventHandler<FenvitoDataGrid3DataTableChageEventArgs> TableChange 
        { 
            add
            { 
                tableChange += value; 
            } 
            remove
            { 
                tableChange -= value; 
            } 
        }
        public event EventHandler<FenvitoDataGrid3DataSetChageEventArgs> DataSetChange 
        { 
            add
            { 
                dataSetChange += value; 
            } 
            remove
            { 
                dataSetChange -= value; 
            } 
        }
        public event EventHandler<FenvitoDataGrid3CellContentReadAndWriteEventArgs> CellAccess 
        { 
            add
            { 
                cellAccess += value; 
            } 
            remove
            { 
                cellAccess -= value; 
            } 
        }
        #endregion
        #region Insertingdatagridview
        
		//Eventeventdrivendatainsertconnectionwithdatagridbase
		private void FenvitoDataGrid3_TextChanged(object sender, EventArgs e)
        {
            // Each dgtb_ handler hands its text box event to zdg3cc, tagged with the original
            // event kind; they are attached only to the text box of the current column, as
            // CurrentDataGrid3Cell keeps it.
            zdg3cc.Text(sender, e);
        }
		
		//Eventfordisconnectingthedatabutoffthetextboxcell
        private void dgtb_LostFocus(object sender, EventArgs e)
        {
            zdg3cc.Focus(sender, e);
        }

		//Eventfordataconnectionthroughkeyevents
        private void dgtb_KeyPress(object sender, KeyPressEventArgs e)
        {
            zdg3cc.Key(sender, e, OriginalKeyEvent.Pressed);
        }

		//Eventbeforethekeyevent
        private void dgtb_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Left: the text box's text is written into the cell first so the edit is not lost by
            // the move. Column 0 wraps to the last column of the previous row; the top-left cell
            // is assigned again to itself, which still re-hooks the text box handlers.
            if (CheckIfContainKey(this.GetPressedOrUnPressedKeys(e.KeyData), Keys.Left))//LeftKey
            {
                if (sender is DataGridTextBox)
                    this[this.CurrentCell] = ((DataGridTextBox)sender).Text;
                sel = MSelect.none;
                UnSelectOllEnthris();
                if (this.CurrentCell.ColumnNumber > 0)
                {
                    zdg3cc.Focus(sender, new EventArgs());
                    CurrentDataGrid3Cell = new DataGridCell(this.CurrentCell.RowNumber, this.CurrentCell.ColumnNumber - 1);
                }
                else if (this.CurrentCell.ColumnNumber == 0 && this.CurrentCell.RowNumber > 0)
                {
                    // The last column index is Controls.Count minus the first non-scroll-bar index
                    // minus one; with Controls holding two scroll bars and three text boxes that
                    // is 5 - 2 - 1 = 2.
                    ArrayList tmp = new ArrayList(this.Controls);
                    zdg3cc.Focus(sender, new EventArgs());
                    CurrentDataGrid3Cell = new DataGridCell(this.CurrentCell.RowNumber - 1, this.Controls.Count - this.GetFirstCellIndex(tmp) - 1);
                }
                else
                {
                    zdg3cc.Focus(sender, new EventArgs());
                    CurrentDataGrid3Cell = new DataGridCell(this.CurrentCell.RowNumber, this.CurrentCell.ColumnNumber);
                }
                CellEventIsRunning = true;
            }
            else if (CheckIfContainKey(this.GetPressedOrUnPressedKeys(e.KeyData), Keys.Right))//RightKey
            {
                if (sender is DataGridTextBox)
                    this[this.CurrentCell] = ((DataGridTextBox)sender).Text;
                sel = MSelect.none;
                UnSelectOllEnthris();
                ArrayList tmp = new ArrayList(this.Controls);
                // Right: moves one column right, wraps from the last column to column 0 of the
                // next row, and stays put at the last column of the last row (Rows.Count - 1).
                if (this.CurrentCell.ColumnNumber < this.Controls.Count - this.GetFirstCellIndex(tmp) - 1)
                {
                    zdg3cc.Focus(sender, new EventArgs());
                    CurrentDataGrid3Cell = new DataGridCell(this.CurrentCell.RowNumber, this.CurrentCell.ColumnNumber + 1);
                }
                else if (this.CurrentCell.ColumnNumber == this.Controls.Count - this.GetFirstCellIndex(tmp) - 1 && this.CurrentCell.RowNumber < base.CurrentRow.Table.Rows.Count - 1)
                {
                    zdg3cc.Focus(sender, new EventArgs());
                    CurrentDataGrid3Cell = new DataGridCell(this.CurrentCell.RowNumber + 1, 0);
                }
                else
                {
                    zdg3cc.Focus(sender, new EventArgs());
                    CurrentDataGrid3Cell = new DataGridCell(this.CurrentCell.RowNumber, this.CurrentCell.ColumnNumber);
                }
                CellEventIsRunning = true;
            }
            else if (CheckIfContainKey(this.GetPressedOrUnPressedKeys(e.KeyData), Keys.Up) || CheckIfContainKey(this.GetPressedOrUnPressedKeys(e.KeyData), Keys.Down))//Up-Down
            {
                // Up and Down only store the text, and only when the sender is the text box of the
                // current column; the row move itself is left to the Up and Down branches of
                // ProcessCmdKey.
                if (sender is DataGridTextBox)
                {
                    ArrayList tmp = new ArrayList(this.Controls);
                    if (sender.Equals(this.Controls[this.GetFirstCellIndex(tmp) + this.CurrentCell.ColumnNumber]))
                    {
                        this[this.CurrentCell] = ((DataGridTextBox)sender).Text;
                    }
                }
                zdg3cc.Focus(sender, new EventArgs());
            }
            else if (e.KeyData == Keys.Return)//Return
            {
                if (sender is DataGridTextBox)
                    this[this.CurrentCell] = ((DataGridTextBox)sender).Text;
                UnSelectOllEnthris();
                zdg3cc.Focus(sender, new EventArgs());
                this.CurrentDataGrid3Cell = new DataGridCell(this.CurrentCell.RowNumber + 1, this.CurrentCell.ColumnNumber);
                CellEventIsRunning = true;
            }
            else
            {
                // Keys not used for movement are forwarded unchanged as a preview event.
                zdg3cc.Key(sender, e, OriginalKeyEvent.Preview);
            }
        }
		
		//KeybordEvents
        private void dgtb_KeyUp(object sender, KeyEventArgs e)
        {
            zdg3cc.Key(sender, e,OriginalKeyEvent.Up);
        }
		
		//ValidateEvent
        private void dgtb_Validating(object sender, CancelEventArgs e)
        {
            zdg3cc.Validate(sender, e, OriginalValidateEvent.Validating);
        }

        private void dgtb_Validated(object sender, EventArgs e)
        {
            zdg3cc.Validate(sender, e, OriginalValidateEvent.Validated);
        }
		
		//Resize
        private void dgtb_Resize(object sender, EventArgs e)
        {
            zdg3cc.Resised(sender, e);
        }

		//MouseEventsforDatagrid
        private void dgtb_MouseUp(object sender, MouseEventArgs e)
        {
            sel = MSelect.none;
            zdg3cc.MouseEvent(sender, e, OriginalMouseEvent.Up);
        }

        private void dgtb_MouseHover(object sender, EventArgs e)
        {
            zdg3cc.MouseEvent(sender, e, OriginalMouseEvent.Hover);
        }

        private void dgtb_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            sel = MSelect.none;
            zdg3cc.MouseEvent(sender, e, OriginalMouseEvent.DoubleClick);
        }

        private void dgtb_MouseClick(object sender, MouseEventArgs e)
        {
            sel = MSelect.none;
            zdg3cc.MouseEvent(sender, e, OriginalMouseEvent.Click);
        }
        #endregion
        #region Userevents
        
		//Userkeeyevents
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Every branch that returns true marks the key as handled, so the base grid does not
            // act on it; only keys matching no branch reach base.ProcessCmdKey at the end.
            if (keyData == (Keys.A | Keys.Control))//CTRL A
            {
                SelectAllEntrys();
                sel = MSelect.none;
                return true;
            }
            else if (this.CheckIfContainKey(this.GetPressedOrUnPressedKeys(keyData), Keys.Control) && this.CheckIfContainKey(this.GetPressedOrUnPressedKeys(keyData), Keys.Up))//CTRL Up
            {
                // Ctrl+Up: raises TableContentChange for the cell being left, with the old value
                // taken from the current row's ItemArray before the move. If the last step went
                // down, the current row is unselected first, so reversing shrinks the range: from
                // row 3, Ctrl+Down selects row 4, then Ctrl+Up unselects 4 and returns to 3.
                this.LeaveEditMode(new Point(this.CurrentCell.ColumnNumber, this.CurrentCell.RowNumber), base.CurrentRow.ItemArray[this.CurrentCell.ColumnNumber]);
                if (sel == MSelect.down)
                    UnSelect(CurrentRowIndex);
                // Only moves when a row above exists; each inner path moves up one row and selects
                // it, and when continuing upward onto an already selected row the row being left
                // is unselected.
                if (IsIndexPossible(CurrentRowIndex - 1, CurrentRowIndex - 1))
                {
                    if (sel == MSelect.up)
                    {
                        if (IsSelected(CurrentRowIndex - 1))
                        {
                            UnSelect(CurrentRowIndex);
                            CurrentDataGrid3Cell = new DataGridCell(this.CurrentCell.RowNumber - 1, this.CurrentCell.ColumnNumber);
                            Select(CurrentCell.RowNumber);
						} else { 
                            CurrentDataGrid3Cell = new DataGridCell(this.CurrentCell.RowNumber - 1, this.CurrentCell.ColumnNumber);
                            Select(CurrentCell.RowNumber);
                        }
					} else { 
                        CurrentDataGrid3Cell = new DataGridCell(this.CurrentCell.RowNumber - 1, this.CurrentCell.ColumnNumber);
                        Select(CurrentCell.RowNumber);
                    }
				}
				sel = MSelect.up;
                return true;
            }
            else if (this.CheckIfContainKey(this.GetPressedOrUnPressedKeys(keyData), Keys.Control) && this.CheckIfContainKey(this.GetPressedOrUnPressedKeys(keyData), Keys.Down))//CTRL Down
            {
                // Ctrl+Down mirrors Ctrl+Up: a previous upward step is undone on the current row,
                // then the row below, if any, becomes current and selected.
                this.LeaveEditMode(new Point(this.CurrentCell.ColumnNumber, this.CurrentCell.RowNumber), base.CurrentRow.ItemArray[this.CurrentCell.ColumnNumber]);
                if (sel == MSelect.up)
                    UnSelect(CurrentRowIndex);
                if (IsIndexPossible(CurrentRowIndex + 1, CurrentRowIndex + 1))
                {
					if (sel == MSelect.down)
					{
						if (IsSelected(CurrentRowIndex+1))
						{
							UnSelect(CurrentRowIndex);
							CurrentDataGrid3Cell = new DataGridCell(this.CurrentCell.RowNumber + 1, this.CurrentCell.ColumnNumber);
							Select(CurrentCell.RowNumber);
							
						} else { 
                            CurrentDataGrid3Cell = new DataGridCell(this.CurrentCell.RowNumber + 1, this.CurrentCell.ColumnNumber);
                            Select(CurrentCell.RowNumber);
						}
					} else { 
                        CurrentDataGrid3Cell = new DataGridCell(this.CurrentCell.RowNumber + 1, this.CurrentCell.ColumnNumber);
                        Select(CurrentCell.RowNumber);
					}
				}
				sel = MSelect.down;
                return true;
            }
            else if (this.CheckIfContainKey(this.GetPressedOrUnPressedKeys(keyData), Keys.Shift) && this.CheckIfContainKey(this.GetPressedOrUnPressedKeys(keyData), Keys.Up))//SHIFT Up
            {
                // Shift+Up works like Ctrl+Up, except that on the top row it reassigns the current
                // cell and selects it instead of doing nothing.
                this.LeaveEditMode(new Point(this.CurrentCell.ColumnNumber, this.CurrentCell.RowNumber), base.CurrentRow.ItemArray[this.CurrentCell.ColumnNumber]);
				if (sel == MSelect.down)
					UnSelect(CurrentRowIndex);
                if (IsIndexPossible(CurrentRowIndex - 1, CurrentRowIndex - 1))
                {
					if (sel == MSelect.up && IsSelected(CurrentRowIndex - 1))
						UnSelect(CurrentRowIndex);
                    CurrentDataGrid3Cell = new DataGridCell(this.CurrentCell.RowNumber - 1, this.CurrentCell.ColumnNumber);
                    Select(CurrentCell.RowNumber);
				} else { 
                    CurrentDataGrid3Cell = new DataGridCell(this.CurrentCell.RowNumber, this.CurrentCell.ColumnNumber);
                    Select(CurrentCell.RowNumber);
				}
				sel = MSelect.up;
                return true;
            }
            else if (this.CheckIfContainKey(this.GetPressedOrUnPressedKeys(keyData), Keys.Shift) && this.CheckIfContainKey(this.GetPressedOrUnPressedKeys(keyData), Keys.Down))//SHIFT Down
            {
                // Shift+Down takes the same steps as Ctrl+Down.
                this.LeaveEditMode(new Point(this.CurrentCell.ColumnNumber, this.CurrentCell.RowNumber), base.CurrentRow.ItemArray[this.CurrentCell.ColumnNumber]);
				if (sel == MSelect.up)
					UnSelect(CurrentRowIndex);
                if (IsIndexPossible(CurrentRowIndex + 1, CurrentRowIndex + 1))
                {
					if (sel== MSelect.down)
					{
						if (IsSelected(CurrentRowIndex+1))
						{
							UnSelect(CurrentRowIndex);
							CurrentDataGrid3Cell = new DataGridCell(this.CurrentCell.RowNumber + 1, this.CurrentCell.ColumnNumber);
							Select(CurrentCell.RowNumber);
						} else { 
                            CurrentDataGrid3Cell = new DataGridCell(this.CurrentCell.RowNumber + 1, this.CurrentCell.ColumnNumber);
                            Select(CurrentCell.RowNumber);
						}
					} else { 
                        CurrentDataGrid3Cell = new DataGridCell(this.CurrentCell.RowNumber + 1, this.CurrentCell.ColumnNumber);
                        Select(CurrentCell.RowNumber);
					}
				}
				sel = MSelect.down;
                return true;
			}
            else if (this.CheckIfContainKey(this.GetPressedOrUnPressedKeys(keyData), Keys.Control))//CTRL
            {
                ControlKeyPressed = true;
                return true;
            }
            else if (this.CheckIfContainKey(this.GetPressedOrUnPressedKeys(keyData), Keys.Shift))//SHIFT
            {
                ShiftKeyPressed = true;
                return true;
            }
            else if (this.CheckIfContainKey(GetPressedOrUnPressedKeys(keyData), Keys.Return))//ENTER
            {
                // Enter moves one row down in the same column and clears the selection, unless the
                // text box's PreviewKeyDown has already done so; the last row stays current.
                if (!CellEventIsRunning)
                {
                    this.LeaveEditMode(new Point(this.CurrentCell.ColumnNumber, this.CurrentCell.RowNumber), this[CurrentCell]);
                    if (CurrentRowIndex < base.CurrentRow.Table.Rows.Count - 1)
                    {
                        UnSelectOllEnthris();
                        CurrentRowIndex = CurrentRowIndex + 1;
                    }
                }
                CellEventIsRunning = false;
                sel = MSelect.none;
                return true;
            }
            else if (this.CheckIfContainKey(GetPressedOrUnPressedKeys(keyData), Keys.Up))//Up
            {
                // Plain Up and Down move one row within 0 and Rows.Count - 1 and clear the
                // selection; they do not check CellEventIsRunning, since PreviewKeyDown never
                // moves for these keys.
                if (CurrentRowIndex > 0)
                {
                    UnSelectOllEnthris();	
                    this.CurrentDataGrid3Cell = new DataGridCell(this.CurrentCell.RowNumber - 1, this.CurrentCell.ColumnNumber);
                }
                sel = MSelect.none;
                return true;
            }
            else if (this.CheckIfContainKey(GetPressedOrUnPressedKeys(keyData), Keys.Down))//Down
            {
                if (CurrentRowIndex < base.CurrentRow.Table.Rows.Count - 1)
                {
                    UnSelectOllEnthris();
                    this.CurrentDataGrid3Cell = new DataGridCell(this.CurrentCell.RowNumber + 1, this.CurrentCell.ColumnNumber);
                }
                sel = MSelect.none;
                return true;
            }
            else if (this.CheckIfContainKey(GetPressedOrUnPressedKeys(keyData), Keys.Left))//Left
            {
                // Runs the PreviewKeyDown Left logic with the grid as sender, so no text box text
                // is written; used when no text box preview has already handled the key.
                if (!CellEventIsRunning)
                {
                    dgtb_PreviewKeyDown(this, new PreviewKeyDownEventArgs(keyData));
                }
                CellEventIsRunning = false;
                sel = MSelect.none;
                return true;
            }
            else if (this.CheckIfContainKey(GetPressedOrUnPressedKeys(keyData), Keys.Right))//Right
            {
                if (!CellEventIsRunning)
                {
                    dgtb_PreviewKeyDown(this, new PreviewKeyDownEventArgs(keyData));
                }
                CellEventIsRunning = false;
                sel = MSelect.none;
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

		//UpKeyEvent
        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Releasing Shift arrives as a KeyData containing Shift with e.Shift already false,
            // which clears the flag; releases of the four arrow keys never reach the base handler.
            if (this.CheckIfContainKey(GetPressedOrUnPressedKeys(e.KeyData), Keys.Shift) && !e.Shift)//SHIFT
            {
                ShiftKeyPressed = false;
            }
            else if (this.CheckIfContainKey(GetPressedOrUnPressedKeys(e.KeyData), Keys.Control) && !e.Control)//CTRL
            {
                ControlKeyPressed = false;
            }
            else if (!this.CheckIfContainKey(GetPressedOrUnPressedKeys(e.KeyData), Keys.Up) &&
                        !this.CheckIfContainKey(GetPressedOrUnPressedKeys(e.KeyData), Keys.Down) &&
                            !this.CheckIfContainKey(GetPressedOrUnPressedKeys(e.KeyData), Keys.Left) &&
                                !this.CheckIfContainKey(GetPressedOrUnPressedKeys(e.KeyData), Keys.Right))
            {
                base.OnKeyUp(e);
            }
        }

		//Doubleclick
        protected override void OnDoubleClick(EventArgs e)
        {
            // Only a left double-click sets the flag; base.OnDoubleClick runs in either case.
            if (((MouseEventArgs)e).Button == MouseButtons.Left)
            {
                IsDubbleClick = true;
            }
            base.OnDoubleClick(e);
        }

		//MouseDown
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {//Only left
                // A left press on a cell skips base.OnMouseDown, so the grid's own cell change and
                // selection do not happen; the row is kept for OnMouseUp instead.
                DataGrid.HitTestInfo hti = this.HitTest(e.X, e.Y);
                if (hti.Type == DataGrid.HitTestType.Cell)
                {
                    ActiveControlByMouseDown = hti.Row;
                    // LastRowIndex stays -1 until the first left press on a cell, so that press
                    // raises no TableContentChange; every later one reports the cell being left.
                    if (LastRowIndex != -1)
                    {
                        this.LeaveEditMode(new Point(this.CurrentCell.ColumnNumber, this.CurrentCell.RowNumber), base.CurrentRow.ItemArray[this.CurrentCell.ColumnNumber]);
                    }
                    LastRowIndex = CurrentRowIndex;
                }
                else
                {
                    // Presses outside cells or with other buttons clear both modifier flags and go
                    // to the base grid, for example for headers and scroll bars.
                    ControlKeyPressed = false;
                    ShiftKeyPressed = false;
                    base.OnMouseDown(e);
                }
            }
            else
            {
                ControlKeyPressed = false;
                ShiftKeyPressed = false;
                base.OnMouseDown(e);
            }
        }

		//MouseUp
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Any button release ends a Ctrl or Shift arrow run, so the next run starts without a
            // direction.
            sel = MSelect.none;
            if (e.Button == MouseButtons.Left)
            {//OnlyLeft
                DataGrid.HitTestInfo hti = this.HitTest(e.X, e.Y);
                // After a double-click the released cell becomes current for editing, and the
                // selection is left as it is.
                if (IsDubbleClick)
                {
                    if (hti.Type == DataGrid.HitTestType.Cell)
                    {
                        CurrentRowIndex = hti.Row;
                        CurrentDataGrid3Cell = new DataGridCell(hti.Row, hti.Column);
                    }
                    IsDubbleClick = false;
                }
                else
                {
                    if (hti.Type == DataGrid.HitTestType.Cell)
                    {
                        // A release on a read-only column changes row selection from the pressed
                        // and released rows; a release on an editable column clears the selection
                        // and makes that cell current.
                        if (IsCurrentCellReadOnly(new Point(hti.Column, hti.Row)))
                        {
                            Auswertung_des_OnKlickEvents(ActiveControlByMouseDown, hti.Row, this.Get_Pressed_Key());
                        }
                        else
                        {
                            UnSelectOllEnthris();
                            CurrentDataGrid3Cell = new DataGridCell(hti.Row, hti.Column);
                        }
                    }
                    else
                    {
                        ControlKeyPressed = false;
                        ShiftKeyPressed = false;
                        base.OnMouseUp(e);
                    }
                }
            }
            else
            {
                ControlKeyPressed = false;
                ShiftKeyPressed = false;
                base.OnMouseUp(e);
            }
        }
        #endregion
        #region Edited Original Functions
        /// <summary>
        /// Hides the base indexer so each access also raises CellAccess: a read passes the same
        /// value as old and new, and a write reads the old value before storing, then passes old
        /// and assigned values.
        /// </summary>
        public new object this[DataGridCell Cell]
        {
            get
            {
                object tmp = base[Cell];
                if (cellAccess != null)
                    cellAccess(this, new FenvitoDataGrid3CellContentReadAndWriteEventArgs(Cell, tmp, tmp, AccessModus.Read));
                return tmp;
            }
            set
            {
                object value_old = value;
                object old = base[Cell];
                base[Cell] = value;
                if (cellAccess != null)
                    cellAccess(this, new FenvitoDataGrid3CellContentReadAndWriteEventArgs(Cell, old, value_old, AccessModus.Write));
            }
        }
        /// <summary>
        /// Same behaviour as the DataGridCell indexer for a row and column pair; LeaveEditMode
        /// reads through it, so each content-change report also raises a Read access.
        /// </summary>
        public new object this[int rowIndex,int columIndex]
        {
            get
            {
                object tmp = base[rowIndex, columIndex];
                if (cellAccess != null)
                    cellAccess(this, new FenvitoDataGrid3CellContentReadAndWriteEventArgs(new DataGridCell(rowIndex, columIndex), tmp, tmp, AccessModus.Read));
                return tmp;
            }
            set
            {
                object value_old = value;
                object old = base[rowIndex, columIndex];
                base[rowIndex, columIndex] = value;
                if (cellAccess != null)
                    cellAccess(this, new FenvitoDataGrid3CellContentReadAndWriteEventArgs(new DataGridCell(rowIndex, columIndex), old, value_old, AccessModus.Write));
            }
        }
        #endregion
        #region EntryVoidsMultiselect
        //HelpingOperator
        private void Auswertung_des_OnKlickEvents(object od, object ou, Keys k)
        {
            // od is the row pressed and ou the row released; if either is outside 0 to Rows.Count
            // - 1 nothing changes. The same row means a click, different rows mean a drag.
            if (IsIndexPossible(int.Parse(od.ToString()), int.Parse(ou.ToString())))
            {
                if (int.Parse(od.ToString()) == int.Parse(ou.ToString()))//Simpleclick
                {
                    // Ctrl toggles only the clicked row and keeps the others; Get_Pressed_Key
                    // returns ControlKey only while multiselect is on.
                    if (k == Keys.ControlKey)//CtrlKey is Pressed
                    {
                        if (!multiselect)//Multiselect not posible
                        {
                            UnSelectOllEnthris();
                        }
                        //MultiSelectPosible
                        if (IsSelected(int.Parse(od.ToString())))//Cell isSelected
                        {
                            CurrentRowIndex = int.Parse(od.ToString());
                            UnSelect(int.Parse(od.ToString()));
                        }
                        else//Cell is UnSelected
                        {
                            CurrentRowIndex = int.Parse(od.ToString());
                            Select(int.Parse(od.ToString()));
                        }
                    }
                    else if (k == Keys.ShiftKey)//ShiftKey is Pressed
                    {
                        // Shift clears every row first and then toggles the clicked row.
                        UnSelectOllEnthris();
                        if (IsSelected(int.Parse(od.ToString())))//Cell isSelected
                        {
                            CurrentRowIndex = int.Parse(od.ToString());
                            UnSelect(int.Parse(od.ToString()));
                        }
                        else//Cell is UnSelected
                        {
                            CurrentRowIndex = int.Parse(od.ToString());
                            Select(int.Parse(od.ToString()));
                        }
                    }
                    else//Shift or CtrlKey not presse
                    {
                        // A plain click clears everything; a row that was selected ends
                        // unselected, any other row ends as the only selected row.
                        if (this.IsSelected(int.Parse(od.ToString())))//Cell isSelected
                        {
                            CurrentRowIndex = int.Parse(od.ToString());
                            UnSelectOllEnthris();
                            UnSelect(int.Parse(od.ToString()));
                        }
                        else//Cell is UnSelected
                        {
                            CurrentRowIndex = int.Parse(od.ToString());
                            UnSelectOllEnthris();
                            Select(int.Parse(od.ToString()));
                        }
                    }
                }
                else//Multiselect
                {
                    // A drag with multiselect toggles the whole range from pressed to released
                    // row; Ctrl keeps earlier selections, while Shift and no key clear them first.
                    // Example: pressing row 2 and releasing on row 5 with no key selects rows 2 to
                    // 5, makes row 5 current and sets sel to down.
                    if (multiselect)//Multiselect is on
                    {
                        if (k == Keys.ControlKey)//CtrlKeyPressed
                        {
                            this.SelectOrUnselectAllEntryBetween(int.Parse(od.ToString()), int.Parse(ou.ToString()));
                            this.CurrentRowIndex = int.Parse(ou.ToString());
                        }
                        else if (k == Keys.ShiftKey)//ShiftKeyPressed
                        {
                            this.UnSelectOllEnthris();
                            this.SelectOrUnselectAllEntryBetween(int.Parse(od.ToString()), int.Parse(ou.ToString()));
                            this.CurrentRowIndex = int.Parse(ou.ToString());
                        }
                        else//CtrlOrShiftNotPressed
                        {
                            this.UnSelectOllEnthris();
                            this.SelectOrUnselectAllEntryBetween(int.Parse(od.ToString()), int.Parse(ou.ToString()));
                            this.CurrentRowIndex = int.Parse(ou.ToString());
                        }
                    }
                    else//SimpleSelect
                    {
                        // Without multiselect a drag clears everything and selects only the
                        // released row.
                        UnSelectOllEnthris();
                        if (IsSelected(int.Parse(ou.ToString())))//Cell isSelected
                        {
                            CurrentRowIndex = int.Parse(ou.ToString());
                            UnSelect(int.Parse(ou.ToString()));
                        }
                        else//Cell is UnSelected
                        {
                            CurrentRowIndex = int.Parse(ou.ToString());
                            Select(int.Parse(ou.ToString()));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Uses CurrentRow.Table.Rows.Count as the row count and unselects each selected row in
        /// turn.
        /// </summary>
        public void UnSelectOllEnthris()
        {
            for (int j = 0; j <= this.CurrentRow.Table.Rows.Count - 1; j++)
            {
                if (IsSelected(j)) UnSelect(j);
            }
        }

        /// <summary>
        /// Toggles each row in the inclusive range in either direction and records the direction in
        /// sel; it does nothing while multiselect is off or if either bound is negative. Example:
        /// begin 5 and end 2 toggles rows 5, 4, 3 and 2 and sets sel to up.
        /// </summary>
        public void SelectOrUnselectAllEntryBetween(int begin, int end)
        {
            if (multiselect)
            {
                if (begin >= 0 && end >= 0)
                {
                    if (begin > end)//Selectreverse
                    {
                        for (int i = begin; i >= end; i--)
                        {
                            if (IsSelected(i)) UnSelect(i);
                            else Select(i);
                        }
                        sel = MSelect.up;
                    }
                    else
                    {
                        for (int i = begin; i <= end; i++)
                        {
                            if (IsSelected(i)) UnSelect(i);
                            else Select(i);
                        }
                        sel = MSelect.down;
                    }
                }
            }
        }
        /// <summary>
        /// Selects every row whether or not multiselect is on; nothing happens while CurrentRow is
        /// null.
        /// </summary>
        public void SelectAllEntrys()
        {
            if (this.CurrentRow != null)
            {
                for (int zaehler = 0; zaehler <= CurrentRow.Table.Rows.Count - 1; zaehler++)
                {
                    Select(zaehler);
                }
            }
        }
        /// <summary>
        /// Both modifiers held, neither held, or multiselect off all give Keys.None, which the
        /// click logic treats as a plain click.
        /// </summary>
        private Keys Get_Pressed_Key()
        {
            if (multiselect)
            {
                if (this.ControlKeyPressed && this.ShiftKeyPressed) return Keys.None;
                else if (this.ControlKeyPressed && !this.ShiftKeyPressed) return Keys.ControlKey;
                else if (!this.ControlKeyPressed && this.ShiftKeyPressed) return Keys.ShiftKey;
                else return Keys.None;
            }
            else return Keys.None;
        }
        #endregion
        #region DataSource
        /// <summary>
        /// Returns the first table, or null when there is none.
        /// </summary>
        public DataTable GetDataTableFromDataSet()
        {
            return GetDataTableFromDataSet(0);
        }
        /// <summary>
        /// Returns null when no DataSet is held or index is not below the table count.
        /// </summary>
        public DataTable GetDataTableFromDataSet(int index)
        {
            if (dataSet != null)
            {
                if (index <= dataSet.Tables.Count - 1)
                {
                    return dataSet.Tables[index];
                }
                else
                    return null;
            }
            else return null;
        }
        /// <summary>
        /// Looks the table up by name, returning null when no DataSet is held or no table has that
        /// name.
        /// </summary>
        public DataTable GetDataTableFromDataSet(string name)
        {
            if (dataSet != null)
            {
                if (dataSet.Tables.Contains(name))
                {
                    return dataSet.Tables[name];
                }
                else
                    return null;
            }
            else return null;
        }
        /// <summary>
        /// Adds the table only if no table of that name exists, then raises TableChange with
        /// Insert; returns false with no DataSet or on a name clash.
        /// </summary>
        public bool InsertDataTableToDataSet(DataTable dt)
        {
            if (dataSet != null)
            {
                if (!dataSet.Tables.Contains(dt.TableName))
                {
                    dataSet.Tables.Add(dt);
                    if (tableChange != null)
                        tableChange(this, new FenvitoDataGrid3DataTableChageEventArgs(dataSet, dt, ChageStyle.Insert));
                    return true;
                }
                else return false;
            }
            else return false;
        }
        /// <summary>
        /// Replaces the table of the same name by removing it and appending dt, so the table moves
        /// to the end: tables A, B, C updated with a new B become A, C, B. Raises TableChange with
        /// Update.
        /// </summary>
        public bool UpdateDataTableAttDataSet(DataTable dt)
        {
            if (dataSet != null)
            {
                if (dataSet.Tables.Contains(dt.TableName))
                {
                    dataSet.Tables.RemoveAt(dataSet.Tables.IndexOf(dt.TableName));
                    dataSet.Tables.Add(dt);
                    if (tableChange != null)
                        tableChange(this, new FenvitoDataGrid3DataTableChageEventArgs(dataSet, dt, ChageStyle.Update));
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Checks membership by name but removes the given instance, then raises TableChange with
        /// Delete.
        /// </summary>
        public bool DeleteDataTableFromDataSet(DataTable dt)
        {
            if (dataSet != null)
            {
                if (dataSet.Tables.Contains(dt.TableName))
                {
                    dataSet.Tables.Remove(dt);
                    if (tableChange != null)
                        tableChange(this, new FenvitoDataGrid3DataTableChageEventArgs(dataSet, dt, ChageStyle.Delete));
                    return true;
                }
                else return false;
            }
            else return false;
        }
        #endregion
        #region Other
        /// <summary>
        /// p holds the column in X and the row in Y; the new value is read back through this[p.Y,
        /// p.X] and reported with the caller's old value and the table of the current row.
        /// </summary>
        private void LeaveEditMode(Point p, object old)
        {
            if (tableContentChange != null)
                tableContentChange(this, new FenvitoDataGrid3TableContentChageEventArgs(this.CurrentRow.Table, p, old, this[p.Y, p.X]));
        }
        /// <summary>
        /// Attaches or detaches the twelve forwarding handlers on one text box; detaching builds
        /// new delegates, which match the attached ones because delegates compare by target and
        /// method, and any exception during detaching is written to the trace.
        /// </summary>
        private void EventsRegistrierenUndUnregistrieren(DataGridTextBox dgtb, bool reg)
        {
            if (reg)
            {
                dgtb.TextChanged += new System.EventHandler(this.FenvitoDataGrid3_TextChanged);
                dgtb.LostFocus += new System.EventHandler(this.dgtb_LostFocus);
                dgtb.KeyPress += new KeyPressEventHandler(this.dgtb_KeyPress);
                dgtb.KeyUp += new KeyEventHandler(this.dgtb_KeyUp);
                dgtb.MouseClick += new MouseEventHandler(this.dgtb_MouseClick);
                dgtb.MouseDoubleClick += new MouseEventHandler(this.dgtb_MouseDoubleClick);
                dgtb.MouseHover += new EventHandler(this.dgtb_MouseHover);
                dgtb.MouseUp += new MouseEventHandler(this.dgtb_MouseUp);
                dgtb.Resize += new EventHandler(this.dgtb_Resize);
                dgtb.Validated += new EventHandler(this.dgtb_Validated);
                dgtb.Validating += new CancelEventHandler(this.dgtb_Validating);
                dgtb.PreviewKeyDown += new PreviewKeyDownEventHandler(this.dgtb_PreviewKeyDown);
            }
            else
            {
                try
                {
                    dgtb.TextChanged -= new System.EventHandler(this.FenvitoDataGrid3_TextChanged);
                    dgtb.LostFocus -= new System.EventHandler(this.dgtb_LostFocus);
                    dgtb.KeyPress -= new KeyPressEventHandler(this.dgtb_KeyPress);
                    dgtb.KeyUp -= new KeyEventHandler(this.dgtb_KeyUp);
                    dgtb.MouseClick -= new MouseEventHandler(this.dgtb_MouseClick);
                    dgtb.MouseDoubleClick -= new MouseEventHandler(this.dgtb_MouseDoubleClick);
                    dgtb.MouseHover -= new EventHandler(this.dgtb_MouseHover);
                    dgtb.MouseUp -= new MouseEventHandler(this.dgtb_MouseUp);
                    dgtb.Resize -= new EventHandler(this.dgtb_Resize);
                    dgtb.Validated -= new EventHandler(this.dgtb_Validated);
                    dgtb.Validating -= new CancelEventHandler(this.dgtb_Validating);
                    dgtb.PreviewKeyDown -= new PreviewKeyDownEventHandler(this.dgtb_PreviewKeyDown);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex);
                }
            }
        }
        /// <summary>
        /// Returns the position of the first control that is not a scroll bar, or -1 for an empty
        /// list or only scroll bars; callers add a column number to it to find that column's text
        /// box, so they rely on the order of Controls.
        /// </summary>
        private int GetFirstCellIndex(ArrayList c)
        {
            int j = 0;
            foreach (Control i in c)
            {
                if (!(i is HScrollBar) && !(i is VScrollBar))
                    return j;
                j++;
            }
            return -1;
        }
        /// <summary>
        /// Turns the key value into a list by searching the comma-separated names of Keys.ToString
        /// for substrings, so ControlKey and ShiftKey also count as Control and Shift; Ctrl+Up
        /// gives Control and Up. Names matching none of the seven, such as Alt or letters, are
        /// dropped and duplicates are added once.
        /// </summary>
        private ArrayList GetPressedOrUnPressedKeys(Keys keydata)
        {
            ArrayList retval = new ArrayList();
            string data = keydata.ToString();
            foreach (string o in data.Split(','))
            {
                if (o.IndexOf("Control") >= 0)
                {
                    if (!CheckIfContainKey(retval, Keys.Control))
                        retval.Add(Keys.Control);
                }
                else if (o.IndexOf("Shift") >= 0)
                {
                    if (!CheckIfContainKey(retval, Keys.Shift))
                        retval.Add(Keys.Shift);
                }
                else if (o.IndexOf("Return") >= 0)
                {
                    if (!CheckIfContainKey(retval, Keys.Return))
                        retval.Add(Keys.Return);
                }
                else if (o.IndexOf("Up") >= 0)
                {
                    if (!CheckIfContainKey(retval, Keys.Up))
                        retval.Add(Keys.Up);
                }
                else if (o.IndexOf("Down") >= 0)
                {
                    if (!CheckIfContainKey(retval, Keys.Down))
                        retval.Add(Keys.Down);
                }
                else if (o.IndexOf("Left") >= 0)
                {
                    if (!CheckIfContainKey(retval, Keys.Left))
                        retval.Add(Keys.Left);
                }
                else if (o.IndexOf("Right") >= 0)
                {
                    if (!CheckIfContainKey(retval, Keys.Right))
                        retval.Add(Keys.Right);
                }
            }
            return retval;
        }
        /// <summary>
        /// Linear scan of the list for an equal Keys value.
        /// </summary>
        private bool CheckIfContainKey(ArrayList al, Keys k)
        {
            foreach (Keys o in al)
                if (o == k)
                    return true;
            return false;
        }
        /// <summary>
        /// A column counts as read-only only if some table style has a column style with the same
        /// mapping name and ReadOnly set; without table styles every column is editable, and clicks
        /// there never reach the selection logic.
        /// </summary>
        private Boolean IsCurrentCellReadOnly(Point p)
        {
            string pa = this.Table.Columns[p.X].ColumnName;
            foreach (DataGridTableStyle o in this.TableStyles)
            {
                foreach (DataGridColumnStyle i in o.GridColumnStyles)
                {
                    if ((i.MappingName == pa) && (i.ReadOnly))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Both indices must lie within 0 and Rows.Count - 1; with 10 rows, (9, 9) passes and (10,
        /// 10) or (-1, -1) fails.
        /// </summary>
        private bool IsIndexPossible(int index1, int index2)
        {
            if (index1 <= CurrentRow.Table.Rows.Count - 1 && index1 >= 0 &&
                    index2 <= CurrentRow.Table.Rows.Count - 1 && index2 >= 0)
            {
                return true;
            }
            else return false;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Enables range and Ctrl toggling in the click logic and SelectOrUnselectAllEntryBetween;
        /// it defaults to false.
        /// </summary>
        [DefaultValue(false)]
        public Boolean Multiselect 
        { 
            set
            {
                this.multiselect = value;
            } 
            get
            {
                return this.multiselect;
            }
        }
        /// <summary>
        /// The setter raises DataSetChange after the assignment, so the new DataSet is passed in
        /// both event arguments.
        /// </summary>
        public DataSet DataSetQuelle
        {
            get
            {
                return dataSet;
            }
            set
            {
                dataSet = value;
                if (dataSetChange != null)
                    dataSetChange(this, new FenvitoDataGrid3DataSetChageEventArgs(dataSet, value));
            }
        }
        /// <summary>
        /// Only one text box carries the forwarding handlers at a time: the setter detaches them
        /// from the old column's text box, sets the base cell, then attaches them to the new
        /// column's box. Example: with the first text box at Controls index 2, moving from column 0
        /// to column 1 detaches Controls[2] and attaches Controls[3]. Detaching first means
        /// assigning the same cell again does not leave duplicate handlers.
        /// </summary>
        public DataGridCell CurrentDataGrid3Cell
        {
            get
            {
                return base.CurrentCell;
            }
            set
            {
                ArrayList tmp = new ArrayList(this.Controls);
                int i = GetFirstCellIndex(tmp);
                if (this.Controls[(CurrentCell.ColumnNumber + i)] is DataGridTextBox)
                {
                    EventsRegistrierenUndUnregistrieren((DataGridTextBox)this.Controls[(CurrentCell.ColumnNumber + i)], false);
                }
                base.CurrentCell = value;
                if (this.Controls[(CurrentCell.ColumnNumber + i)] is DataGridTextBox)
                {
                    EventsRegistrierenUndUnregistrieren((DataGridTextBox)this.Controls[(CurrentCell.ColumnNumber + i)], true);
                }
            }
        }
        /// <summary>
        /// Returns the instance that receives the forwarded text box events.
        /// </summary>
        public FenvitoDataGrid3CurrentCell CurrentCellForCellEvents
        {
            get
            {
                return zdg3cc;
            }
        }
        #endregion
    }
    #region Enums
    /// <summary>
    /// Tells CellAccess handlers whether the indexer was read or written.
    /// </summary>
    public enum AccessModus
    {
        Read,
        Write
    }
    /// <summary>
    /// Tells TableChange handlers which table operation ran.
    /// </summary>
    public enum ChageStyle
    {
        Insert,
        Delete,
        Update
    }
    /// <summary>
    /// Direction of the current Ctrl or Shift selection run, or none after plain moves and clicks.
    /// </summary>
    public enum MSelect
    {
        up,
        down,
        none
    }
    #endregion
}

/*
 * Event argument classes for a data grid, covering replaced data sets, table changes, cell content
 * edits and activity on the current cell. FenvitoDataGrid3CurrentCell relays that activity: each
 * of its public methods wraps the caller's sender and EventArgs in a typed argument object, then
 * raises one matching event with the relay itself as sender. Each raise first checks for
 * subscribers, so a call with no handler attached does nothing. The original sender and EventArgs
 * stay reachable through fields on the argument object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsControlLibrary.BaseControls
{
    /// <summary>
    /// Diese Klasse definiert die eingeführten Ereignisse um Änderungen in einem Datenbestand unter Aufsicht zu haben
    /// </summary>
    public class FenvitoDataGrid3DataSetChageEventArgs : EventArgs
    {
        public DataSet OldDataSet;
        public DataSet NewDataSet;

        /// <summary>
        /// The new data set comes first in the parameter list, the reverse of the field order, so
        /// callers must pass (new, old) or the two fields end up swapped.
        /// </summary>
        public FenvitoDataGrid3DataSetChageEventArgs(DataSet dsnew,DataSet dsold)
        {
            OldDataSet = dsold;
            NewDataSet = dsnew;
        }
    }

    /// <summary>
    /// Diese Klasse definiert Ereignisse für die Bearbeitung von Tabellen innerhalb eines Datensatzes
    /// </summary>
    public class FenvitoDataGrid3DataTableChageEventArgs : EventArgs
    {
        /// <summary>
        /// Initialised at declaration so the constructor can add to it directly and the list is
        /// empty, never null, when the data set has no tables.
        /// </summary>
        public List<DataTable> IncludedTables = new List<DataTable>();
        public DataTable ChagedTable;
        public ChageStyle Style;

        /// <summary>
        /// A null data set throws as soon as Tables is read. The changed table is stored as given
        /// and is not checked against the data set's tables.
        /// </summary>
        public FenvitoDataGrid3DataTableChageEventArgs(DataSet ds,DataTable dt,ChageStyle style)
        {
            // Copies only the table references present at construction, so tables added to or
            // removed from the data set later do not change this list.
            foreach (DataTable df in ds.Tables)
            {
                IncludedTables.Add(df);
            }
            ChagedTable = dt;
            Style = style;
        }
    }

    /// <summary>
    /// In dieser Klasse werden Ereignisse für die Bearbeitung von Einträgen innerhalb einer Tabelle definiert. 
    /// </summary>
    public class FenvitoDataGrid3TableContentChageEventArgs : EventArgs
    {
        public DataTable CurrentTable;
        public Point EntryPos;
        public object OldContent;
        public object NewContent;

        /// <summary>
        /// Stores the table, position and both values exactly as passed, without checking that the
        /// position lies inside the table. A handler can tell what changed by comparing OldContent
        /// with NewContent.
        /// </summary>
        public FenvitoDataGrid3TableContentChageEventArgs(DataTable dt, Point p, object old, object neu)
        {
            CurrentTable = dt;
            EntryPos = p;
            OldContent = old;
            NewContent = neu;
        }
    }

    /// <summary>
    /// In dieser Klasse werden Ereignisse für die Bearbeitung von Einträgen innerhalb einer Tabelle definiert. 
    /// </summary>
    public class FenvitoDataGrid3CellContentReadAndWriteEventArgs : EventArgs
    {
        public DataGridCell Cell;
        public object OldContent;
        public object NewContent;
        public AccessModus ReadOrWrite;

        /// <summary>
        /// The cell, both values and the access mode are kept as passed, so a handler gets both
        /// values whichever mode is set.
        /// </summary>
        public FenvitoDataGrid3CellContentReadAndWriteEventArgs(DataGridCell dgc, object old, object neu, AccessModus am)
        {
            Cell = dgc;
            OldContent = old;
            NewContent = neu;
            ReadOrWrite = am;
        }
    }

    public class FenvitoDataGrid3CurrentCellMouseEventArgs : EventArgs
    {
        public EventArgs OriginalEvent;
        public object OriginalSender;
        public OriginalMouseEvent SourceEvent;

        /// <summary>
        /// Keeps the sender and EventArgs of the first event next to the mouse event kind.
        /// Subscribers must cast OriginalEvent themselves because it is typed only as EventArgs.
        /// </summary>
        public FenvitoDataGrid3CurrentCellMouseEventArgs(object o, EventArgs ea, OriginalMouseEvent ome)
        {
            OriginalSender = o;
            OriginalEvent = ea;
            SourceEvent = ome;
        }
    }

    public class FenvitoDataGrid3CurrentCellSizingEventArgs : EventArgs
    {
        public EventArgs OriginalEventArgs;
        public object OriginalSender;

        public FenvitoDataGrid3CurrentCellSizingEventArgs(object o, EventArgs ea)
        {
            OriginalSender = o;
            OriginalEventArgs = ea;
        }
    }

    public class FenvitoDataGrid3CurrentCellKeyEventArgs : EventArgs
    {
        public OriginalKeyEvent OriginalEvent;
        public EventArgs OriginalEventArgs;
        public object OriginalSender;

        public FenvitoDataGrid3CurrentCellKeyEventArgs(object o, EventArgs ea, OriginalKeyEvent oke)
        {
            OriginalSender = o;
            OriginalEventArgs = ea;
            OriginalEvent = oke;
        }
    }

    public class FenvitoDataGrid3CurrentCellValidateEventArgs : EventArgs
    {
        public OriginalValidateEvent OriginalEvent;
        public EventArgs OriginalEventArgs;
        public object OriginalSender;

        public FenvitoDataGrid3CurrentCellValidateEventArgs(object o, EventArgs ea, OriginalValidateEvent ove)
        {
            OriginalSender = o;
            OriginalEventArgs = ea;
            OriginalEvent = ove;
        }
    }

    public class FenvitoDataGrid3CurrentCellTextChangeEventArgs : EventArgs
    {
        public object OriginalSender;
        public EventArgs OriginalEventArgs;

        public FenvitoDataGrid3CurrentCellTextChangeEventArgs(object o, EventArgs ea)
        {
            OriginalSender = o;
            OriginalEventArgs = ea;
        }
    }

    public class FenvitoDataGrid3CurrentCellLostFocusEventArgs : EventArgs
    {
        public object OriginalSender;
        public EventArgs OriginalEventArgs;

        public FenvitoDataGrid3CurrentCellLostFocusEventArgs(object o, EventArgs ea)
        {
            OriginalSender = o;
            OriginalEventArgs = ea;
        }
    }

    /// <summary>
    /// Method names do not match event names. Resised raises Sizeing, Validate raises Value, Text
    /// raises TextChange and Focus raises LostFocus. Check this mapping before wiring a method to a
    /// grid event.
    /// </summary>
    public class FenvitoDataGrid3CurrentCell
    {
        public event EventHandler<FenvitoDataGrid3CurrentCellMouseEventArgs> Mouse;
        public event EventHandler<FenvitoDataGrid3CurrentCellSizingEventArgs> Sizeing;
        public event EventHandler<FenvitoDataGrid3CurrentCellKeyEventArgs> Keys;
        public event EventHandler<FenvitoDataGrid3CurrentCellValidateEventArgs> Value;
        public event EventHandler<FenvitoDataGrid3CurrentCellTextChangeEventArgs> TextChange;
        public event EventHandler<FenvitoDataGrid3CurrentCellLostFocusEventArgs> LostFocus;

        /// <summary>
        /// Every raise method here follows the same steps: test the event for subscribers, then
        /// build new argument objects only when at least one handler is attached.
        /// </summary>
        public void MouseEvent(object o, EventArgs ea, OriginalMouseEvent ome)
        {
            if (Mouse != null)
            {
                Mouse(this, new FenvitoDataGrid3CurrentCellMouseEventArgs(o, ea, ome));
            }
        }

        /// <summary>
        /// The original sender goes into the arguments because the raised event always reports this
        /// relay as its sender.
        /// </summary>
        public void Resised(object o, EventArgs ea)
        {
            if (Sizeing != null)
            {
                Sizeing(this, new FenvitoDataGrid3CurrentCellSizingEventArgs(o, ea));
            }
        }

        public void Key(object o, EventArgs ea, OriginalKeyEvent oke)
        {
            if (Keys != null)
            {
                Keys(this, new FenvitoDataGrid3CurrentCellKeyEventArgs(o, ea, oke));
            }
        }

        /// <summary>
        /// Handlers get no result channel back through these arguments, so they cannot signal
        /// acceptance or rejection to the caller.
        /// </summary>
        public void Validate(object o, EventArgs ea, OriginalValidateEvent ove)
        {
            if (Value != null)
            {
                Value(this, new FenvitoDataGrid3CurrentCellValidateEventArgs(o, ea, ove));
            }
        }

        public void Text(object o, EventArgs ea)
        {
            if (TextChange != null)
            {
                TextChange(this, new FenvitoDataGrid3CurrentCellTextChangeEventArgs(o, ea));
            }
        }

        /// <summary>
        /// The method name suggests gaining focus, yet it raises LostFocus. Call it from the
        /// handler for losing focus.
        /// </summary>
        public void Focus(object o, EventArgs ea)
        {
            if (LostFocus != null)
            {
                LostFocus(this, new FenvitoDataGrid3CurrentCellLostFocusEventArgs(o, ea));
            }
        }
    }
}

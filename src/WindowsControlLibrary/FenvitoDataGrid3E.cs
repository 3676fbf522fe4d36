/*
 * Defines the event-argument classes for a grid's data-set, table, table-content, cell and
 * current-cell notifications, plus a relay class, FenvitoDataGrid3CurrentCell. Each relay method
 * takes the sender and arguments of some original event, wraps them in the matching args class and
 * raises its own event with the relay itself as sender. Subscribers therefore reach the original
 * sender only through the OriginalSender field. When no handler is attached, nothing is raised.
 * The args classes hold only public fields, set once in their constructors, and share no state.
 */
using System;
using System.Drawing;
using System.Security;
using System.Data;
using System.Windows.Forms;
using System.Collections;
namespace WindowsControlLibrary
{
  public class FenvitoDataGrid3DataSetChageEventArgs:System.EventArgs
  {
    public System.Data.DataSet OldDataSet,NewDataSet;
    /// <summary>
    /// The parameter order is new data set first and old second, the reverse of the field
    /// declaration, so callers must pass (new, old).
    /// </summary>
    public FenvitoDataGrid3DataSetChageEventArgs(System.Data.DataSet dsnew,
                                                System.Data.DataSet dsold):base()
    {
      OldDataSet = dsold;
      NewDataSet = dsnew;
    }
  }
  public class FenvitoDataGrid3DataTableChageEventArgs:System.EventArgs
  {
    public ArrayList IncludedTables;
    public DataTable ChagedTable;
    public ChageStyle Style;
    /// <summary>
    /// The tables of ds are copied into a new ArrayList at construction, so tables added to or
    /// removed from the data set later do not change IncludedTables. An empty data set gives an
    /// empty list, and a null ds throws a NullReferenceException on ds.Tables.
    /// </summary>
    public FenvitoDataGrid3DataTableChageEventArgs(DataSet ds,
                                                  DataTable dt,
                                                  ChageStyle style):base()
    {
      IncludedTables = new ArrayList();
      foreach(DataTable dtx in ds.Tables)
      {
        IncludedTables.Add(dtx);
      }
      ChagedTable = dt;
      Style = style;
    }
  }
  public class FenvitoDataGrid3TableContentChageEventArgs : System.EventArgs
  {
    public DataTable CurrentTable;
    public Point EntryPos;
    public Object OldContent, NewContent;
    public FenvitoDataGrid3TableContentChageEventArgs(DataTable dt, 
                                                     Point p, 
                                                     object old, 
                                                     object neu):base()
    {
      this.CurrentTable = dt;
      this.EntryPos = p;
      this.OldContent = old;
      this.NewContent = neu;
    }
  }
  public class FenvitoDataGrid3CellContentReadAndWriteEventArgs : System.EventArgs
  {
    /// <summary>
    /// DataGridCell is a struct, so the row and column numbers are stored as a copy and do not
    /// follow later moves of the grid's current cell.
    /// </summary>
    public DataGridCell Cell;
    public object OldContent, NewContent;
    public AccessModus ReadOrWrite;
    public FenvitoDataGrid3CellContentReadAndWriteEventArgs(DataGridCell dgc,
                                                           object old,
                                                           object neu,
                                                           AccessModus am):base()
    {
      this.Cell = dgc;
      this.OldContent = old;
      this.NewContent = neu;
      this.ReadOrWrite = am;
    }
  }
  public class FenvitoDataGrid3CurrentCellMouseEventArgs:System.EventArgs
  {
    public EventArgs OriginalEvent;
    public object OriginalSender;
    public OriginalMouseEvent SourceEvent;
    public FenvitoDataGrid3CurrentCellMouseEventArgs(object o, EventArgs ea, OriginalMouseEvent ome):base()
    {
      this.OriginalSender = o;
      this.OriginalEvent = ea;
      this.SourceEvent = ome;
    }
  }
  public class FenvitoDataGrid3CurrentCellSizingEventArgs:System.EventArgs
  {
    public EventArgs OriginalEventArgs;
    public object OriginalSender;
    public FenvitoDataGrid3CurrentCellSizingEventArgs(object o, EventArgs ea):base()
    {
      this.OriginalSender = o;
      this.OriginalEventArgs = ea;
    }
  }
  public class FenvitoDataGrid3CurrentCellKeyEventArgs:System.EventArgs
  {
    public OriginalKeyEvent OriginalEvent;
    public EventArgs OriginalEventArgs;
    public object OriginalSender;
    public FenvitoDataGrid3CurrentCellKeyEventArgs(object o, EventArgs ea, OriginalKeyEvent oke):base()
    {
      this.OriginalSender = o;
      this.OriginalEventArgs = ea;
      this.OriginalEvent = oke;
    }
  }
  public class FenvitoDataGrid3CurrentCellValidateEventArgs:System.EventArgs
  {
    public OriginalValidateEvent OriginalEvent;
    public EventArgs OriginalEventArgs;
    public object OriginalSender;
    public FenvitoDataGrid3CurrentCellValidateEventArgs(object o, EventArgs ea, OriginalValidateEvent ove):base()
    {
      this.OriginalSender = o;
      this.OriginalEventArgs = ea;
      this.OriginalEvent = ove;
    }
  }
  public class FenvitoDataGrid3CurrentCellTextChangeEventArgs:EventArgs
  {
    public object OriginalSender;
    public EventArgs OriginalEventArgs;
    public FenvitoDataGrid3CurrentCellTextChangeEventArgs(object o, EventArgs ea):base()
    {
      this.OriginalSender = o;
      this.OriginalEventArgs = ea;
    }
  }
  public class FenvitoDataGrid3CurrentCellLostFocusEventArgs:EventArgs
  {
    public object OriginalSender;
    public EventArgs OriginalEventArgs;
    public FenvitoDataGrid3CurrentCellLostFocusEventArgs(object o, EventArgs ea):base()
    {
      this.OriginalSender = o;
      this.OriginalEventArgs = ea;
    }
  }
  /// <summary>
  /// Holds no state beyond its event subscriber lists, so an owner must call these methods from its
  /// own handlers for anything to be raised.
  /// </summary>
  public class FenvitoDataGrid3CurrentCell
  {
    #region Division
    #region Level 1 - Delegates
    public event System.EventHandler<FenvitoDataGrid3CurrentCellMouseEventArgs> Mouse;
    /// <summary>
    /// Raised by Resised.
    /// </summary>
    public event System.EventHandler<FenvitoDataGrid3CurrentCellSizingEventArgs> Sizeing;
    public event System.EventHandler<FenvitoDataGrid3CurrentCellKeyEventArgs> Keys;
    /// <summary>
    /// Raised by Validate.
    /// </summary>
    public event System.EventHandler<FenvitoDataGrid3CurrentCellValidateEventArgs> Value;
    public event System.EventHandler<FenvitoDataGrid3CurrentCellTextChangeEventArgs> TextChange;
    /// <summary>
    /// Raised by Focus, not by a focus change of this object itself.
    /// </summary>
    public event System.EventHandler<FenvitoDataGrid3CurrentCellLostFocusEventArgs> LostFocus;
    #endregion
    #region Level 2 - Constructors/Destructors
    public FenvitoDataGrid3CurrentCell()
    {}
    #endregion
    #endregion
    #region Level 2 - Methods
    /// <summary>
    /// The original EventArgs is passed through unchanged, so handlers must cast OriginalEvent to
    /// the concrete type they expect. The original sender is kept next to it because the raised
    /// event's own sender is always this relay.
    /// </summary>
    public void MouseEvent(object o, EventArgs ea, OriginalMouseEvent ome)
    {
      if(Mouse != null)
      {
        Mouse(this, new FenvitoDataGrid3CurrentCellMouseEventArgs(o, ea, ome));
      }
    }
    /// <summary>
    /// Raises Sizeing. The args carry only the original sender and arguments, with no size values
    /// of their own.
    /// </summary>
    public void Resised(object o, EventArgs ea)
    {
      if(Sizeing != null)
      {
        Sizeing(this, new FenvitoDataGrid3CurrentCellSizingEventArgs(o, ea));
      }
    }
    /// <summary>
    /// Raises Keys and keeps the original arguments so handlers can cast them to the key event type
    /// they expect.
    /// </summary>
    public void Key(object o, EventArgs ea, OriginalKeyEvent oke)
    {
      if(Keys != null)
      {
        Keys(this, new FenvitoDataGrid3CurrentCellKeyEventArgs(o, ea, oke));
      }
    }
    /// <summary>
    /// Raises Value. The validation outcome is not returned to the caller, so a handler can only
    /// act through the objects carried in the args.
    /// </summary>
    public void Validate(object o, EventArgs ea, OriginalValidateEvent ove)
    {
      if(Value != null)
      {
        Value(this, new FenvitoDataGrid3CurrentCellValidateEventArgs(o, ea, ove));
      }
    }
    /// <summary>
    /// Raises TextChange with the original sender, from which handlers can read the current text.
    /// </summary>
    public void Text(object o,EventArgs ea)
    {
      if(TextChange != null)
      {
        TextChange(this, new FenvitoDataGrid3CurrentCellTextChangeEventArgs(o, ea));
      }
    }
    /// <summary>
    /// Raises LostFocus, despite the method's name.
    /// </summary>
    public void Focus(object o, EventArgs ea)
    {
      if(LostFocus != null)
      {
        LostFocus(this, new FenvitoDataGrid3CurrentCellLostFocusEventArgs(o, ea));
      }
    }

    #endregion
  }
}

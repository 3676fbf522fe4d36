/*
 * Delegate signatures for FenvitoListView callbacks, plus the column type enum. The Query*
 * delegates hand back an image index, indent or text for an item given by its integer index, while
 * QueryItemHandler fills a ListViewItem from a DataRecordEx. FormatValueHandler alone returns its
 * result, which is the text for a column value.
 */
using System.Windows.Forms;

namespace WindowsControlLibrary
{
    /// <summary>
    /// Callback signatures used by FenvitoListView. The out parameters must be assigned by the
    /// handler.
    /// </summary>
    public delegate void LVItemCollChangedHandler(ListViewItem lvi, int item, int code);
    public delegate void QueryItemHandler(ListViewItem lvi, DatabaseLibrary.DataRecordEx dr);
    public delegate void QueryItemImageHandler(int item, int subItem, out int imageIndex);
    public delegate void QueryItemIndentHandler(int item, out int itemIndent);
    public delegate void QueryItemTextHandler(int item, int subItem, out string text);
    public delegate void ListViewEditEventHandler(object sender, ListViewEditEventArgs e);
    public delegate void CheckBoxChangedHandler(ListViewItem lvi, int x, int y, bool status);
    public delegate void UpdateItemEventHandler(ListViewItem lvi);
    public delegate void RequestToolTipEventHandler(object sender, RequestToolTipEventArgs e);
    public delegate string FormatValueHandler(int Column, object Value);

    /// <summary>
    /// Nummer is 0 and is the default column type.
    /// </summary>
    public enum FenvitoColumnTypes
    {
        Nummer,
        STRING,
        INT,
        DATE,
        DATETIME,
        DECIMAL,
        EINHEIT,
        TAG,
    } 
}

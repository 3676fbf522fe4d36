/*
 * FenvitoListView variant whose constructor makes the column headers non-clickable, so headers do
 * not respond to user clicks.
 */
using System.Windows.Forms;
using DatabaseLibrary;
using WindowsControlLibrary;

namespace WindowsControlLibrary.BaseControls
{
    /// <summary>
    /// ListView ohne Sortierfunktion
    /// </summary>
    public class NonSortableListview : WindowsControlLibrary.FenvitoListView
    {

        public NonSortableListview()
        {
            this.HeaderStyle = ColumnHeaderStyle.Nonclickable;
        }
    }
}

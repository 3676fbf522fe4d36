/*
 * IComparer that also carries the sort order and the column to compare.
 */
using System.Collections;
using System.Windows.Forms;

namespace WindowsControlLibrary
{
    public interface ITreeListViewItemComparer:IComparer
    {
       SortOrder SortOrder { get; set;}
       int Column { get; set;}
    }
}

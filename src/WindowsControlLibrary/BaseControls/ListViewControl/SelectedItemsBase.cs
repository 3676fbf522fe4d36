/*
 * A collection of selected list items wrapped around an IList; Clear empties the inherited list
 * field directly.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WindowsControlLibrary.BaseControls.ListViewControl
{
    public class SelectedItemsBase : ListViewItemsBase
    {
        public SelectedItemsBase(IList List)
            : base(List)
        {
        }

        public override void Clear()
        {
            list.Clear();
        }
    }
}

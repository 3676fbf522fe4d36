/*
 * Event data for editing a list view item: Item is the item concerned, Fertig starts false, and
 * the parameterless constructor leaves Item null.
 */
using System;
using System.Windows.Forms;

namespace WindowsControlLibrary
{
    public class ListViewEditEventArgs:EventArgs
    {
        public ListViewItem Item;
        public bool Fertig = false;


        public ListViewEditEventArgs(ListViewItem item)
        {
            this.Item = item;
        }

       public ListViewEditEventArgs()
        {
  
        }
    }
}

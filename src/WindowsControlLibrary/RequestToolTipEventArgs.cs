/*
 * Event arguments for a list view item that requests a tooltip. The handler calls SetToolTip,
 * which drives the toolTip of the item's FenvitoListView. The text is attached to the whole list
 * view, not to the single item. Oldtext and ToolTipIsSet live on this object, so they carry over
 * between calls only while the same instance is reused.
 */
using System.Windows.Forms;

namespace WindowsControlLibrary
{
    public class RequestToolTipEventArgs
    {
        private ListViewItem lvi;

        public RequestToolTipEventArgs(ListViewItem lvi)
        {
            this.lvi = lvi;
        }

        /// <summary>
        /// Once true, later non-empty texts are ignored until a null or empty text resets it.
        /// </summary>
        internal bool ToolTipIsSet = false;

        /// <summary>
        /// Stays null until SetToolTip runs for an item inside a list view, which turns it into an
        /// empty string; SetToolTip never stores the shown text here, so only callers change it.
        /// </summary>
        private string stroldtext = null;

        public string Oldtext
        {
            get { return stroldtext; }
            set { stroldtext = value; }
        }

        public ListViewItem Item
        {
            get { return lvi; }
        }

        /// <summary>
        /// Time in milliseconds that the tooltip stays visible. It is 5000 unless changed before
        /// SetToolTip.
        /// </summary>
        private int autoPopDelay = 5000;
        public int AutoPopDelay
        {
            get
            {
                return this.autoPopDelay;
            }
            set
            {
                this.autoPopDelay = value;
            }
        }

        /// <summary>
        /// Shows the text as a tooltip for the whole list view. When the item has no list view yet,
        /// it only clears a throwaway FenvitoListView and leaves ToolTipIsSet false, so nothing is
        /// shown.
        /// </summary>
        public void SetToolTip(string tooltip)
        {
            if (lvi == null || lvi.ListView == null)
            {
                FenvitoListView listview = new FenvitoListView();
                listview.toolTip.AutoPopDelay = AutoPopDelay;
                listview.toolTip.SetToolTip(listview, null);
                listview.toolTip.ShowAlways = false;
                listview.toolTip.RemoveAll();
                this.ToolTipIsSet = false;
                return;
            }
            // A null Oldtext becomes empty, so the comparison below compares text with text.
            if (Oldtext == null)
            {
                Oldtext = "";
            }
            // A text is applied only if it is non-null, differs from Oldtext and no tooltip is set
            // yet. The old tooltip is cleared first, then the new one is set with ShowAlways true.
            if ((tooltip != null) && (this.Oldtext != tooltip) && !this.ToolTipIsSet)
            {
                (lvi.ListView as FenvitoListView).toolTip.SetToolTip(lvi.ListView, null);
                (lvi.ListView as FenvitoListView).toolTip.ShowAlways = false;
                (lvi.ListView as FenvitoListView).toolTip.AutoPopDelay = AutoPopDelay;
                (lvi.ListView as FenvitoListView).toolTip.SetToolTip(lvi.ListView, tooltip);
                (lvi.ListView as FenvitoListView).toolTip.ShowAlways = true;
                this.ToolTipIsSet = true;
            }
            // A null or empty text removes every tooltip of the ToolTip component and clears
            // ToolTipIsSet, so the next non-empty text can be shown again.
            if ((tooltip == null) || (tooltip == ""))
            {
                (lvi.ListView as FenvitoListView).toolTip.SetToolTip(lvi.ListView, null);
                (lvi.ListView as FenvitoListView).toolTip.ShowAlways = true;
                this.ToolTipIsSet = false;
                (lvi.ListView as FenvitoListView).toolTip.RemoveAll();
            }
        }
    }
}

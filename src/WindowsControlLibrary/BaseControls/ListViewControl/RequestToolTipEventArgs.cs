using System.ComponentModel;
using System.Windows.Forms;

namespace WindowsControlLibrary.BaseControls.ListViewControl
{
    /// <summary>
    /// Lets a handler supply a tooltip for a list item; the tooltip is shown on the item's
    /// FenvitoListView.
    /// </summary>
    public class RequestToolTipEventArgs
    {
        private ListViewItem lvi;
        private bool toolTipIsSet;
        private string oldText = "";
        /// <summary>
        /// Milliseconds the tooltip stays visible; applied when the tooltip is set.
        /// </summary>
        private int autoPopDelay = 5000;

        public RequestToolTipEventArgs(ListViewItem LVI)
        {
            lvi = LVI;
        }

        public ListViewItem Item
        {
            get
            {
                return lvi;
            }
        }

        internal bool ToolTipIsSet
        {
            get
            {
                return toolTipIsSet;
            }
            set
            {
                toolTipIsSet = value;
            }
        }

        [DefaultValue(5000)]
        public int AutoPopDelay
        {
            get
            {
                return autoPopDelay;
            }
            set
            {
                autoPopDelay = value;
            }
        }

        public string Oldtext
        {
            get
            {
                return oldText;
            }
            set
            {
                // Null is stored as "" so the comparison in SetToolTip never sees null.
                oldText = value ?? "";
            }
        }

        /// <summary>
        /// A null or empty text clears the tooltip. Otherwise a new text is only shown when it
        /// differs from Oldtext and no tooltip is set yet, so a second text needs ToolTipIsSet
        /// reset first.
        /// </summary>
        public void SetToolTip(string Tooltip)
        {
            // Without an owning list view the call ends here; the temporary FenvitoListView only
            // configures its own tooltip and has no effect on any visible list.
            if (lvi == null || lvi.ListView == null)
            {
                FenvitoListView listView = new FenvitoListView();
                listView.toolTip.AutoPopDelay = autoPopDelay;
                listView.toolTip.SetToolTip(listView, null);
                listView.toolTip.ShowAlways = false;
                listView.toolTip.RemoveAll();
                toolTipIsSet = false;
                return;
            }
            if (Tooltip != null && oldText != Tooltip && !toolTipIsSet)
            {
                // Throws NullReferenceException if the owning list view is not a FenvitoListView.
                ToolTip toolTip = (lvi.ListView as FenvitoListView).toolTip;
                // Clearing first and toggling ShowAlways makes the ToolTip show the new text
                // instead of keeping the previous one.
                toolTip.SetToolTip(lvi.ListView, null);
                toolTip.ShowAlways = false;
                toolTip.AutoPopDelay = autoPopDelay;
                toolTip.SetToolTip(lvi.ListView, Tooltip);
                toolTip.ShowAlways = true;
                toolTipIsSet = true;
            }
            if (Tooltip == null || Tooltip == "")
            {
                ToolTip toolTip = (lvi.ListView as FenvitoListView).toolTip;
                toolTip.SetToolTip(lvi.ListView, null);
                toolTip.ShowAlways = true;
                toolTipIsSet = false;
                toolTip.RemoveAll();
            }
        }
    }
}

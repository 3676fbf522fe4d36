/*
 * Holds a Guid and an argument as event data for a close notification, plus a PageInfo record that
 * pairs a tab page with an index.
 */
using System;

namespace WindowsControlLibrary
{
    public class CloseNotificationEventArgs : EventArgs
    {
        public readonly Guid Guid;
        public readonly object Argument;

        public CloseNotificationEventArgs(Guid GUID, object Argument)
        {
            Guid = GUID;
            this.Argument = Argument;
        }
    }

    internal class PageInfo
    {
        public System.Windows.Forms.TabPage tabPage;

        public int index;

        public override string ToString()
        {
            // Shows the tab page's caption; tabPage must be set first.
            return (tabPage.Text);
        }
    }
}

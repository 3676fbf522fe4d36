/*
 * Delegate signature for handlers receiving RequestToolTipEventArgs from a sender.
 */
namespace WindowsControlLibrary.BaseControls.ListViewControl
{
    public delegate void RequestToolTipEventHandler(object sender, RequestToolTipEventArgs e);
}

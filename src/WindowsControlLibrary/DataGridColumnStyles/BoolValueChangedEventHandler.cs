/*
 * Event handler signature taking a sender and a BoolValueChangedEventArgs.
 */
namespace WindowsControlLibrary.DataGridColumnStyles
{
    public delegate void BoolValueChangedEventHandler(object sender, BoolValueChangedEventArgs e);
}

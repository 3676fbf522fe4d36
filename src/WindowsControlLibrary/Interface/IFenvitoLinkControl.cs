/*
 * Contract exposing settable LabelText and Text strings plus a settable FenvitoTextBox.
 */
namespace WindowsControlLibrary.Interface
{
    public interface IFenvitoLinkControl
    {
        string LabelText { get; set; }
        string Text { get; set; }
        FenvitoTextBox TextBox { get; set; }
    }
}

/*
 * Dialog contract that returns a text result, a text box value and its DialogResult.
 */
using System.Windows.Forms;
using Fenvito.Globalization;
using DatabaseLibrary;

namespace WindowsControlLibrary.Interface
{
    public interface IControlDialog
    {
        string getTextBox();
        string TextResult{get;}
        DialogResult DialogResult { get; }
    }
}

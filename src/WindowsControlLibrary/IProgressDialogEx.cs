/*
 * Extends IProgressDialog with DoWorkEventArgs, Cancel, Argument and Result as used with a
 * BackgroundWorker. It can also hide or show itself and show a message box.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace WindowsControlLibrary
{
    public interface IProgressDialogEx:IProgressDialog
    {
        void HideMe();
        void ShowMe();

        void ShowMessageBox(string Text, string Caption, MessageBoxIcon Icon);

        DoWorkEventArgs DoWorkEventArgs { get; set; }
        bool Cancel { get; set; }
        object Argument { get; }
        object Result { get; set; }
    }
}

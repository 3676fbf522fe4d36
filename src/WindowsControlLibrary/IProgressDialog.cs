/*
 * Progress dialog contract with minimum, maximum, value, step and text setters, plus an Aborted
 * flag. CloseDialog takes whether the dialog was aborted.
 */
using System.Windows.Forms;

namespace WindowsControlLibrary
{
    public interface IProgressDialog
    {
        bool Aborted { get; }
        void SetMinimum(int val);
        void SetMaximum(int val);
        void SetValue(int val);
        void SetStep(int val);
        void Increment(int val);
        void PerformStep();
        void SetText(string val);
        void CloseDialog(bool aborted);
    }
}

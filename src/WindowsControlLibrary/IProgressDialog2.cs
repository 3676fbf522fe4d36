/*
 * Progress dialog contract with two separate ranges, Gesamt and Einzel, each with its own minimum,
 * maximum, value, step, caption and increment setter. PerformStep, SetText, CloseDialog, Aborted
 * and ResetEinzelProgress are not split by range.
 */
using System.Windows.Forms;

namespace WindowsControlLibrary
{
    public interface IProgressDialog2
    {
        bool Aborted { get; }

        void SetGesamtMinimum(int val);
        void SetGesamtMaximum(int val);
        void SetEinzelMinimum(int val);
        void SetEinzelMaximum(int val);
        void SetGesamtValue(int val);
        void SetGesamtCaption(string val);
        void SetEinzelCaption(string val);
        void SetEinzelValue(int val);
        void SetGesamtStep(int val);
        void SetEinzelStep(int val);
        
        void IncrementGesamt(int val);
        void IncrementEinzel(int val);
        void PerformStep();
        void SetText(string val);
        void CloseDialog(bool aborted);
        void ResetEinzelProgress();
    }
}

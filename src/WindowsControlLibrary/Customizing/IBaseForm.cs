/*
 * Contract that a form offers to customizing code. It exposes the Customizing object, the current
 * IDatabaseRow and a read-only IsLoading flag. It also provides GetDatensatz and calls that reload
 * the mask or the search panel. InitializeSynapse comes in two overloads that both take a string;
 * the second also passes the current object as an untyped argument, and both return a bool.
 */
using System.Windows.Forms;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Berichtsgenerator;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Customizing;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Forms;
using WindowsControlLibrary.Interfaces;
using WindowsControlLibrary.SpecialControls.Zeiterfassung;
using DatabaseLibrary;
using DatabaseLibrary.Base;

namespace WindowsControlLibrary.Customizing
{
    public interface IBaseForm
    {
        #region Properties
        Base Customizing { get; }
        IDatabaseRow Record { get; }
        bool IsLoading { get; }
        #endregion

        #region Methoden
        IDatensatz GetDatensatz();
        bool InitializeSynapse(string MethodenInfo);
        bool InitializeSynapse(string MethodenInfo, object aktuellesObjekt);
        void MaskeNeuladen();
        void ReloadSearchPanel();
        #endregion
    }
}

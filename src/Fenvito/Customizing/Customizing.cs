/*
 * Declares two contracts. IDynamicField receives a changed record, saves with a bool result and
 * runs MaskenLaden for an integer id. IBaseForm exposes its Customizing object, its IsLoading
 * state, the current record and IDatensatz, reload hooks, and InitializeSynapse.
 */
using System.Windows.Forms;
using Fenvito.Base;
using CallaTia;
using DatabaseLibrary;
using DatabaseLibrary.Base;

namespace Fenvito.Customizing
{
    /// <summary>
    /// Stellt ein dynamisches User-Control dar
    /// </summary>
    public interface IDynamicField
    {
        void RecordChanged(object record);
        bool SaveRecord();
        void MaskenLaden(int id);
    }

    public interface IBaseForm
    {
        Base Customizing { get; }
        bool IsLoading { get; }
        DatabaseLibrary.Base.IDatensatz GetDatensatz();
        DatabaseLibrary.IDatabaseRow Record { get; }
        void MaskeNeuladen();
        void ReloadSearchPanel();
        /// <summary>
        /// Both InitializeSynapse overloads must be implemented; the second one only adds the
        /// aktuellesObjekt argument.
        /// </summary>
        bool InitializeSynapse(string MethodenInfo);
        bool InitializeSynapse(string MethodenInfo, object aktuellesObjekt);
    }
}

/*
 * Dynamic field contract: follow record changes, save, load mask by id.
 */
using System.Windows.Forms;

namespace WindowsControlLibrary.Customizing
{
    public interface IDynamicField
    {
        void RecordChanged(object record);
        bool SaveRecord();
        void MaskenLaden(int id);
    }
}

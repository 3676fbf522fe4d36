/*
 * Path kinds in which Export is 1 and Import is 2, so 0 names neither.
 */
using System.Windows.Forms;
using WindowsControlLibrary.Interface;

namespace WindowsControlLibrary.ImportExport.Definitions
{
    public enum PfadTyp
    {
        Export = 1,
        Import = 2
    }
}

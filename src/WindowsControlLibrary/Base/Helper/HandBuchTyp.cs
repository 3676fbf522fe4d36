/*
 * Enumerates five handbook kinds with consecutive values 0 to 4.
 */
namespace WindowsControlLibrary.Base.Helper
{
    public enum HandBuchTyp
    {
        FENVITO_Avenue = 0,
        WaWi = 1,
        PPS = 2,
        FiBu = 3,
        Admin = 4,
    }
}

/*
 * Document kinds EMail (0) and Brief (1), used by IKontaktObjekt.
 */
namespace WindowsControlLibrary.Interfaces
{
    public enum dokumentTyp
    {
        EMail,
        Brief
    }
}

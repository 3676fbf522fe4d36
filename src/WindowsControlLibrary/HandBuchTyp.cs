/*
 * Four manual areas, in which WaWi is 0 and is the default.
 */
namespace WindowsControlLibrary
{
    public enum HandBuchTyp { WaWi, PPS, FiBu, Admin }
}

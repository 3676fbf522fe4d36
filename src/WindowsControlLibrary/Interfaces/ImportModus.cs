/*
 * Import modes NORMAL, STÜCKLISTE and KATALOGARTIKELPREISE, numbered 0 to 2.
 */
namespace WindowsControlLibrary.Interfaces
{
    public enum ImportModus
    {
        NORMAL,
        STÜCKLISTE,
        KATALOGARTIKELPREISE
    }
}

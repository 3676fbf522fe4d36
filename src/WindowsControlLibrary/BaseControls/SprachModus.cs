/*
 * Three modes: Plain (0, the default), Standard and JSON.
 */
namespace WindowsControlLibrary.BaseControls
{
    public enum SprachModus
    {
        Plain = 0,
        Standard = 1,
        JSON = 2,
    }
}

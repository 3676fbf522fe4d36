/*
 * Two access modes; Read is 0 and therefore the default.
 */
namespace WindowsControlLibrary.BaseControls
{
    public enum AccessModus
    {
        Read = 0,
        Write = 1,
    }
}

/*
 * Two access modes, in which Read is 0 and is the default.
 */
namespace WindowsControlLibrary
{
    public enum AccessModus
    {
        Read,
        Write
    }
}

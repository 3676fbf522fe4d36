/*
 * A three-valued flag that adds Unknown (-1) beside False (0) and True (1).
 */
namespace WindowsControlLibrary.Misc
{
    public enum TriState
    {
        Unknown = -1,
        False = 0,
        True = 1
    }
}

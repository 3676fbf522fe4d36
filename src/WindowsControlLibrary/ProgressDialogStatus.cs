/*
 * Four dialog states, in which Inactive is 0 and is the default.
 */
namespace WindowsControlLibrary
{
    public enum ProgressDialogStatus
    {
        Inactive, 
        Active, 
        Suspended, 
        KillThread,
    }
}

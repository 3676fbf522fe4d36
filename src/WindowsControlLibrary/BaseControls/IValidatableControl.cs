/*
 * Single method ValidateAndAcceptChanges, returning a bool result to the caller.
 */
namespace WindowsControlLibrary.BaseControls
{
    public interface IValidatableControl
    {
        bool ValidateAndAcceptChanges();
    }
}

/*
 * Control contract with a single Empty method.
 */
namespace WindowsControlLibrary
{
    public interface IEmptyableControl
    {
        void Empty();
    }
}

/*
 * Contract for controls that can be cleared through one Empty call.
 */
namespace WindowsControlLibrary.BaseControls
{
    public interface IEmptyableControl
    {
        void Empty();
    }
}

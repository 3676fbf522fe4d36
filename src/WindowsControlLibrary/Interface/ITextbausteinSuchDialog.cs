/*
 * Contract exposing a single read-only string property named SelectedRtf.
 */
namespace WindowsControlLibrary.Interface
{
    public interface ITextbausteinSuchDialog
    {
        string SelectedRtf { get; }
    }
}

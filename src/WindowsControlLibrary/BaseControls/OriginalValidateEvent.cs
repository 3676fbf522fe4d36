/*
 * Distinguishes the Validating (0) and Validated (1) validation events.
 */
namespace WindowsControlLibrary.BaseControls
{
    public enum OriginalValidateEvent
    {
        Validating = 0,
        Validated = 1,
    }
}

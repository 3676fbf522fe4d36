/*
 * Enums naming which key, mouse or validation event a value refers to; the first member of each is
 * 0.
 */
namespace WindowsControlLibrary
{
    public enum OriginalKeyEvent
    {
        Pressed,
        Up,
        Preview
    }

    public enum OriginalMouseEvent
    {
        Click,
        DoubleClick,
        Hover,
        Up
    }

    public enum OriginalValidateEvent
    {
        Validating,
        Validated
    }
}

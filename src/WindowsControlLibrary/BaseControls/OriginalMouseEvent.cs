/*
 * Distinguishes the mouse events Click, DoubleClick, Hover and Up, numbered 0 to 3.
 */
namespace WindowsControlLibrary.BaseControls
{
    public enum OriginalMouseEvent
    {
        Click = 0,
        DoubleClick = 1,
        Hover = 2,
        Up = 3,
    }
}

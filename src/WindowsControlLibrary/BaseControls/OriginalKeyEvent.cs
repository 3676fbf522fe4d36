/*
 * Distinguishes the key events Pressed, Up and Preview, numbered 0 to 2.
 */
namespace WindowsControlLibrary.BaseControls
{
    public enum OriginalKeyEvent
    {
        Pressed = 0,
        Up = 1,
        Preview = 2,
    }
}

/*
 * Selection direction: none 0 (the default), up 1, down 2.
 */
namespace WindowsControlLibrary.BaseControls
{
    public enum MSelect
    {
        none = 0,
        up = 1,
        down = 2,
    }
}

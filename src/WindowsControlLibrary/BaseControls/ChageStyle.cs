/*
 * Change kinds: Insert 0 (the default), Update 1, Delete 2.
 */
namespace WindowsControlLibrary.BaseControls
{
    public enum ChageStyle
    {
        Insert = 0,
        Update = 1,
        Delete = 2,
    }
}

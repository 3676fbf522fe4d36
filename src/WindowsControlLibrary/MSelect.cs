/*
 * Three selection directions, in which none is 0 and is the default.
 */
namespace WindowsControlLibrary
{
    public enum MSelect { none, up, down }
}

/*
 * Exposes one settable integer FormNr to implementers.
 */
namespace WindowsControlLibrary.Base
{
    public interface IPerfLogger
    {
        int FormNr { get; set; }
    }
}

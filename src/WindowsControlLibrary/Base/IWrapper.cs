/*
 * Pairs an integer ID with a string Value, both read-write.
 */
namespace WindowsControlLibrary.Base
{
    public interface IWrapper
    {
        int ID { get; set; }

        string Value { get; set; }
    }
}

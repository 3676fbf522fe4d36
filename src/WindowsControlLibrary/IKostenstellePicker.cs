/*
 * Picker contract that exposes the selected Kostenstelle as a read-write ID.
 */
namespace WindowsControlLibrary
{
    public interface IKostenstellePicker
    {
        int KostenstelleID { set; get; }
    } 
}

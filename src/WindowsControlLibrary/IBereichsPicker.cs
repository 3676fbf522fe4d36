/*
 * Picker contract that exposes the selected Bereich as a read-write ID.
 */
namespace WindowsControlLibrary
{
    public interface IBereichsPicker
    {
        int BereichsID { set; get; }
    } 

}

/*
 * Picker contract with a settable object id and its FeldTyp.
 */
namespace WindowsControlLibrary.Berichtsgenerator
{
    public interface IObjektPicker
    {
        int ObjektID { get; set; }

        FeldTyp ObjektTyp { get; set; }
    }
}

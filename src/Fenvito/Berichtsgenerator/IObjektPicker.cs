/*
 * Contract exposing a settable integer ObjektID together with a settable FeldTyp value, ObjektTyp.
 */
namespace Fenvito.Berichtsgenerator
{
    public interface IObjektPicker
    {
        int ObjektID { get; set; }
        FeldTyp ObjektTyp { get; set; }
    }
}

/*
 * Contract with three settable properties: TeilnehmerID, a TeilnehmerTyp value and ProjektID.
 */
namespace WindowsControlLibrary.Interface
{
    public interface ITermineControl
    {
        int TeilnehmerID { get; set; }
        TeilnehmerTyp TeilnehmerTyp { get; set; }
        int ProjektID { get; set; }


    }
}

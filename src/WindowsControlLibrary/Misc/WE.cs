/*
 * Reads a value with a unit from a record: column Name holds the decimal, and column Name+"WE"
 * holds a unit ID resolved through EinheitenTabelle; a null unit column yields null.
 */
using DatabaseLibrary;
using WindowsControlLibrary.SpecialControls.Einheiten;

namespace WindowsControlLibrary.Misc;

public class WE
{
    public static WertEinheit GetWertEinheit(IDataReaderEx IDR, string Name)
    {
        if (IDR.IsDBNull(Name + "WE"))
            return null;
        return new WertEinheit(IDR.GetDecimal(Name), EinheitenTabelle.GetEinheitByID(IDR.GetInt32(Name + "WE")));
    }

    public static WertEinheit GetWertEinheit(DataRecordEx Drx, string Name)
    {
        if (Drx.IsDBNull(Name + "WE"))
            return null;
        return new WertEinheit(Drx.GetDecimal(Name), EinheitenTabelle.GetEinheitByID(Drx.GetInt32(Name + "WE")));
    }
}

/*
 * Joins IDatensatz and IDatabaseRow into one interface and adds a read-only Kontaktdaten property.
 */
using DatabaseLibrary;
using DatabaseLibrary.Base;

namespace Fenvito.Personen
{
    public interface IPerson:IDatensatz,IDatabaseRow
    {
        Kontaktdaten Kontaktdaten { get; }
    }
}

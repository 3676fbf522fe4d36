/*
 * Person record: an IDatensatz that also exposes its Kontaktdaten, read-only.
 */
using WindowsControlLibrary.Belege;
using DatabaseLibrary.Base;
using DatabaseLibrary;

namespace WindowsControlLibrary.Interfaces.Personen
{
    public interface IPerson : IDatensatz
    {
        Kontaktdaten Kontaktdaten { get; }
    }
}

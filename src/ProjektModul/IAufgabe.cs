/*
 * Lockable record contract that adds a read-only integer Nummer and a Bezeichnung.
 */
using DatabaseLibrary;

namespace ProjektModul
{
    public interface IAufgabe : DatabaseLibrary.Base.ILockableDatensatz
    {
        int Nummer { get; }
        string Bezeichnung { get; }
    }
}

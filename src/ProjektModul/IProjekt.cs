/*
 * Lockable record contract with a string Nummer, unlike IAufgabe, and a Bezeichnung.
 */
using DatabaseLibrary;

namespace ProjektModul
{
    public interface IProjekt : DatabaseLibrary.Base.ILockableDatensatz
    {
        string Nummer { get; }
        string Bezeichnung { get; }
    }
}

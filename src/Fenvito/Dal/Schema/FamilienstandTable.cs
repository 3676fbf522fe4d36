/*
 * Maps the "familienstand" table to a sealed Table subclass with two columns, FamID as primary key
 * and aFamilienstand.
 */
using DatabaseLibrary.Dal;


/// <summary>
/// Datenbankschema 
/// </summary>

namespace Fenvito.Dal.Schema
{
    public sealed class FamilienstandTable : Table
    {
        // Tabellenfelder
        public readonly TableColumn FamID; // Primärschlüssel
        public readonly TableColumn aFamilienstand;

        public FamilienstandTable(string alias)
            : base("familienstand", alias)
        {
            FamID = new TableColumn(this, "FamID");
            // autoInc is not set here, so it keeps whatever default the base Table gives it.
            primaryKey = FamID;
            aFamilienstand = new TableColumn(this, "aFamilienstand");
        }
    }
}

/*
 * Maps the "farbtabelle" table to a sealed Table subclass with four TableColumn fields. FarbID is
 * the primary key with autoInc set, and it is created before it is assigned.
 */
using DatabaseLibrary.Dal;


/// <summary>
/// Datenbankschema 
/// </summary>

namespace Fenvito.Dal.Schema
{
    public sealed class FarbtabelleTable : Table
    {
        // Tabellenfelder
        public readonly TableColumn FarbID; // Primärschlüssel
        public readonly TableColumn Farbe;
        public readonly TableColumn ProfileID;
        public readonly TableColumn eBezeichnung;

        public FarbtabelleTable(string alias)
            : base("farbtabelle", alias)
        {
            FarbID = new TableColumn(this, "FarbID");
            primaryKey = FarbID;
            autoInc = true;
            Farbe = new TableColumn(this, "Farbe");
            // ProfileID and eBezeichnung follow, each with a column string equal to its field
            // name.
            ProfileID = new TableColumn(this, "ProfileID");
            eBezeichnung = new TableColumn(this, "eBezeichnung");
        }
    }
}

/*
 * Maps the "fahrzeugerinnerung" table to a sealed Table subclass with seven readonly TableColumn
 * fields. The constructor creates each one with a string identical to its field name.
 */
using DatabaseLibrary.Dal;


/// <summary>
/// Datenbankschema 
/// </summary>

namespace Fenvito.Dal.Schema
{
    public sealed class FahrzeugerinnerungTable : Table
    {
        // Tabellenfelder
        public readonly TableColumn FahrzeugErinnerungID; // Primärschlüssel
        public readonly TableColumn FahrzeugID;
        public readonly TableColumn aErinnerung;
        public readonly TableColumn dateErinnerungsdatum;
        public readonly TableColumn fpKmStand;
        public readonly TableColumn eAnzeigen;
        public readonly TableColumn eArt;

        /// <summary>
        /// The alias comes from the caller; the table name is always "fahrzeugerinnerung".
        /// </summary>
        public FahrzeugerinnerungTable(string alias)
            : base("fahrzeugerinnerung", alias)
        {
            // The key column is built before primaryKey is assigned, and autoInc is then set to
            // true for this table.
            FahrzeugErinnerungID = new TableColumn(this, "FahrzeugErinnerungID");
            primaryKey = FahrzeugErinnerungID;
            autoInc = true;
            FahrzeugID = new TableColumn(this, "FahrzeugID");
            aErinnerung = new TableColumn(this, "aErinnerung");
            dateErinnerungsdatum = new TableColumn(this, "dateErinnerungsdatum");
            fpKmStand = new TableColumn(this, "fpKmStand");
            eAnzeigen = new TableColumn(this, "eAnzeigen");
            eArt = new TableColumn(this, "eArt");
        }
    }
}

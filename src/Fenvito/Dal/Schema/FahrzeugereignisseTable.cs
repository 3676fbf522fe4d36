/*
 * Maps the "fahrzeugereignisse" table to a sealed Table subclass. The constructor passes that name
 * and the alias to the base, creates ten TableColumn fields against this instance, makes
 * FahrzeugEreignisseID the primary key and sets autoInc.
 */
using DatabaseLibrary.Dal;


/// <summary>
/// Datenbankschema 
/// </summary>

namespace Fenvito.Dal.Schema
{
    public sealed class FahrzeugereignisseTable : Table
    {
        // Tabellenfelder
        public readonly TableColumn FahrzeugEreignisseID; // Primärschlüssel
        public readonly TableColumn FahrzeugID;
        public readonly TableColumn DatetimeDatum;
        public readonly TableColumn fpKosten;
        public readonly TableColumn fpUST;
        public readonly TableColumn aBelegNr;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn aBearbeiterName;
        public readonly TableColumn aBearbeiterVorname;
        public readonly TableColumn aTextfeld;

        public FahrzeugereignisseTable(string alias)
            : base("fahrzeugereignisse", alias)
        {
            // Created first so that primaryKey on the next line receives an existing column
            // object.
            FahrzeugEreignisseID = new TableColumn(this, "FahrzeugEreignisseID");
            primaryKey = FahrzeugEreignisseID;
            autoInc = true;
            FahrzeugID = new TableColumn(this, "FahrzeugID");
            // The field DatetimeDatum starts with an uppercase D, but the column string passed is
            // "datetimeDatum", and that string is the column name.
            DatetimeDatum = new TableColumn(this, "datetimeDatum");
            fpKosten = new TableColumn(this, "fpKosten");
            fpUST = new TableColumn(this, "fpUST");
            aBelegNr = new TableColumn(this, "aBelegNr");
            aBezeichnung = new TableColumn(this, "aBezeichnung");
            aBearbeiterName = new TableColumn(this, "aBearbeiterName");
            aBearbeiterVorname = new TableColumn(this, "aBearbeiterVorname");
            aTextfeld = new TableColumn(this, "aTextfeld");
        }
    }
}

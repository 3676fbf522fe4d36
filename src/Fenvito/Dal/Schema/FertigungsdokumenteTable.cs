/*
 * Describes the table fertigungsdokumente under a caller-chosen alias and exposes its seventeen
 * columns as read-only TableColumn fields owned by this instance. The constructor creates the ID
 * column first, registers it as the inherited primaryKey and sets autoInc, then builds the
 * remaining columns.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class FertigungsdokumenteTable : Table
    {
        public readonly TableColumn Id;
        public readonly TableColumn DokumentenID;
        public readonly TableColumn aPfad;
        public readonly TableColumn aDateiname;
        public readonly TableColumn aVerzeichnis;
        public readonly TableColumn aTyp;
        public readonly TableColumn dateErstellt;
        public readonly TableColumn dateGeaendert;
        public readonly TableColumn fpGroesse;
        public readonly TableColumn bMove;
        public readonly TableColumn aQuelle;
        public readonly TableColumn aBeschreibung;
        public readonly TableColumn dateRunat;
        public readonly TableColumn dateRunto;
        public readonly TableColumn aZielVerzeichnis;
        public readonly TableColumn aPcName;
        public readonly TableColumn aUser;

        public FertigungsdokumenteTable(string alias)
          : base("fertigungsdokumente", alias)
        {
            // Id maps to the upper-case string ID, and most columns in this table follow the same
            // pattern, for example aPfad to APFAD and dateErstellt to DATEERSTELLT.
            Id = new TableColumn(this, "ID");
            // primaryKey takes the same object as Id, so both refer to one column instance.
            primaryKey = Id;
            autoInc = true;
            DokumentenID = new TableColumn(this, "DOKUMENTENID");
            aPfad = new TableColumn(this, "APFAD");
            aDateiname = new TableColumn(this, "ADATEINAME");
            aVerzeichnis = new TableColumn(this, "AVERZEICHNIS");
            aTyp = new TableColumn(this, "ATYP");
            dateErstellt = new TableColumn(this, "DATEERSTELLT");
            dateGeaendert = new TableColumn(this, "DATEGEAENDERT");
            fpGroesse = new TableColumn(this, "FPGROESSE");
            bMove = new TableColumn(this, "BMOVE");
            aQuelle = new TableColumn(this, "AQUELLE");
            aBeschreibung = new TableColumn(this, "ABESCHREIBUNG");
            dateRunat = new TableColumn(this, "DATERUNAT");
            dateRunto = new TableColumn(this, "DATERUNTO");
            // The last three columns keep mixed case in their strings, for example
            // aZielVerzeichnis rather than AZIELVERZEICHNIS, so each name passed to TableColumn is
            // set per column and follows no single casing rule.
            aZielVerzeichnis = new TableColumn(this, "aZielVerzeichnis");
            aPcName = new TableColumn(this, "aPcName");
            aUser = new TableColumn(this, "aUser");
        }
    }
}

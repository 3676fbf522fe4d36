/*
 * Describes the leiharbeiterdokumente table to the data layer. The constructor builds one readonly
 * TableColumn per column and sets Id as primaryKey with autoInc. The column strings follow two
 * casings: upper case from ID through DATERUNTO, mixed case for the last three.
 */
using DatabaseLibrary.Dal;
namespace Fenvito.Dal.Schema
{
    public sealed class LeiharbeiterdokumenteTable : Table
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
        public LeiharbeiterdokumenteTable(string alias) : base("leiharbeiterdokumente", alias)
        {
            // The field Id maps to the string ID. A lookup by field name will not show the exact
            // case the table uses.
            Id = new TableColumn(this, "ID");
            // Only valid after Id has been created on the line above; otherwise primaryKey would
            // hold null.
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
            // From here on the column strings are mixed case again, unlike the upper-case block
            // above. When adding or renaming a column, copy the exact string the table uses rather
            // than the field name.
            aZielVerzeichnis = new TableColumn(this, "aZielVerzeichnis");
            aPcName = new TableColumn(this, "aPcName");
            aUser = new TableColumn(this, "aUser");
        }
    }
}

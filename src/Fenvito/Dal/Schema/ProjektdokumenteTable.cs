/*
 * Describes the projektdokumente table. The constructor hands the table name and alias to the
 * Table base and builds seventeen TableColumn fields bound to this instance, with Id as the
 * inherited primaryKey and autoInc set to true. The fields use mixed-case C# names, while most
 * strings passed to TableColumn are upper case, so the column name TableColumn receives is the
 * string, not the field name.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ProjektdokumenteTable : Table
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

        public ProjektdokumenteTable(string alias) : base("projektdokumente", alias)
        {
            Id = new TableColumn(this, "ID");
            // Set after Id is constructed, because assigning it earlier would store null.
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
            // The last three names are passed in mixed case, unlike the upper-case names above;
            // renaming a field leaves the string that TableColumn receives unchanged.
            aZielVerzeichnis = new TableColumn(this, "aZielVerzeichnis");
            aPcName = new TableColumn(this, "aPcName");
            aUser = new TableColumn(this, "aUser");
        }
    }
}

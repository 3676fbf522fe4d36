/*
 * Maps the ppsressourcendokumente table. The constructor hands the name and alias to Table,
 * creates seventeen TableColumn objects bound to this instance, and makes Id the primary key with
 * autoInc set. Most column strings are written in upper case while the field names are mixed case.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class PpsressourcendokumenteTable : Table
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
        public PpsressourcendokumenteTable(string alias) : base("ppsressourcendokumente", alias)
        {
			// The field Id maps to the string "ID". The following thirteen strings are all upper
			// case too, e.g. aPfad to "APFAD" and dateRunto to "DATERUNTO".
			Id = new TableColumn(this, "ID");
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
			// The last three columns break the upper-case pattern: their strings match the
			// mixed-case field names exactly.
			aZielVerzeichnis = new TableColumn(this, "aZielVerzeichnis");
			aPcName = new TableColumn(this, "aPcName");
			aUser = new TableColumn(this, "aUser");
        }
    }
}

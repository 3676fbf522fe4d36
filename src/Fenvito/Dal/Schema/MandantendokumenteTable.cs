/*
 * Describes the mandantendokumente table as seventeen read-only columns, each a TableColumn owned
 * by this table, with Id as the auto-increment primary key. The caller supplies only the alias.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
	public sealed class MandantendokumenteTable : Table
	{
		public readonly TableColumn Id;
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
		public readonly TableColumn Dokumentenid;
		public MandantendokumenteTable(string alias) : base("mandantendokumente", alias)
		{
			// The column name passed here is "ID", not the field name Id; the strings, not the
			// fields, carry the names the table is built with.
			this.Id = new TableColumn(this, "ID");
			this.primaryKey = this.Id;
			this.autoInc = true;
			// From here through DATERUNTO the names are upper case, while the last four use mixed
			// or lower case, so a field's spelling does not show the case of its column name.
			this.aPfad = new TableColumn(this, "APFAD");
			this.aDateiname = new TableColumn(this, "ADATEINAME");
			this.aVerzeichnis = new TableColumn(this, "AVERZEICHNIS");
			this.aTyp = new TableColumn(this, "ATYP");
			this.dateErstellt = new TableColumn(this, "DATEERSTELLT");
			this.dateGeaendert = new TableColumn(this, "DATEGEAENDERT");
			this.fpGroesse = new TableColumn(this, "FPGROESSE");
			this.bMove = new TableColumn(this, "BMOVE");
			this.aQuelle = new TableColumn(this, "AQUELLE");
			this.aBeschreibung = new TableColumn(this, "ABESCHREIBUNG");
			this.dateRunat = new TableColumn(this, "DATERUNAT");
			this.dateRunto = new TableColumn(this, "DATERUNTO");
			this.aZielVerzeichnis = new TableColumn(this, "aZielVerzeichnis");
			this.aPcName = new TableColumn(this, "aPcName");
			this.aUser = new TableColumn(this, "aUser");
			// Dokumentenid is bound to the lower-case "dokumentenid".
			this.Dokumentenid = new TableColumn(this, "dokumentenid");
		}
	}
}

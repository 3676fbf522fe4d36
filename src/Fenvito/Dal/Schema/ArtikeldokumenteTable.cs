/*
 * Describes the artikeldokumente table. The constructor binds one TableColumn per field to this
 * table and registers ID as an auto-incremented primary key. Field names use mixed case while most
 * column strings passed in are upper case, so the string, not the field name, is what each column
 * carries.
 */
#pragma warning disable 1591

namespace Fenvito.Dal.Schema
{
	using DatabaseLibrary.Dal;
	
	
	public sealed class ArtikeldokumenteTable : Table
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
		
		public ArtikeldokumenteTable(string alias) : 
				base("artikeldokumente", alias)
		{
			// The key column string is "ID" while the field is Id. primaryKey and autoInc are set
			// right after the column is created.
			this.Id = new TableColumn(this, "ID");
			this.primaryKey = this.Id;
			this.autoInc = true;
			this.DokumentenID = new TableColumn(this, "DOKUMENTENID");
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
			// The last three columns keep mixed-case strings that match their field names, unlike
			// the upper-case strings above.
			this.aZielVerzeichnis = new TableColumn(this, "aZielVerzeichnis");
			this.aPcName = new TableColumn(this, "aPcName");
			this.aUser = new TableColumn(this, "aUser");
		}
	}
}
#pragma warning restore 1591

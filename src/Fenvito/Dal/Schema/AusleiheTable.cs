/*
 * Describes the ausleihe table. The constructor passes the fixed table name and alias to the base
 * Table, then binds one TableColumn per field to this instance, with AusleiheID as primary key.
 * Column strings are passed exactly as written, for example "LeihArbID" here versus "LeiharbID" in
 * arbeitszeitkonto.
 */
#pragma warning disable 1591

namespace Fenvito.Dal.Schema
{
	using DatabaseLibrary.Dal;
	
	
	public sealed class AusleiheTable : Table
	{
		
		public readonly TableColumn AusleiheID;
		
		public readonly TableColumn AusstattungsID;
		
		public readonly TableColumn PersID;
		
		public readonly TableColumn LeihArbID;
		
		public readonly TableColumn aNachname;
		
		public readonly TableColumn aVorname;
		
		public readonly TableColumn dateAusleihe;
		
		public readonly TableColumn dateRueckgabe;
		
		public readonly TableColumn dateRueckgabefrist;
		
		public readonly TableColumn aBemerkungen;
		
		public readonly TableColumn fpGesamtmenge;
		
		public readonly TableColumn fpAusgebucht;
		
		public readonly TableColumn fpRestmenge;
		
		public AusleiheTable(string alias) : 
				base("ausleihe", alias)
		{
			this.AusleiheID = new TableColumn(this, "AusleiheID");
			// The primary key is set without autoInc, so this table declares no auto-incremented
			// key.
			this.primaryKey = this.AusleiheID;
			this.AusstattungsID = new TableColumn(this, "AusstattungsID");
			this.PersID = new TableColumn(this, "PersID");
			this.LeihArbID = new TableColumn(this, "LeihArbID");
			this.aNachname = new TableColumn(this, "aNachname");
			this.aVorname = new TableColumn(this, "aVorname");
			this.dateAusleihe = new TableColumn(this, "dateAusleihe");
			this.dateRueckgabe = new TableColumn(this, "dateRueckgabe");
			this.dateRueckgabefrist = new TableColumn(this, "dateRueckgabefrist");
			this.aBemerkungen = new TableColumn(this, "aBemerkungen");
			// fpGesamtmenge, fpAusgebucht and fpRestmenge are plain columns, and this class keeps
			// no rule tying their values together.
			this.fpGesamtmenge = new TableColumn(this, "fpGesamtmenge");
			this.fpAusgebucht = new TableColumn(this, "fpAusgebucht");
			this.fpRestmenge = new TableColumn(this, "fpRestmenge");
		}
	}
}
#pragma warning restore 1591

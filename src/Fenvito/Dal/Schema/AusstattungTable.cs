/*
 * Describes the ausstattung table. The constructor passes the fixed table name and alias to the
 * base Table and binds eight TableColumn fields to this instance, registering AusstattungID as
 * primary key without autoInc.
 */
#pragma warning disable 1591

namespace Fenvito.Dal.Schema
{
	using DatabaseLibrary.Dal;
	
	
	public sealed class AusstattungTable : Table
	{
		
		public readonly TableColumn AusstattungID;
		
		public readonly TableColumn aInventarnummer;
		
		public readonly TableColumn aSeriennummer;
		
		public readonly TableColumn aBezeichnung;
		
		public readonly TableColumn fpGesamtmenge;
		
		public readonly TableColumn aBeschreibung;
		
		public readonly TableColumn dateKauf;
		
		public readonly TableColumn VersionHash;
		
		public AusstattungTable(string alias) : 
				base("ausstattung", alias)
		{
			this.AusstattungID = new TableColumn(this, "AusstattungID");
			this.primaryKey = this.AusstattungID;
			this.aInventarnummer = new TableColumn(this, "aInventarnummer");
			this.aSeriennummer = new TableColumn(this, "aSeriennummer");
			this.aBezeichnung = new TableColumn(this, "aBezeichnung");
			this.fpGesamtmenge = new TableColumn(this, "fpGesamtmenge");
			this.aBeschreibung = new TableColumn(this, "aBeschreibung");
			this.dateKauf = new TableColumn(this, "dateKauf");
			// VersionHash is created like every other column, and this class neither computes nor
			// checks its value.
			this.VersionHash = new TableColumn(this, "VersionHash");
		}
	}
}
#pragma warning restore 1591

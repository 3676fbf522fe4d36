/*
 * Describes the artikelhistoryzuordnung table with two TableColumn fields, HistoryID and
 * ArtikelID, bound to this instance; the constructor sets no primaryKey or autoInc.
 */
#pragma warning disable 1591

namespace Fenvito.Dal.Schema
{
	using DatabaseLibrary.Dal;
	
	
	public sealed class ArtikelhistoryzuordnungTable : Table
	{
		
		public readonly TableColumn HistoryID;
		
		public readonly TableColumn ArtikelID;
		
		public ArtikelhistoryzuordnungTable(string alias) : 
				base("artikelhistoryzuordnung", alias)
		{
			this.HistoryID = new TableColumn(this, "HistoryID");
			this.ArtikelID = new TableColumn(this, "ArtikelID");
		}
	}
}
#pragma warning restore 1591

/*
 * Describes the aufgabenhistoryzuordnung table with two TableColumn fields, HistoryID and
 * AufgabenID, created in the constructor. As in the artikelhistoryzuordnung table, no primaryKey
 * or autoInc is set.
 */
#pragma warning disable 1591

namespace Fenvito.Dal.Schema
{
	using DatabaseLibrary.Dal;
	
	
	public sealed class AufgabenhistoryzuordnungTable : Table
	{
		
		public readonly TableColumn HistoryID;
		
		public readonly TableColumn AufgabenID;
		
		public AufgabenhistoryzuordnungTable(string alias) : 
				base("aufgabenhistoryzuordnung", alias)
		{
			this.HistoryID = new TableColumn(this, "HistoryID");
			this.AufgabenID = new TableColumn(this, "AufgabenID");
		}
	}
}
#pragma warning restore 1591

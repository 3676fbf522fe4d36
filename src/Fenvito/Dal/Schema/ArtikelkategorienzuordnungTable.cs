/*
 * Describes the artikelkategorienzuordnung table with three TableColumn fields, all created in the
 * constructor and bound to this instance.
 */
#pragma warning disable 1591

namespace Fenvito.Dal.Schema
{
	using DatabaseLibrary.Dal;
	
	
	public sealed class ArtikelkategorienzuordnungTable : Table
	{
		
		public readonly TableColumn KategorienID;
		
		public readonly TableColumn BasisArtikelID;
		
		public readonly TableColumn bStruktur;
		
		public ArtikelkategorienzuordnungTable(string alias) : 
				base("artikelkategorienzuordnung", alias)
		{
			this.KategorienID = new TableColumn(this, "KategorienID");
			this.primaryKey = this.KategorienID;
			this.BasisArtikelID = new TableColumn(this, "BasisArtikelID");
			this.primaryKey = this.BasisArtikelID;
			// bStruktur is a plain column with no key role, and no autoInc flag is set for this
			// table.
			this.bStruktur = new TableColumn(this, "bStruktur");
		}
	}
}
#pragma warning restore 1591

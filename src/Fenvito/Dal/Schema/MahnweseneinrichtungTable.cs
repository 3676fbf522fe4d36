/*
 * Describes the mahnweseneinrichtung table as four read-only columns built against this table,
 * with EinrichtungID as the auto-increment primary key.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
	public sealed class MahnweseneinrichtungTable : Table
	{
		public readonly TableColumn EinrichtungID;
		public readonly TableColumn bAutomatischArchivieren;
		public readonly TableColumn ArchivierenAb;
		public readonly TableColumn VersionHash;
		public MahnweseneinrichtungTable(string alias) : base("mahnweseneinrichtung", alias)
		{
			this.EinrichtungID = new TableColumn(this, "EinrichtungID");
			// Set after the column is created, so primaryKey is not null.
			this.primaryKey = this.EinrichtungID;
			this.autoInc = true;
			this.bAutomatischArchivieren = new TableColumn(this, "bAutomatischArchivieren");
			this.ArchivierenAb = new TableColumn(this, "ArchivierenAb");
			this.VersionHash = new TableColumn(this, "VersionHash");
		}
	}
}

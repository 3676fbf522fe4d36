/*
 * Maps the werkzeug_bild table, which has an auto-increment ID as its key and holds a WERKZEUGID
 * column next to the blobBild column.
 */
namespace Fenvito.Dal.Schema
{
	using DatabaseLibrary.Dal;

	public sealed class WerkzeugBildTable : Table
	{
		public readonly TableColumn WerkzeugBildID;
		public readonly TableColumn WerkzeugID;
		public readonly TableColumn BlobBild;

		public WerkzeugBildTable(string alias) : base("werkzeug_bild", alias)
		{
			this.WerkzeugBildID = new TableColumn(this, "WerkzeugBildID");
			this.primaryKey = this.WerkzeugBildID;
			this.autoInc = true;
			// Uses the same column name string as the key column in WerkzeugTable.
			this.WerkzeugID = new TableColumn(this, "WERKZEUGID");
			this.BlobBild = new TableColumn(this, "blobBild");
		}
	}
}

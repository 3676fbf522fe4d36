/*
 * Describes the mandantensprache table as six read-only columns owned by this table, with
 * MandantenspracheID as the auto-increment primary key.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
	public sealed class MandantenspracheTable : Table
	{
		public readonly TableColumn MandantenspracheID;
		public readonly TableColumn aBezeichnung;
		public readonly TableColumn SprachID;
		public readonly TableColumn Version;
		public readonly TableColumn aCultureName;
		public readonly TableColumn Iso6392b;
		public MandantenspracheTable(string alias) : base("mandantensprache", alias)
		{
			this.MandantenspracheID = new TableColumn(this, "MandantenspracheID");
			this.primaryKey = this.MandantenspracheID;
			this.autoInc = true;
			this.aBezeichnung = new TableColumn(this, "aBezeichnung");
			this.SprachID = new TableColumn(this, "SprachID");
			this.Version = new TableColumn(this, "Version");
			this.aCultureName = new TableColumn(this, "aCultureName");
			// The field Iso6392b is bound to the column "ISO639_2B", whose case and underscore
			// differ from the field name.
			this.Iso6392b = new TableColumn(this, "ISO639_2B");
		}
	}
}

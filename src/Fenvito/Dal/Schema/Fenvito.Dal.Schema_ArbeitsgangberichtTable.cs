/*
 * Describes the arbeitsgangbericht table as six read-only column fields, each built in the
 * constructor under a caller-supplied alias. Unlike the key-bearing tables, it assigns no
 * primaryKey and does not set autoInc, so both keep whatever value the base class leaves them
 * with.
 */
namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// table definitions for table arbeitsgangbericht
	/// </summary>
	public sealed class ArbeitsgangberichtTable : DatabaseLibrary.Dal.Table
	{
		public readonly DatabaseLibrary.Dal.TableColumn PPSBerichtID;
		public readonly DatabaseLibrary.Dal.TableColumn ArbeitsgangID;
		public readonly DatabaseLibrary.Dal.TableColumn KostenstelleID;
		public readonly DatabaseLibrary.Dal.TableColumn dateVon;
		public readonly DatabaseLibrary.Dal.TableColumn dateBis;
		public readonly DatabaseLibrary.Dal.TableColumn Eignorefix;

		public ArbeitsgangberichtTable(string alias)
		: base("arbeitsgangbericht", alias)
		{
			PPSBerichtID = new DatabaseLibrary.Dal.TableColumn(this, "PPSBerichtID");
			ArbeitsgangID = new DatabaseLibrary.Dal.TableColumn(this, "ArbeitsgangID");
			KostenstelleID = new DatabaseLibrary.Dal.TableColumn(this, "KostenstelleID");
			dateVon = new DatabaseLibrary.Dal.TableColumn(this, "dateVon");
			dateBis = new DatabaseLibrary.Dal.TableColumn(this, "dateBis");
			// Field Eignorefix maps to the all-lower-case string "eignorefix".
			Eignorefix = new DatabaseLibrary.Dal.TableColumn(this, "eignorefix");
		}
	}
}

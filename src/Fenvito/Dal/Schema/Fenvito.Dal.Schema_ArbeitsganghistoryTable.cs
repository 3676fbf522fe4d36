/*
 * Describes the arbeitsganghistory table with five read-only column fields. HistoryID is built
 * first, becomes the primary key, and is followed by the autoInc flag; the other four columns are
 * plain fields built after it.
 */
namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// table definitions for table arbeitsganghistory
	/// </summary>
	public sealed class ArbeitsganghistoryTable : DatabaseLibrary.Dal.Table
	{
		public readonly DatabaseLibrary.Dal.TableColumn HistoryID;
		public readonly DatabaseLibrary.Dal.TableColumn ArbeitsgangID;
		public readonly DatabaseLibrary.Dal.TableColumn UserID;
		public readonly DatabaseLibrary.Dal.TableColumn aMessage;
		public readonly DatabaseLibrary.Dal.TableColumn Timestamp;

		public ArbeitsganghistoryTable(string alias)
		: base("arbeitsganghistory", alias)
		{
			HistoryID = new DatabaseLibrary.Dal.TableColumn(this, "HISTORYID");
			this.primaryKey = HistoryID;
			this.autoInc = true;
			// This ArbeitsgangID field uses the upper-case string "ARBEITSGANGID", the same string
			// ArbeitsgangTable uses for its key.
			ArbeitsgangID = new DatabaseLibrary.Dal.TableColumn(this, "ARBEITSGANGID");
			UserID = new DatabaseLibrary.Dal.TableColumn(this, "USERID");
			aMessage = new DatabaseLibrary.Dal.TableColumn(this, "AMESSAGE");
			Timestamp = new DatabaseLibrary.Dal.TableColumn(this, "TIMESTAMP");
		}
	}
}

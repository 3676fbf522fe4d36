/*
 * Describes the arbeitshistorie table with six read-only column fields. HistorieID is built first,
 * set as the primary key, and followed by the autoInc flag.
 */
namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// table definitions for table arbeitshistorie
	/// </summary>
	public sealed class ArbeitshistorieTable : DatabaseLibrary.Dal.Table
	{
		public readonly DatabaseLibrary.Dal.TableColumn HistorieID;
		public readonly DatabaseLibrary.Dal.TableColumn dateAustritt;
		public readonly DatabaseLibrary.Dal.TableColumn dateEintritt;
		/// <summary>
		/// PersID and LeihArbID are separate columns with their own fields; ArbeitskraftTable also
		/// declares a PersID field mapped to the same string "PersID".
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn PersID;
		public readonly DatabaseLibrary.Dal.TableColumn LeihArbID;
		public readonly DatabaseLibrary.Dal.TableColumn eArt;

		public ArbeitshistorieTable(string alias)
		: base("arbeitshistorie", alias)
		{
			HistorieID = new DatabaseLibrary.Dal.TableColumn(this, "HistorieID");
			this.primaryKey = HistorieID;
			this.autoInc = true;
			dateAustritt = new DatabaseLibrary.Dal.TableColumn(this, "dateAustritt");
			dateEintritt = new DatabaseLibrary.Dal.TableColumn(this, "dateEintritt");
			PersID = new DatabaseLibrary.Dal.TableColumn(this, "PersID");
			LeihArbID = new DatabaseLibrary.Dal.TableColumn(this, "LeihArbID");
			eArt = new DatabaseLibrary.Dal.TableColumn(this, "eArt");
		}
	}
}

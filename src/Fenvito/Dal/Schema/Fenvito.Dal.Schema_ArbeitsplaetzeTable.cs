/*
 * Describes the arbeitsplaetze table with ten read-only column fields, all built in the
 * constructor with strings that match their field names letter for letter. ArbeitsplatzID becomes
 * the primary key, and autoInc is set right after it.
 */
namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// table definitions for table arbeitsplaetze
	/// </summary>
	public sealed class ArbeitsplaetzeTable : DatabaseLibrary.Dal.Table
	{
		public readonly DatabaseLibrary.Dal.TableColumn ArbeitsplatzID;
		public readonly DatabaseLibrary.Dal.TableColumn Nummer;
		public readonly DatabaseLibrary.Dal.TableColumn aMatchCode;
		public readonly DatabaseLibrary.Dal.TableColumn aBezeichnung;
		public readonly DatabaseLibrary.Dal.TableColumn BereicheID;
		public readonly DatabaseLibrary.Dal.TableColumn aRaum;
		public readonly DatabaseLibrary.Dal.TableColumn eStatus;
		public readonly DatabaseLibrary.Dal.TableColumn aBemerkung;
		public readonly DatabaseLibrary.Dal.TableColumn bMehrfachBelegbar;
		/// <summary>
		/// VersionHash here maps to "VersionHash", whereas ArbeitsgangTable's Versionhash field
		/// maps to "VERSIONHASH".
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn VersionHash;

		public ArbeitsplaetzeTable(string alias)
		: base("arbeitsplaetze", alias)
		{
			ArbeitsplatzID = new DatabaseLibrary.Dal.TableColumn(this, "ArbeitsplatzID");
			// Must follow the construction of ArbeitsplatzID; before that line the field is still
			// null.
			this.primaryKey = ArbeitsplatzID;
			this.autoInc = true;
			Nummer = new DatabaseLibrary.Dal.TableColumn(this, "Nummer");
			aMatchCode = new DatabaseLibrary.Dal.TableColumn(this, "aMatchCode");
			aBezeichnung = new DatabaseLibrary.Dal.TableColumn(this, "aBezeichnung");
			BereicheID = new DatabaseLibrary.Dal.TableColumn(this, "BereicheID");
			aRaum = new DatabaseLibrary.Dal.TableColumn(this, "aRaum");
			eStatus = new DatabaseLibrary.Dal.TableColumn(this, "eStatus");
			aBemerkung = new DatabaseLibrary.Dal.TableColumn(this, "aBemerkung");
			bMehrfachBelegbar = new DatabaseLibrary.Dal.TableColumn(this, "bMehrfachBelegbar");
			VersionHash = new DatabaseLibrary.Dal.TableColumn(this, "VersionHash");
		}
	}
}

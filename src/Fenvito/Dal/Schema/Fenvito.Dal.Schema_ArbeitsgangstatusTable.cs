/*
 * Describes the arbeitsgangstatus table to the data access layer with twenty-one read-only column
 * fields, all created in the constructor. ArbeitsgangstatusID is assigned as the primary key, and
 * autoInc is set before any other column is built. Six columns, from Positionen to Nacharbeit,
 * each have a companion with the same name plus WE. Every member of such a pair is its own field
 * with its own column string.
 */
namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// table definitions for table arbeitsgangstatus
	/// </summary>
	public sealed class ArbeitsgangstatusTable : DatabaseLibrary.Dal.Table
	{
		public readonly DatabaseLibrary.Dal.TableColumn ArbeitsgangstatusID;
		public readonly DatabaseLibrary.Dal.TableColumn PositionID;
		public readonly DatabaseLibrary.Dal.TableColumn MaschinenID;
		public readonly DatabaseLibrary.Dal.TableColumn ArbeitskraftID;
		public readonly DatabaseLibrary.Dal.TableColumn eStatus;
		public readonly DatabaseLibrary.Dal.TableColumn dateEintrag;
		/// <summary>
		/// Positionen through NacharbeitWE form six pairs, each base name followed directly by its
		/// WE companion, both here and in the constructor.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn Positionen;
		public readonly DatabaseLibrary.Dal.TableColumn PositionenWE;
		public readonly DatabaseLibrary.Dal.TableColumn Sollmenge;
		public readonly DatabaseLibrary.Dal.TableColumn SollmengeWE;
		public readonly DatabaseLibrary.Dal.TableColumn Istmenge;
		public readonly DatabaseLibrary.Dal.TableColumn IstmengeWE;
		public readonly DatabaseLibrary.Dal.TableColumn Ausschuss;
		public readonly DatabaseLibrary.Dal.TableColumn AusschussWE;
		public readonly DatabaseLibrary.Dal.TableColumn Mehrarbeit;
		public readonly DatabaseLibrary.Dal.TableColumn MehrarbeitWE;
		public readonly DatabaseLibrary.Dal.TableColumn Nacharbeit;
		public readonly DatabaseLibrary.Dal.TableColumn NacharbeitWE;
		public readonly DatabaseLibrary.Dal.TableColumn PoolSize;
		public readonly DatabaseLibrary.Dal.TableColumn bBDEEingabe;
		public readonly DatabaseLibrary.Dal.TableColumn AusschussgrundID;

		/// <summary>
		/// Passes the fixed name "arbeitsgangstatus" and the alias to the base. All twenty-one
		/// readonly fields get their only assignment here, in the same order as they are declared.
		/// </summary>
		public ArbeitsgangstatusTable(string alias)
		: base("arbeitsgangstatus", alias)
		{
			ArbeitsgangstatusID = new DatabaseLibrary.Dal.TableColumn(this, "ArbeitsgangstatusID");
			this.primaryKey = ArbeitsgangstatusID;
			this.autoInc = true;
			PositionID = new DatabaseLibrary.Dal.TableColumn(this, "PositionID");
			MaschinenID = new DatabaseLibrary.Dal.TableColumn(this, "MaschinenID");
			// ArbeitskraftID is the only column in this table whose string is upper-case
			// ("ARBEITSKRAFTID"); every other string keeps mixed case.
			ArbeitskraftID = new DatabaseLibrary.Dal.TableColumn(this, "ARBEITSKRAFTID");
			eStatus = new DatabaseLibrary.Dal.TableColumn(this, "eStatus");
			dateEintrag = new DatabaseLibrary.Dal.TableColumn(this, "dateEintrag");
			Positionen = new DatabaseLibrary.Dal.TableColumn(this, "Positionen");
			PositionenWE = new DatabaseLibrary.Dal.TableColumn(this, "PositionenWE");
			Sollmenge = new DatabaseLibrary.Dal.TableColumn(this, "Sollmenge");
			SollmengeWE = new DatabaseLibrary.Dal.TableColumn(this, "SollmengeWE");
			Istmenge = new DatabaseLibrary.Dal.TableColumn(this, "Istmenge");
			IstmengeWE = new DatabaseLibrary.Dal.TableColumn(this, "IstmengeWE");
			Ausschuss = new DatabaseLibrary.Dal.TableColumn(this, "Ausschuss");
			AusschussWE = new DatabaseLibrary.Dal.TableColumn(this, "AusschussWE");
			Mehrarbeit = new DatabaseLibrary.Dal.TableColumn(this, "Mehrarbeit");
			MehrarbeitWE = new DatabaseLibrary.Dal.TableColumn(this, "MehrarbeitWE");
			Nacharbeit = new DatabaseLibrary.Dal.TableColumn(this, "Nacharbeit");
			NacharbeitWE = new DatabaseLibrary.Dal.TableColumn(this, "NacharbeitWE");
			PoolSize = new DatabaseLibrary.Dal.TableColumn(this, "PoolSize");
			bBDEEingabe = new DatabaseLibrary.Dal.TableColumn(this, "bBDEEingabe");
			AusschussgrundID = new DatabaseLibrary.Dal.TableColumn(this, "AusschussgrundID");
		}
	}
}

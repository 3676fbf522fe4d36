/*
 * Describes the arbeitsgangberichttabelle table with eight read-only column fields, each created
 * in the constructor from the owning table and its column name. No primary key or autoInc flag is
 * set here, so the base class values apply.
 */
namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// table definitions for table arbeitsgangberichttabelle
	/// </summary>
	public sealed class ArbeitsgangberichttabelleTable : DatabaseLibrary.Dal.Table
	{
		public readonly DatabaseLibrary.Dal.TableColumn PPSBerichtID;
		public readonly DatabaseLibrary.Dal.TableColumn LaufendeNummer;
		public readonly DatabaseLibrary.Dal.TableColumn Formatierung;
		/// <summary>
		/// aSpalte1 through aSpalte4 are four separate columns with consecutive numbered names, and
		/// each has its own constructor call.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn aSpalte1;
		public readonly DatabaseLibrary.Dal.TableColumn aSpalte2;
		public readonly DatabaseLibrary.Dal.TableColumn aSpalte3;
		public readonly DatabaseLibrary.Dal.TableColumn aSpalte4;
		public readonly DatabaseLibrary.Dal.TableColumn Wert;

		public ArbeitsgangberichttabelleTable(string alias)
		: base("arbeitsgangberichttabelle", alias)
		{
			PPSBerichtID = new DatabaseLibrary.Dal.TableColumn(this, "PPSBerichtID");
			LaufendeNummer = new DatabaseLibrary.Dal.TableColumn(this, "LaufendeNummer");
			Formatierung = new DatabaseLibrary.Dal.TableColumn(this, "Formatierung");
			aSpalte1 = new DatabaseLibrary.Dal.TableColumn(this, "aSpalte1");
			aSpalte2 = new DatabaseLibrary.Dal.TableColumn(this, "aSpalte2");
			aSpalte3 = new DatabaseLibrary.Dal.TableColumn(this, "aSpalte3");
			aSpalte4 = new DatabaseLibrary.Dal.TableColumn(this, "aSpalte4");
			// Wert here maps to "Wert", whereas the Wert field of ArbeitsgangTable maps to "wert".
			Wert = new DatabaseLibrary.Dal.TableColumn(this, "Wert");
		}
	}
}

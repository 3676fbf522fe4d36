/*
 * Describes the arbeitskraft table with eighteen read-only column fields, built in the constructor
 * under a caller-supplied alias. ArbeitskraftID is the primary key: it is assigned right after it
 * is built, and autoInc is set on the next line. PersID, LeiharbeiterID, LieferantID,
 * RessourcenHeaderID, EinheitLohnID and bLeitstand keep mixed-case strings, while all other column
 * strings are upper-case.
 */
namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// table definitions for table arbeitskraft
	/// </summary>
	public sealed class ArbeitskraftTable : DatabaseLibrary.Dal.Table
	{
		public readonly DatabaseLibrary.Dal.TableColumn ArbeitskraftID;
		public readonly DatabaseLibrary.Dal.TableColumn PersID;
		public readonly DatabaseLibrary.Dal.TableColumn LeiharbeiterID;
		public readonly DatabaseLibrary.Dal.TableColumn LieferantID;
		/// <summary>
		/// Field UntertypID (lower-case t) maps to "UNTERTYPID", while ArbeitsgangTable spells its
		/// field UnterTypID.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn UntertypID;
		public readonly DatabaseLibrary.Dal.TableColumn TeamID;
		public readonly DatabaseLibrary.Dal.TableColumn EinsatzortID;
		public readonly DatabaseLibrary.Dal.TableColumn DetailID;
		public readonly DatabaseLibrary.Dal.TableColumn RessourcenHeaderID;
		public readonly DatabaseLibrary.Dal.TableColumn aBemerkung;
		/// <summary>
		/// aBemerkung and aBemerkunghistory are two separate columns; nothing in this class links
		/// their values.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn aBemerkunghistory;
		public readonly DatabaseLibrary.Dal.TableColumn fpVkfaktor;
		public readonly DatabaseLibrary.Dal.TableColumn fpLohnkosten;
		public readonly DatabaseLibrary.Dal.TableColumn fpVkpreis;
		public readonly DatabaseLibrary.Dal.TableColumn KostentraegerID;
		public readonly DatabaseLibrary.Dal.TableColumn KostenstelleID;
		public readonly DatabaseLibrary.Dal.TableColumn EinheitLohnID;
		public readonly DatabaseLibrary.Dal.TableColumn bLeitstand;

		public ArbeitskraftTable(string alias)
		: base("arbeitskraft", alias)
		{
			ArbeitskraftID = new DatabaseLibrary.Dal.TableColumn(this, "ARBEITSKRAFTID");
			// The key is assigned only after ArbeitskraftID exists, so primaryKey never receives
			// an unassigned null field.
			this.primaryKey = ArbeitskraftID;
			this.autoInc = true;
			PersID = new DatabaseLibrary.Dal.TableColumn(this, "PersID");
			LeiharbeiterID = new DatabaseLibrary.Dal.TableColumn(this, "LeiharbeiterID");
			LieferantID = new DatabaseLibrary.Dal.TableColumn(this, "LieferantID");
			UntertypID = new DatabaseLibrary.Dal.TableColumn(this, "UNTERTYPID");
			TeamID = new DatabaseLibrary.Dal.TableColumn(this, "TEAMID");
			EinsatzortID = new DatabaseLibrary.Dal.TableColumn(this, "EINSATZORTID");
			DetailID = new DatabaseLibrary.Dal.TableColumn(this, "DETAILID");
			RessourcenHeaderID = new DatabaseLibrary.Dal.TableColumn(this, "RessourcenHeaderID");
			aBemerkung = new DatabaseLibrary.Dal.TableColumn(this, "ABEMERKUNG");
			aBemerkunghistory = new DatabaseLibrary.Dal.TableColumn(this, "ABEMERKUNGHISTORY");
			fpVkfaktor = new DatabaseLibrary.Dal.TableColumn(this, "FPVKFAKTOR");
			fpLohnkosten = new DatabaseLibrary.Dal.TableColumn(this, "FPLOHNKOSTEN");
			fpVkpreis = new DatabaseLibrary.Dal.TableColumn(this, "FPVKPREIS");
			KostentraegerID = new DatabaseLibrary.Dal.TableColumn(this, "KOSTENTRAEGERID");
			KostenstelleID = new DatabaseLibrary.Dal.TableColumn(this, "KOSTENSTELLEID");
			EinheitLohnID = new DatabaseLibrary.Dal.TableColumn(this, "EinheitLohnID");
			bLeitstand = new DatabaseLibrary.Dal.TableColumn(this, "bLeitstand");
		}
	}
}

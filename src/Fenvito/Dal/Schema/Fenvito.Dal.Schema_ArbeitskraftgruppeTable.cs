/*
 * Describes the arbeitskraftgruppe table through nine read-only column fields.
 * ArbeitskraftgruppenID is built first, assigned as the primary key, and followed by setting
 * autoInc. Its key string is "ARBEITSKRAFTGRUPPENID", with GRUPPEN, while the table name passed to
 * the base is "arbeitskraftgruppe".
 */
namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// table definitions for table arbeitskraftgruppe
	/// </summary>
	public sealed class ArbeitskraftgruppeTable : DatabaseLibrary.Dal.Table
	{
		public readonly DatabaseLibrary.Dal.TableColumn ArbeitskraftgruppenID;
		public readonly DatabaseLibrary.Dal.TableColumn RessourcenHeaderID;
		public readonly DatabaseLibrary.Dal.TableColumn fpProduktivitat;
		public readonly DatabaseLibrary.Dal.TableColumn fpSolloutput;
		public readonly DatabaseLibrary.Dal.TableColumn fpIstoutput;
		public readonly DatabaseLibrary.Dal.TableColumn OrganisationsebeneID;
		public readonly DatabaseLibrary.Dal.TableColumn aBemerkung;
		public readonly DatabaseLibrary.Dal.TableColumn aBemerkunghistory;
		public readonly DatabaseLibrary.Dal.TableColumn eStatus;

		public ArbeitskraftgruppeTable(string alias)
		: base("arbeitskraftgruppe", alias)
		{
			ArbeitskraftgruppenID = new DatabaseLibrary.Dal.TableColumn(this, "ARBEITSKRAFTGRUPPENID");
			this.primaryKey = ArbeitskraftgruppenID;
			this.autoInc = true;
			// RessourcenHeaderID keeps its mixed-case string here, as it does in
			// ArbeitskraftTable; eStatus is the only other mixed-case string in this class.
			RessourcenHeaderID = new DatabaseLibrary.Dal.TableColumn(this, "RessourcenHeaderID");
			fpProduktivitat = new DatabaseLibrary.Dal.TableColumn(this, "FPPRODUKTIVITAT");
			fpSolloutput = new DatabaseLibrary.Dal.TableColumn(this, "FPSOLLOUTPUT");
			fpIstoutput = new DatabaseLibrary.Dal.TableColumn(this, "FPISTOUTPUT");
			OrganisationsebeneID = new DatabaseLibrary.Dal.TableColumn(this, "ORGANISATIONSEBENEID");
			aBemerkung = new DatabaseLibrary.Dal.TableColumn(this, "ABEMERKUNG");
			aBemerkunghistory = new DatabaseLibrary.Dal.TableColumn(this, "ABEMERKUNGHISTORY");
			eStatus = new DatabaseLibrary.Dal.TableColumn(this, "eStatus");
		}
	}
}

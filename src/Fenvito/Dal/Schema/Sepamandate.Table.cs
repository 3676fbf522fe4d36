/*
 * Describes the sepamandate table under a caller-given alias, with four columns and MandatID as
 * the key column with the autoInc flag set to true.
 */
namespace Fenvito.Dal.Schema
{
	public sealed class SepamandateTable : DatabaseLibrary.Dal.Table
	{
		#region properties

		public readonly DatabaseLibrary.Dal.TableColumn MandatID;
		public readonly DatabaseLibrary.Dal.TableColumn KundenID;
		public readonly DatabaseLibrary.Dal.TableColumn dateUnterschrift;
		public readonly DatabaseLibrary.Dal.TableColumn aBemerkungen;
		#endregion properties
		public SepamandateTable(string alias)
			: base("sepamandate",alias)
		{

			// ReSharper disable DoNotCallOverridableMethodsInConstructor

			this.MandatID = new DatabaseLibrary.Dal.TableColumn(this,"MandatID");
			// Set after MandatID is built, so the key is that column and not null.
			this.primaryKey = this.MandatID;
			this.autoInc = true;
			// KundenID is a plain column; no link to another table is declared here.
			this.KundenID = new DatabaseLibrary.Dal.TableColumn(this,"KundenID");
			this.dateUnterschrift = new DatabaseLibrary.Dal.TableColumn(this,"dateUnterschrift");
			this.aBemerkungen = new DatabaseLibrary.Dal.TableColumn(this,"aBemerkungen");
			// ReSharper restore DoNotCallOverridableMethodsInConstructor
		}

	}
}

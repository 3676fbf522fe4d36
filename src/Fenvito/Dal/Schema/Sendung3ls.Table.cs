/*
 * Describes the sendung3ls table under a caller-given alias, with fourteen columns and
 * Sendung3lsid as the key column with the autoInc flag set to true. It also carries a Sendung3id
 * column under the same name as the key of Sendung3Table, declared here as a plain column.
 */
namespace Fenvito.Dal.Schema
{
	public sealed class Sendung3lsTable : DatabaseLibrary.Dal.Table
	{
		#region properties

		public readonly DatabaseLibrary.Dal.TableColumn Sendung3lsid;
		public readonly DatabaseLibrary.Dal.TableColumn Sendung3id;
		public readonly DatabaseLibrary.Dal.TableColumn Alsnummer;
		public readonly DatabaseLibrary.Dal.TableColumn Avdacode;
		public readonly DatabaseLibrary.Dal.TableColumn Alagerkunde;
		public readonly DatabaseLibrary.Dal.TableColumn Azeichenkunde;
		/// <summary>
		/// The five address columns from aLandname to aOrt keep mixed-case strings and lower-case
		/// initial field names. The other columns use capitalised fields and all lower-case
		/// strings.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn aLandname;
		public readonly DatabaseLibrary.Dal.TableColumn aPostfach;
		public readonly DatabaseLibrary.Dal.TableColumn aStrasse;
		public readonly DatabaseLibrary.Dal.TableColumn aPLZ;
		public readonly DatabaseLibrary.Dal.TableColumn aOrt;
		public readonly DatabaseLibrary.Dal.TableColumn Versandart;
		public readonly DatabaseLibrary.Dal.TableColumn Azusatz;
		public readonly DatabaseLibrary.Dal.TableColumn Egedruckt;
		#endregion properties
		public Sendung3lsTable(string alias)
			: base("sendung3ls",alias)
		{

			// ReSharper disable DoNotCallOverridableMethodsInConstructor

			this.Sendung3lsid = new DatabaseLibrary.Dal.TableColumn(this,"sendung3lsid");
			// Assigned after Sendung3lsid is built, so it holds that column rather than null.
			this.primaryKey = this.Sendung3lsid;
			this.autoInc = true;
			// A separate column object from Sendung3Table.Sendung3id, bound to this table even
			// though the name string is the same.
			this.Sendung3id = new DatabaseLibrary.Dal.TableColumn(this,"sendung3id");
			this.Alsnummer = new DatabaseLibrary.Dal.TableColumn(this,"alsnummer");
			this.Avdacode = new DatabaseLibrary.Dal.TableColumn(this,"avdacode");
			this.Alagerkunde = new DatabaseLibrary.Dal.TableColumn(this,"alagerkunde");
			this.Azeichenkunde = new DatabaseLibrary.Dal.TableColumn(this,"azeichenkunde");
			this.aLandname = new DatabaseLibrary.Dal.TableColumn(this,"aLandname");
			this.aPostfach = new DatabaseLibrary.Dal.TableColumn(this,"aPostfach");
			this.aStrasse = new DatabaseLibrary.Dal.TableColumn(this,"aStrasse");
			this.aPLZ = new DatabaseLibrary.Dal.TableColumn(this,"aPLZ");
			this.aOrt = new DatabaseLibrary.Dal.TableColumn(this,"aOrt");
			this.Versandart = new DatabaseLibrary.Dal.TableColumn(this,"versandart");
			this.Azusatz = new DatabaseLibrary.Dal.TableColumn(this,"azusatz");
			this.Egedruckt = new DatabaseLibrary.Dal.TableColumn(this,"egedruckt");
			// ReSharper restore DoNotCallOverridableMethodsInConstructor
		}

	}
}

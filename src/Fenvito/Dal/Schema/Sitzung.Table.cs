/*
 * Describes the sitzung table under a caller-given alias, with ten columns bound to this instance
 * and SitzungID as the key column. Unlike the other keyed tables in this schema, the constructor
 * sets primaryKey but never assigns autoInc, so that flag stays at whatever the base Table sets.
 */
namespace Fenvito.Dal.Schema
{
	public sealed class SitzungTable : DatabaseLibrary.Dal.Table
	{
		#region properties

		public readonly DatabaseLibrary.Dal.TableColumn SitzungID;
		public readonly DatabaseLibrary.Dal.TableColumn aBezeichnung;
		public readonly DatabaseLibrary.Dal.TableColumn dateAnfang;
		public readonly DatabaseLibrary.Dal.TableColumn dateEnde;
		public readonly DatabaseLibrary.Dal.TableColumn bAktiv;
		public readonly DatabaseLibrary.Dal.TableColumn AnfangBearbeiterID;
		public readonly DatabaseLibrary.Dal.TableColumn EndeBearbeiterID;
		public readonly DatabaseLibrary.Dal.TableColumn Nummer;
		public readonly DatabaseLibrary.Dal.TableColumn PeriodeID;
		public readonly DatabaseLibrary.Dal.TableColumn VersionHash;
		#endregion properties
		public SitzungTable(string alias)
			: base("sitzung",alias)
		{

			// ReSharper disable DoNotCallOverridableMethodsInConstructor

			this.SitzungID = new DatabaseLibrary.Dal.TableColumn(this,"SitzungID");
			// Set straight after SitzungID is built; no autoInc assignment follows, unlike the
			// other keyed tables here.
			this.primaryKey = this.SitzungID;
			this.aBezeichnung = new DatabaseLibrary.Dal.TableColumn(this,"aBezeichnung");
			this.dateAnfang = new DatabaseLibrary.Dal.TableColumn(this,"dateAnfang");
			this.dateEnde = new DatabaseLibrary.Dal.TableColumn(this,"dateEnde");
			this.bAktiv = new DatabaseLibrary.Dal.TableColumn(this,"bAktiv");
			// AnfangBearbeiterID and EndeBearbeiterID are two separate columns; nothing here ties
			// them to each other or to another table.
			this.AnfangBearbeiterID = new DatabaseLibrary.Dal.TableColumn(this,"AnfangBearbeiterID");
			this.EndeBearbeiterID = new DatabaseLibrary.Dal.TableColumn(this,"EndeBearbeiterID");
			this.Nummer = new DatabaseLibrary.Dal.TableColumn(this,"Nummer");
			this.PeriodeID = new DatabaseLibrary.Dal.TableColumn(this,"PeriodeID");
			this.VersionHash = new DatabaseLibrary.Dal.TableColumn(this,"VersionHash");
			// ReSharper restore DoNotCallOverridableMethodsInConstructor
		}

	}
}

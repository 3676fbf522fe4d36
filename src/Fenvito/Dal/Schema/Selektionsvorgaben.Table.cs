/*
 * Describes the selektionsvorgaben table under a caller-given alias, with nine columns,
 * SelektionsvorgabeID as the key column and the autoInc flag set to true. Field names and the
 * column strings passed to TableColumn are separate: the C# field is SelektionsvorgabeID while its
 * column string is all upper case.
 */
namespace Fenvito.Dal.Schema
{
	public sealed class SelektionsvorgabenTable : DatabaseLibrary.Dal.Table
	{
		#region properties

		public readonly DatabaseLibrary.Dal.TableColumn SelektionsvorgabeID;
		public readonly DatabaseLibrary.Dal.TableColumn aName;
		public readonly DatabaseLibrary.Dal.TableColumn eArt;
		public readonly DatabaseLibrary.Dal.TableColumn fpVon;
		public readonly DatabaseLibrary.Dal.TableColumn fpBis;
		public readonly DatabaseLibrary.Dal.TableColumn eVerknuepfung;
		public readonly DatabaseLibrary.Dal.TableColumn bAlleLager;
		public readonly DatabaseLibrary.Dal.TableColumn aVon;
		public readonly DatabaseLibrary.Dal.TableColumn aBis;
		#endregion properties
		public SelektionsvorgabenTable(string alias)
			: base("selektionsvorgaben",alias)
		{

			// ReSharper disable DoNotCallOverridableMethodsInConstructor

			this.SelektionsvorgabeID = new DatabaseLibrary.Dal.TableColumn(this,"SELEKTIONSVORGABEID");
			// Set right after the key column is built; assigning it earlier would store null
			// because the readonly field is still unassigned at that point.
			this.primaryKey = this.SelektionsvorgabeID;
			this.autoInc = true;
			this.aName = new DatabaseLibrary.Dal.TableColumn(this,"aName");
			this.eArt = new DatabaseLibrary.Dal.TableColumn(this,"eArt");
			this.fpVon = new DatabaseLibrary.Dal.TableColumn(this,"fpVon");
			this.fpBis = new DatabaseLibrary.Dal.TableColumn(this,"fpBis");
			this.eVerknuepfung = new DatabaseLibrary.Dal.TableColumn(this,"eVerknuepfung");
			this.bAlleLager = new DatabaseLibrary.Dal.TableColumn(this,"bAlleLager");
			this.aVon = new DatabaseLibrary.Dal.TableColumn(this,"aVon");
			this.aBis = new DatabaseLibrary.Dal.TableColumn(this,"aBis");
			// ReSharper restore DoNotCallOverridableMethodsInConstructor
		}

	}
}

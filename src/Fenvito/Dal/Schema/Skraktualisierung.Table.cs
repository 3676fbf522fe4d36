/*
 * Describes the skraktualisierung table under a caller-given alias, with four columns and Id as
 * the key column with the autoInc flag set to true.
 */
namespace Fenvito.Dal.Schema
{
	public sealed class SkraktualisierungTable : DatabaseLibrary.Dal.Table
	{
		#region properties

		public readonly DatabaseLibrary.Dal.TableColumn Id;
		public readonly DatabaseLibrary.Dal.TableColumn Bezeichnung;
		public readonly DatabaseLibrary.Dal.TableColumn Jahr;
		public readonly DatabaseLibrary.Dal.TableColumn AktualisierungsDatum;
		#endregion properties
		public SkraktualisierungTable(string alias)
			: base("skraktualisierung",alias)
		{

			// ReSharper disable DoNotCallOverridableMethodsInConstructor

			this.Id = new DatabaseLibrary.Dal.TableColumn(this,"ID");
			// The field is named Id while the column string is upper-case ID; code refers to the
			// field, and the string is handed to TableColumn as it stands.
			this.primaryKey = this.Id;
			this.autoInc = true;
			this.Bezeichnung = new DatabaseLibrary.Dal.TableColumn(this,"Bezeichnung");
			this.Jahr = new DatabaseLibrary.Dal.TableColumn(this,"Jahr");
			this.AktualisierungsDatum = new DatabaseLibrary.Dal.TableColumn(this,"AktualisierungsDatum");
			// ReSharper restore DoNotCallOverridableMethodsInConstructor
		}

	}
}

/*
 * Describes the schriftarten table under a caller-given alias. FontID is the key column, the
 * autoInc flag is set to true, and there is one further column, aFontname.
 */
namespace Fenvito.Dal.Schema
{
	public sealed class SchriftartenTable : DatabaseLibrary.Dal.Table
	{
		#region properties

		public readonly DatabaseLibrary.Dal.TableColumn FontID;
		public readonly DatabaseLibrary.Dal.TableColumn aFontname;
		#endregion properties
		public SchriftartenTable(string alias)
			: base("schriftarten",alias)
		{

			// ReSharper disable DoNotCallOverridableMethodsInConstructor

			this.FontID = new DatabaseLibrary.Dal.TableColumn(this,"FontID");
			this.primaryKey = this.FontID;
			this.autoInc = true;
			this.aFontname = new DatabaseLibrary.Dal.TableColumn(this,"aFontname");
			// ReSharper restore DoNotCallOverridableMethodsInConstructor
		}

	}
}

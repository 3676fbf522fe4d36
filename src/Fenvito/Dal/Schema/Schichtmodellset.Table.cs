/*
 * Describes the schichtmodellset table, which has a single column, SchichtModellSetID. That column
 * is both the key column and the only field, and the autoInc flag is set to true.
 */
namespace Fenvito.Dal.Schema
{
	public sealed class SchichtmodellsetTable : DatabaseLibrary.Dal.Table
	{
		#region properties

		public readonly DatabaseLibrary.Dal.TableColumn SchichtModellSetID;
		#endregion properties
		public SchichtmodellsetTable(string alias)
			: base("schichtmodellset",alias)
		{

			// ReSharper disable DoNotCallOverridableMethodsInConstructor

			this.SchichtModellSetID = new DatabaseLibrary.Dal.TableColumn(this,"SchichtModellSetID");
			this.primaryKey = this.SchichtModellSetID;
			this.autoInc = true;
			// ReSharper restore DoNotCallOverridableMethodsInConstructor
		}

	}
}

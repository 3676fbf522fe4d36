/*
 * Describes the sequencers table under a caller-given alias, with four columns and Id as the key
 * column with the autoInc flag set to true.
 */
namespace Fenvito.Dal.Schema
{
	public sealed class SequencersTable : DatabaseLibrary.Dal.Table
	{
		#region properties

		public readonly DatabaseLibrary.Dal.TableColumn Id;
		public readonly DatabaseLibrary.Dal.TableColumn Name;
		public readonly DatabaseLibrary.Dal.TableColumn ValueI32;
		public readonly DatabaseLibrary.Dal.TableColumn ValueI64;
		#endregion properties
		public SequencersTable(string alias)
			: base("sequencers",alias)
		{

			// ReSharper disable DoNotCallOverridableMethodsInConstructor

			this.Id = new DatabaseLibrary.Dal.TableColumn(this,"ID");
			this.primaryKey = this.Id;
			this.autoInc = true;
			this.Name = new DatabaseLibrary.Dal.TableColumn(this,"Name");
			// Field names drop the underscore: ValueI32 and ValueI64 map to the column strings
			// Value_I32 and Value_I64.
			this.ValueI32 = new DatabaseLibrary.Dal.TableColumn(this,"Value_I32");
			this.ValueI64 = new DatabaseLibrary.Dal.TableColumn(this,"Value_I64");
			// ReSharper restore DoNotCallOverridableMethodsInConstructor
		}

	}
}

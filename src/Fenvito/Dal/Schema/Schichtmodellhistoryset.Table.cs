/*
 * Describes the schichtmodellhistoryset table for query building. Each instance passes the table
 * name and a caller-chosen alias to the base Table and creates nine column objects, each bound to
 * this instance by its column name. SchichtModellHistorySetID is the key column, and the autoInc
 * flag is set to true.
 */
namespace Fenvito.Dal.Schema
{
	public sealed class SchichtmodellhistorysetTable : DatabaseLibrary.Dal.Table
	{
		#region properties

		public readonly DatabaseLibrary.Dal.TableColumn SchichtModellHistorySetID;
		public readonly DatabaseLibrary.Dal.TableColumn SchichtModellSetID;
		public readonly DatabaseLibrary.Dal.TableColumn SchichtModellID;
		public readonly DatabaseLibrary.Dal.TableColumn Eintrittsdatum;
		public readonly DatabaseLibrary.Dal.TableColumn Austrittsdatum;
		public readonly DatabaseLibrary.Dal.TableColumn DateAenderung;
		public readonly DatabaseLibrary.Dal.TableColumn AnfangsSchichtID;
		public readonly DatabaseLibrary.Dal.TableColumn ArbeitsplatzID;
		public readonly DatabaseLibrary.Dal.TableColumn Color;
		#endregion properties
		/// <summary>
		/// Each call builds fresh column objects bound to the new instance, so two instances with
		/// different aliases never share a column object.
		/// </summary>
		public SchichtmodellhistorysetTable(string alias)
			: base("schichtmodellhistoryset",alias)
		{

			// ReSharper disable DoNotCallOverridableMethodsInConstructor

			this.SchichtModellHistorySetID = new DatabaseLibrary.Dal.TableColumn(this,"SchichtModellHistorySetID");
			// Assigned only after the SchichtModellHistorySetID column exists, so primaryKey
			// refers to that same object rather than to null.
			this.primaryKey = this.SchichtModellHistorySetID;
			this.autoInc = true;
			this.SchichtModellSetID = new DatabaseLibrary.Dal.TableColumn(this,"SchichtModellSetID");
			this.SchichtModellID = new DatabaseLibrary.Dal.TableColumn(this,"SchichtModellID");
			this.Eintrittsdatum = new DatabaseLibrary.Dal.TableColumn(this,"Eintrittsdatum");
			this.Austrittsdatum = new DatabaseLibrary.Dal.TableColumn(this,"Austrittsdatum");
			this.DateAenderung = new DatabaseLibrary.Dal.TableColumn(this,"DateAenderung");
			this.AnfangsSchichtID = new DatabaseLibrary.Dal.TableColumn(this,"AnfangsSchichtID");
			this.ArbeitsplatzID = new DatabaseLibrary.Dal.TableColumn(this,"ArbeitsplatzID");
			this.Color = new DatabaseLibrary.Dal.TableColumn(this,"Color");
			// ReSharper restore DoNotCallOverridableMethodsInConstructor
		}

	}
}

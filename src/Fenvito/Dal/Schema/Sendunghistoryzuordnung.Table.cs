/*
 * Describes the sendunghistoryzuordnung table under a caller-given alias, with two columns,
 * HistoryID and SendungID. It assigns neither primaryKey nor autoInc, so both stay as the base
 * Table sets them.
 */
namespace Fenvito.Dal.Schema
{
	public sealed class SendunghistoryzuordnungTable : DatabaseLibrary.Dal.Table
	{
		#region properties

		public readonly DatabaseLibrary.Dal.TableColumn HistoryID;
		public readonly DatabaseLibrary.Dal.TableColumn SendungID;
		#endregion properties
		public SendunghistoryzuordnungTable(string alias)
			: base("sendunghistoryzuordnung",alias)
		{

			// ReSharper disable DoNotCallOverridableMethodsInConstructor

			this.HistoryID = new DatabaseLibrary.Dal.TableColumn(this,"HistoryID");
			this.SendungID = new DatabaseLibrary.Dal.TableColumn(this,"SendungID");
			// ReSharper restore DoNotCallOverridableMethodsInConstructor
		}

	}
}

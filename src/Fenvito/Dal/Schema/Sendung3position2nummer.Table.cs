/*
 * Describes the sendung3position2nummer table under a caller-given alias, with six columns and no
 * primaryKey or autoInc assignment. Sendung3positionid shares its name with the key column of
 * Sendung3positionTable but is a plain column here.
 */
namespace Fenvito.Dal.Schema
{
	public sealed class Sendung3position2nummerTable : DatabaseLibrary.Dal.Table
	{
		#region properties

		public readonly DatabaseLibrary.Dal.TableColumn Sendung3positionid;
		public readonly DatabaseLibrary.Dal.TableColumn Azeichnungsnummer;
		public readonly DatabaseLibrary.Dal.TableColumn Achargennummer;
		public readonly DatabaseLibrary.Dal.TableColumn Aseriennummer;
		public readonly DatabaseLibrary.Dal.TableColumn Fpmenge;
		public readonly DatabaseLibrary.Dal.TableColumn Aversionsnummer;
		#endregion properties
		public Sendung3position2nummerTable(string alias)
			: base("sendung3position2nummer",alias)
		{

			// ReSharper disable DoNotCallOverridableMethodsInConstructor

			this.Sendung3positionid = new DatabaseLibrary.Dal.TableColumn(this,"sendung3positionid");
			this.Azeichnungsnummer = new DatabaseLibrary.Dal.TableColumn(this,"azeichnungsnummer");
			this.Achargennummer = new DatabaseLibrary.Dal.TableColumn(this,"achargennummer");
			this.Aseriennummer = new DatabaseLibrary.Dal.TableColumn(this,"aseriennummer");
			this.Aversionsnummer = new DatabaseLibrary.Dal.TableColumn(this,"aversionsnummer");
			// Built after Aversionsnummer although declared before it; the order of assignment
			// does not change which readonly field holds which column.
			this.Fpmenge = new DatabaseLibrary.Dal.TableColumn(this,"fpmenge");
			// ReSharper restore DoNotCallOverridableMethodsInConstructor
		}

	}
}

/*
 * Maps the einheit table: EinheitID is the autoInc primary key, and aBez, PpsEinheitID and
 * eEinheitModus are ordinary columns of this instance.
 */
namespace Fenvito.Dal.Schema
{
    public sealed class EinheitTable : DatabaseLibrary.Dal.Table
    {
		public readonly DatabaseLibrary.Dal.TableColumn EinheitID;

		public readonly DatabaseLibrary.Dal.TableColumn aBez;

		public readonly DatabaseLibrary.Dal.TableColumn PpsEinheitID;

		public readonly DatabaseLibrary.Dal.TableColumn eEinheitModus;


		public EinheitTable(string @alias)
			: base(@"einheit", @alias)
		{
            EinheitID = new DatabaseLibrary.Dal.TableColumn(this, @"EinheitID");

            primaryKey = EinheitID;
            autoInc = true;

			aBez = new DatabaseLibrary.Dal.TableColumn(this, @"aBez");
			// PpsEinheitID is not the key; only EinheitID is assigned to primaryKey.
			PpsEinheitID = new DatabaseLibrary.Dal.TableColumn(this, @"PpsEinheitID");
			eEinheitModus = new DatabaseLibrary.Dal.TableColumn(this, @"eEinheitModus");
		}
	}
}

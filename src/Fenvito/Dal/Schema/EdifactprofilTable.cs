/*
 * Maps the edifactprofil table: four columns on this instance, with EDIFACTPROFILID as the autoInc
 * primary key and ANAME, ATYP and BLOBPROFIL as ordinary columns.
 */
namespace Fenvito.Dal.Schema
{
    public sealed class EdifactprofilTable : DatabaseLibrary.Dal.Table
    {
		public readonly DatabaseLibrary.Dal.TableColumn EdifactprofilID;

		public readonly DatabaseLibrary.Dal.TableColumn aName;

		public readonly DatabaseLibrary.Dal.TableColumn aTyp;

		public readonly DatabaseLibrary.Dal.TableColumn bLobprofil;


		public EdifactprofilTable(string @alias)
			: base(@"edifactprofil", @alias)
		{
            EdifactprofilID = new DatabaseLibrary.Dal.TableColumn(this, @"EDIFACTPROFILID");

            primaryKey = EdifactprofilID;
            autoInc = true;

			// The fields are readonly, so these columns can only be assigned here in the
			// constructor.
			aName = new DatabaseLibrary.Dal.TableColumn(this, @"ANAME");
			aTyp = new DatabaseLibrary.Dal.TableColumn(this, @"ATYP");
			bLobprofil = new DatabaseLibrary.Dal.TableColumn(this, @"BLOBPROFIL");
		}
	}
}

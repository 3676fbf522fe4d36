/*
 * Maps the edifactmessage table. The alias given to the constructor goes to the base together with
 * the fixed table name. Four columns are then bound to this instance, and EDIFACTMESSAGESID
 * becomes the primary key with autoInc set.
 */
namespace Fenvito.Dal.Schema
{
    public sealed class EdifactmessageTable : DatabaseLibrary.Dal.Table
    {
		public readonly DatabaseLibrary.Dal.TableColumn EdifactmessagesID;

		public readonly DatabaseLibrary.Dal.TableColumn aTyp;

		public readonly DatabaseLibrary.Dal.TableColumn aVersion;

		public readonly DatabaseLibrary.Dal.TableColumn bLobmessage;


		public EdifactmessageTable(string @alias)
			: base(@"edifactmessage", @alias)
		{
            EdifactmessagesID = new DatabaseLibrary.Dal.TableColumn(this, @"EDIFACTMESSAGESID");

            primaryKey = EdifactmessagesID;
            autoInc = true;

			aTyp = new DatabaseLibrary.Dal.TableColumn(this, @"ATYP");
			aVersion = new DatabaseLibrary.Dal.TableColumn(this, @"AVERSION");
			bLobmessage = new DatabaseLibrary.Dal.TableColumn(this, @"BLOBMESSAGE");
		}
	}
}

/*
 * Maps the edifactqualifier table: the constructor binds EDIFACTQUALIFIERID as the autoInc primary
 * key, then AVERSION, ACODE and BLOBQUALIFIER, all owned by this instance.
 */
namespace Fenvito.Dal.Schema
{
    public sealed class EdifactqualifierTable : DatabaseLibrary.Dal.Table
    {
		public readonly DatabaseLibrary.Dal.TableColumn EdifactqualifierID;

		public readonly DatabaseLibrary.Dal.TableColumn aVersion;

		public readonly DatabaseLibrary.Dal.TableColumn aCode;

		public readonly DatabaseLibrary.Dal.TableColumn bLobqualifier;


		public EdifactqualifierTable(string @alias)
			: base(@"edifactqualifier", @alias)
		{
            EdifactqualifierID = new DatabaseLibrary.Dal.TableColumn(this, @"EDIFACTQUALIFIERID");

            // The key is set between building the key column and building the other columns, so
            // EdifactqualifierID must already be constructed.
            primaryKey = EdifactqualifierID;
            autoInc = true;

			aVersion = new DatabaseLibrary.Dal.TableColumn(this, @"AVERSION");
			aCode = new DatabaseLibrary.Dal.TableColumn(this, @"ACODE");
			bLobqualifier = new DatabaseLibrary.Dal.TableColumn(this, @"BLOBQUALIFIER");
		}
	}
}

/*
 * Maps the edifactsegment table: EDIFACTSEGMENTSID becomes the autoInc primary key, and AVERSION,
 * ATAG and BLOBSEGMENT are bound as further columns of this instance.
 */
namespace Fenvito.Dal.Schema
{
    public sealed class EdifactsegmentTable : DatabaseLibrary.Dal.Table
    {
		public readonly DatabaseLibrary.Dal.TableColumn EdifactsegmentsID;

		public readonly DatabaseLibrary.Dal.TableColumn aVersion;

		public readonly DatabaseLibrary.Dal.TableColumn aTag;

		public readonly DatabaseLibrary.Dal.TableColumn bLobsegment;


		public EdifactsegmentTable(string @alias)
			: base(@"edifactsegment", @alias)
		{
            // Built first because primaryKey is assigned from it in the next statement.
            EdifactsegmentsID = new DatabaseLibrary.Dal.TableColumn(this, @"EDIFACTSEGMENTSID");

            primaryKey = EdifactsegmentsID;
            autoInc = true;

			aVersion = new DatabaseLibrary.Dal.TableColumn(this, @"AVERSION");
			aTag = new DatabaseLibrary.Dal.TableColumn(this, @"ATAG");
			bLobsegment = new DatabaseLibrary.Dal.TableColumn(this, @"BLOBSEGMENT");
		}
	}
}

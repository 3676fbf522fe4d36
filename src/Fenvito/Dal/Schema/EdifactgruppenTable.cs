/*
 * Maps the edifactgruppen table with two columns, making EDIFACTGRUPPENREFERENZNUMMERNID the
 * primary key and turning autoInc on for it.
 */
namespace Fenvito.Dal.Schema
{
    public sealed class EdifactgruppenTable : DatabaseLibrary.Dal.Table
    {
		public readonly DatabaseLibrary.Dal.TableColumn EdifactgruppenreferenznummernID;

		public readonly DatabaseLibrary.Dal.TableColumn Nummer;


		public EdifactgruppenTable(string @alias)
			: base(@"edifactgruppen", @alias)
		{
            // Column strings here are upper case, unlike the C# field names.
            EdifactgruppenreferenznummernID = new DatabaseLibrary.Dal.TableColumn(this, @"EDIFACTGRUPPENREFERENZNUMMERNID");

            primaryKey = EdifactgruppenreferenznummernID;
            autoInc = true;

			Nummer = new DatabaseLibrary.Dal.TableColumn(this, @"NUMMER");
		}
	}
}

/*
 * Maps the edifactschnittstelle table with four columns: EDIFACTSCHNITTSTELLEID as the autoInc
 * primary key, plus SCHNITTSTELLENID, ANACHRICHTENTYP and ANACHRICHTENVERSION.
 */
namespace Fenvito.Dal.Schema
{
    public sealed class EdifactschnittstelleTable : DatabaseLibrary.Dal.Table
    {
		public readonly DatabaseLibrary.Dal.TableColumn EdifactschnittstelleID;

		/// <summary>
		/// SchnittstellenID is an ordinary column here; only EdifactschnittstelleID is assigned to
		/// primaryKey.
		/// </summary>
		public readonly DatabaseLibrary.Dal.TableColumn SchnittstellenID;

		public readonly DatabaseLibrary.Dal.TableColumn aNachrichtentyp;

		public readonly DatabaseLibrary.Dal.TableColumn aNachrichtenversion;


		public EdifactschnittstelleTable(string @alias)
			: base(@"edifactschnittstelle", @alias)
		{
            // The strings passed to TableColumn are upper case while the fields are mixed case.
            EdifactschnittstelleID = new DatabaseLibrary.Dal.TableColumn(this, @"EDIFACTSCHNITTSTELLEID");

            primaryKey = EdifactschnittstelleID;
            autoInc = true;

			SchnittstellenID = new DatabaseLibrary.Dal.TableColumn(this, @"SCHNITTSTELLENID");
			aNachrichtentyp = new DatabaseLibrary.Dal.TableColumn(this, @"ANACHRICHTENTYP");
			aNachrichtenversion = new DatabaseLibrary.Dal.TableColumn(this, @"ANACHRICHTENVERSION");
		}
	}
}

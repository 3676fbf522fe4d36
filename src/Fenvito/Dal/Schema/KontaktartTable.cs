/*
 * Describes the kontaktart table: an autoInc key KontaktartID and one further column, aKontaktart,
 * both bound to this instance.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class KontaktartTable : Table
    {
        public readonly TableColumn KontaktartID, aKontaktart;

        public KontaktartTable(string alias) : base(@"kontaktart", alias)
        {
            KontaktartID = new TableColumn(this, @"KontaktartID");
            primaryKey = KontaktartID; autoInc = true;
            aKontaktart = new TableColumn(this, @"aKontaktart");
        }
    }
}

/*
 * Describes the kreditkarten table, which has a single column: the autoInc primary key
 * KreditkartenID, bound to this instance.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class KreditkartenTable : Table
    {
        public readonly TableColumn KreditkartenID;

        public KreditkartenTable(string alias) : base(@"kreditkarten", alias)
        {
            KreditkartenID = new TableColumn(this, @"KreditkartenID");
            primaryKey = KreditkartenID; autoInc = true;
        }
    }
}

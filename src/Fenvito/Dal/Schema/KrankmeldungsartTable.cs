/*
 * Describes the krankmeldungsart table: the key KrankmeldungsartID and one column,
 * Krankmeldungsart, both bound to this instance.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class KrankmeldungsartTable : Table
    {
        public readonly TableColumn KrankmeldungsartID, Krankmeldungsart;

        public KrankmeldungsartTable(string alias) : base(@"krankmeldungsart", alias)
        {
            KrankmeldungsartID = new TableColumn(this, @"KrankmeldungsartID");
            // As in KrankmeldungenTable, autoInc is not set for this key.
            primaryKey = KrankmeldungsartID;
            Krankmeldungsart = new TableColumn(this, @"Krankmeldungsart");
        }
    }
}

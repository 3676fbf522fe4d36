/*
 * Maps the "geschaeftspartnerhistoriezuordnung" table with two columns, HistoryID and
 * GeschaeftspartnerID. The constructor assigns neither primaryKey nor autoInc, so both keep
 * whatever the base class sets.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class GeschaeftspartnerhistoriezuordnungTable : Table
    {
        public readonly TableColumn HistoryID;
        public readonly TableColumn GeschaeftspartnerID;
        public GeschaeftspartnerhistoriezuordnungTable(string alias)
            : base("geschaeftspartnerhistoriezuordnung", alias)
        {
            this.HistoryID = new TableColumn(this, "HistoryID");
            this.GeschaeftspartnerID = new TableColumn(this, "GeschaeftspartnerID");
        }
    }
}

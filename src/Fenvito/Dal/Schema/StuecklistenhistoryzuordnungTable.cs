/*
 * Maps the stuecklistenhistoryzuordnung table under a given alias with the columns HistoryID and
 * StuecklisteID. The constructor assigns neither primaryKey nor autoInc.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class StuecklistenhistoryzuordnungTable : Table
    {
        public readonly TableColumn HistoryID;
        public readonly TableColumn StuecklisteID;
        
        public StuecklistenhistoryzuordnungTable(string alias):base("stuecklistenhistoryzuordnung", alias)
        {
            HistoryID = new TableColumn(this, "HistoryID");
            // The column is StuecklisteID, not StuecklistenID as in the category link table.
            StuecklisteID = new TableColumn(this, "StuecklisteID");
        }
    }
}

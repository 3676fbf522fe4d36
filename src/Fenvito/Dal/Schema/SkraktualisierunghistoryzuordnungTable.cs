/*
 * Describes the skraktualisierunghistoryzuordnung table, which has two columns, HistoryID and
 * SkrAktualisierungID, and does not set autoInc.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class SkraktualisierunghistoryzuordnungTable : Table
    {
        public SkraktualisierunghistoryzuordnungTable(string alias)
            : base("skraktualisierunghistoryzuordnung", alias)
        {
            HistoryID = new TableColumn(this, @"HistoryID");
            primaryKey = HistoryID;
            SkrAktualisierungID = new TableColumn(this, @"SkrAktualisierungID");
            // primaryKey is assigned twice in turn, so when the constructor ends it was last set
            // to SkrAktualisierungID.
            primaryKey = SkrAktualisierungID;
        }

        public readonly TableColumn HistoryID;
        public readonly TableColumn SkrAktualisierungID;
    }
}

/*
 * Describes the projekthistoriezuordnung table with two columns, HistoryID and ProjektID; the
 * constructor sets neither primaryKey nor autoInc, so both keep whatever the Table base holds.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ProjekthistoriezuordnungTable : Table
    {
        public readonly TableColumn HistoryID;
        public readonly TableColumn ProjektID;

        public ProjekthistoriezuordnungTable(string alias) : base("projekthistoriezuordnung", alias)
        {
            HistoryID = new TableColumn(this, "HistoryID");
            ProjektID = new TableColumn(this, "ProjektID");
        }
    }
}

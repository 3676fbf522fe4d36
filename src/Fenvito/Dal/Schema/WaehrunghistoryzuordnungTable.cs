/*
 * Gives code handles on the two ID columns of the table "waehrunghistoryzuordnung", named via
 * nameof. The constructor sets neither primaryKey nor autoInc.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class WaehrunghistoryzuordnungTable : Table
    {
        public readonly TableColumn HistoryID;
        public readonly TableColumn WaehrungID;

        public WaehrunghistoryzuordnungTable(string alias)
            : base("waehrunghistoryzuordnung", alias)
        {
            this.HistoryID = new TableColumn(this, nameof(HistoryID));
            this.WaehrungID = new TableColumn(this, nameof(WaehrungID));
        }
    }
}

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Fenvito Schema View Definition for SKRAktualsierungHistoryZuordnung
    /// </summary>
    public sealed class SKRAktualsierungHistoryZuordnungTable : Table
    {
        /// <summary>
        /// Fenvito Schema Column Definition for SKRAktualsierungHistoryZuordnung.historyid
        /// </summary>
        public readonly TableColumn historyid;

        /// <summary>
        /// Fenvito Schema Column Definition for SKRAktualsierungHistoryZuordnung.skraktualisierungid
        /// </summary>
        public readonly TableColumn skraktualisierungid;

        /// <summary>
        /// This table never sets a primary key; rows are identified only by the pair of history id
        /// and update id.
        /// </summary>
        public SKRAktualsierungHistoryZuordnungTable(string alias)
            : base("skraktualsierunghistoryzuordnung", alias)
        {
            // Each row links one history entry to one update record.
            this.historyid = new TableColumn(this, "historyid");
            this.skraktualisierungid = new TableColumn(this, "skraktualisierungid");
        }

    }
}

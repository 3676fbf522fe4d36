using DatabaseLibrary.Dal;


namespace Fenvito.Dal.Schema
{

    /// <summary>
    /// Represents the table <c>beleghistoryzuordnung</c>.
    /// </summary>
    public sealed class BeleghistoryzuordnungTable : DatabaseLibrary.Dal.Table
    {

        /// <summary>
        /// Column <c>HistoryID</c>.
        /// </summary>
        public readonly TableColumn HistoryID;

        /// <summary>
        /// Column <c>BelegID</c>.
        /// </summary>
        public readonly TableColumn BelegID;

        /// <summary>
        /// Ctor.
        /// </summary>
        public BeleghistoryzuordnungTable(string alias)
            : base(@"beleghistoryzuordnung", alias)
        {
            // This constructor sets neither primaryKey nor autoInc; it only registers the two
            // columns.
            this.HistoryID = new TableColumn(this, "HistoryID");
            this.BelegID = new TableColumn(this, "BelegID");
        }
    }
}

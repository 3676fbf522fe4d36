/*
 * Maps the "lockedrows" table under a given alias with four columns, LockedRowID being the primary
 * key; each instance builds its own four column objects.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the table/view "lockedrows"
    /// </summary>
    public sealed class LockedrowsTable : Table
    {


        public readonly TableColumn LockedRowID;
        public readonly TableColumn TabellenID;
        public readonly TableColumn RowID;
        public readonly TableColumn UserID;

        public LockedrowsTable(string alias) : base("lockedrows", alias)
        {
            LockedRowID = new TableColumn(this, "LockedRowID");
            this.primaryKey = LockedRowID;
            // This uses the same column name string, "TabellenID", as the primary key of
            // TabellenTable.
            TabellenID = new TableColumn(this, "TabellenID");
            RowID = new TableColumn(this, "RowID");
            UserID = new TableColumn(this, "UserID");
        }
    }
}

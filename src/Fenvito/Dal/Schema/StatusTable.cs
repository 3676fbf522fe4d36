/*
 * Describes the status table with a StatusID key and an aStatus column; autoInc is not set.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class StatusTable : Table
    {
        public StatusTable(string alias)
            : base("status", alias)
        {
            StatusID = new TableColumn(this, @"StatusID");
            primaryKey = StatusID;
            aStatus = new TableColumn(this, @"aStatus");
        }

        public readonly TableColumn StatusID;
        public readonly TableColumn aStatus;
    }
}

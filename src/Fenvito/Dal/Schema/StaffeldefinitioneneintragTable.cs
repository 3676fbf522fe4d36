/*
 * Describes the staffeldefinitioneneintrag table, keyed on an auto-increment ID. It also holds a
 * StaffeldefinitionID column, which has the same name as the key column of StaffeldefinitionTable,
 * plus an fpAbMenge column and six numbered fpVK columns.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class StaffeldefinitioneneintragTable : Table
    {
        public StaffeldefinitioneneintragTable(string alias)
            : base("staffeldefinitioneneintrag", alias)
        {
            StaffeldefinitioneneintragID = new TableColumn(this, @"StaffeldefinitioneneintragID");
            primaryKey = StaffeldefinitioneneintragID;
            autoInc = true;
            // This column is not assigned to primaryKey, so the key stays
            // StaffeldefinitioneneintragID.
            StaffeldefinitionID = new TableColumn(this, @"StaffeldefinitionID");
            fpAbMenge = new TableColumn(this, @"fpAbMenge");
            // The six fpVK columns are built one per line, from fpVK1 to fpVK6. Adding another one
            // needs both a new readonly field below and a new line here, because readonly fields
            // can only be set in a constructor or an initializer.
            fpVK1 = new TableColumn(this, @"fpVK1");
            fpVK2 = new TableColumn(this, @"fpVK2");
            fpVK3 = new TableColumn(this, @"fpVK3");
            fpVK4 = new TableColumn(this, @"fpVK4");
            fpVK5 = new TableColumn(this, @"fpVK5");
            fpVK6 = new TableColumn(this, @"fpVK6");
        }

        public readonly TableColumn StaffeldefinitioneneintragID;
        public readonly TableColumn StaffeldefinitionID;
        public readonly TableColumn fpAbMenge;
        public readonly TableColumn fpVK1;
        public readonly TableColumn fpVK2;
        public readonly TableColumn fpVK3;
        public readonly TableColumn fpVK4;
        public readonly TableColumn fpVK5;
        public readonly TableColumn fpVK6;
    }
}

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Maps the staffeldefinitionkategorienzuordnung table, which links price scales to categories.
    /// </summary>
    public sealed class StaffeldefinitionkategorienzuordnungTable : Table
    {
        public StaffeldefinitionkategorienzuordnungTable(string alias)
            : base("staffeldefinitionkategorienzuordnung", alias)
        {
            // Both IDs come from other tables, so neither column is auto-increment.
            // primaryKey holds one column, so each assignment replaces the last; after the
            // constructor it is StaffeldefinitionID, the column the table's index is on.
            KategorienID = new TableColumn(this, @"KategorienID");
            primaryKey = KategorienID;
            StaffeldefinitionID = new TableColumn(this, @"StaffeldefinitionID");
            primaryKey = StaffeldefinitionID;
        }

        public readonly TableColumn StaffeldefinitionID;
        public readonly TableColumn KategorienID;
    }
}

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
            StaffeldefinitionID = new TableColumn(this, @"StaffeldefinitionID");
            primaryKey = StaffeldefinitionID;
            KategorienID = new TableColumn(this, @"KategorienID");
            primaryKey = KategorienID;
        }

        public readonly TableColumn StaffeldefinitionID;
        public readonly TableColumn KategorienID;
    }
}

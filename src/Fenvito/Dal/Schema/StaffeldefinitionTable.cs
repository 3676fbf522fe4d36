/*
 * Describes the staffeldefinition table, keyed on the auto-increment StaffeldefinitionID, with
 * aNummer, aBezeichnung and VersionHash columns.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class StaffeldefinitionTable : Table
    {
        public StaffeldefinitionTable(string alias)
            : base("staffeldefinition", alias)
        {
            StaffeldefinitionID = new TableColumn(this, @"StaffeldefinitionID");
            primaryKey = StaffeldefinitionID;
            // This follows the primaryKey assignment, so the flag is set once the key column
            // already exists.
            autoInc = true;
            aNummer = new TableColumn(this, @"aNummer");
            aBezeichnung = new TableColumn(this, @"aBezeichnung");
            VersionHash = new TableColumn(this, @"VersionHash");
        }

        public readonly TableColumn StaffeldefinitionID;
        public readonly TableColumn aNummer;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn VersionHash;
    }
}

/*
 * Describes the programmmodul table under a caller-given alias, with ProgrammModulID as the
 * inherited primaryKey, autoInc set to true, and one further column, aModul.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ProgrammmodulTable : Table
    {
        public readonly TableColumn ProgrammModulID;
        public readonly TableColumn aModul;

        public ProgrammmodulTable(string alias) : base("programmmodul", alias)
        {
            ProgrammModulID = new TableColumn(this, "ProgrammModulID");
            primaryKey = ProgrammModulID;
            autoInc = true;
            aModul = new TableColumn(this, "aModul");
        }
    }
}

/*
 * Describes the perflog table as an aliased Table with six columns.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class PerflogTable : Table
    {
        public readonly TableColumn PIdx;
        public readonly TableColumn UserID;
        public readonly TableColumn dateZeitstempel;
        public readonly TableColumn aText;
        public readonly TableColumn aSpare1;
        public readonly TableColumn aSpare2;

        public PerflogTable(string alias)
            : base("perflog", alias)
        {
            // PIdx is created first so that primaryKey can point at it on the next line.
            PIdx = new TableColumn(this, "PIdx");
            primaryKey = PIdx;
            autoInc = true;
            UserID = new TableColumn(this, "UserID");
            dateZeitstempel = new TableColumn(this, "dateZeitstempel");
            aText = new TableColumn(this, "aText");
            aSpare1 = new TableColumn(this, "aSpare1");
            // aSpare1 and aSpare2 are ordinary columns like the rest and get no flags.
            aSpare2 = new TableColumn(this, "aSpare2");
        }
    }
}

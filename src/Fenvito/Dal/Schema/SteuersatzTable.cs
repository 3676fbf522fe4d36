/*
 * Describes the steuersatz table with an auto-increment StSatzID key and a single fpSatz column.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class SteuersatzTable : Table
    {
        public SteuersatzTable(string alias)
            : base("steuersatz", alias)
        {
            StSatzID = new TableColumn(this, @"StSatzID");
            primaryKey = StSatzID;
            autoInc = true;
            fpSatz = new TableColumn(this, @"fpSatz");
        }

        public readonly TableColumn StSatzID;
        public readonly TableColumn fpSatz;
    }
}

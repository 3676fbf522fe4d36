/*
 * Describes the sprachtext table with TexteID, SprachID and aText columns and no autoInc flag.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class SprachtextTable : Table
    {
        public SprachtextTable(string alias)
            : base("sprachtext", alias)
        {
            TexteID = new TableColumn(this, @"TexteID");
            primaryKey = TexteID;
            SprachID = new TableColumn(this, @"SprachID");
            // This second assignment leaves primaryKey last set to SprachID rather than TexteID.
            primaryKey = SprachID;
            aText = new TableColumn(this, @"aText");
        }

        public readonly TableColumn TexteID;
        public readonly TableColumn SprachID;
        public readonly TableColumn aText;
    }
}

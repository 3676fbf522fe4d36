/*
 * Maps the two-column "frequenz" table, with the auto-increment primaryKey FrequenzID and the text
 * column aBez.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class FrequenzTable : Table
    {
        public readonly TableColumn FrequenzID;
        public readonly TableColumn aBez;
        public FrequenzTable(string alias)
            : base("frequenz", alias)
        {
            this.FrequenzID = new TableColumn(this, "frequenzID");
            this.primaryKey = this.FrequenzID;
            this.autoInc = true;
            this.aBez = new TableColumn(this, "aBez");
        }
    }
}

/*
 * Describes the "awbereiche" table to the DatabaseLibrary data layer. The constructor passes the
 * table name and a caller-chosen alias to Table, then builds one TableColumn per column, each
 * bound to this instance.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    #pragma warning disable

    public sealed class AwbereicheTable : Table
    {
        public AwbereicheTable(string alias)
            : base("awbereiche", alias)
        {  
            BereichID = new TableColumn(this, "BereichID");
            // This assignment must follow the creation of BereichID. If it came earlier,
            // primaryKey would be set to null.
            primaryKey = BereichID;
			autoInc = true;
            aName = new TableColumn(this, "aName");
            ModulID = new TableColumn(this, "ModulID");
            aEinstiegspunkt = new TableColumn(this, "aEinstiegspunkt");
            bIsExport = new TableColumn(this, "bIsExport");
        }

        public readonly TableColumn BereichID;
        public readonly TableColumn aName;
        public readonly TableColumn ModulID;
        public readonly TableColumn aEinstiegspunkt;
        public readonly TableColumn bIsExport;
    }
}

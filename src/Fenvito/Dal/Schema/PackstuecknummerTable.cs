/*
 * Describes the packstuecknummer table with two columns. Unlike most tables here, it assigns
 * neither primaryKey nor autoInc, so both keep whatever value the base gives them.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class PackstuecknummerTable : Table
    {
        public readonly TableColumn Sendung3positionid;
        public readonly TableColumn Nummer;

        public PackstuecknummerTable(string alias)
            : base("packstuecknummer", alias)
        {
            Sendung3positionid = new TableColumn(this, "sendung3positionid");
            Nummer = new TableColumn(this, "nummer");
        }
    }
}

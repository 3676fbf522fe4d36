using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ZahlungserfahrungTable : Table
    {
        public readonly TableColumn ZahlungserfahrungID;
        public readonly TableColumn aBez;

        public ZahlungserfahrungTable(string alias)
            : base("zahlungserfahrung", alias)
        {
            ZahlungserfahrungID = new TableColumn(this, "ZahlungserfahrungID");
            primaryKey = ZahlungserfahrungID;
            aBez = new TableColumn(this, "aBez");
        }
    }
}

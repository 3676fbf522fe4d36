using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ZuordnunglagerbuchungleoTable : Table
    {
        public readonly TableColumn ZuordnungID;
        public readonly TableColumn SelektionsID;
        public readonly TableColumn LeoID;
        public readonly TableColumn Umlagerungsmenge;

        public ZuordnunglagerbuchungleoTable(string alias)
            : base("zuordnunglagerbuchungleo", alias)
        {
            ZuordnungID = new TableColumn(this, "ZuordnungID");
            primaryKey = ZuordnungID;
            autoInc = true;
            SelektionsID = new TableColumn(this, "SelektionsID");
            LeoID = new TableColumn(this, "LeoID");
            Umlagerungsmenge = new TableColumn(this, "Umlagerungsmenge");
        }
    }
}

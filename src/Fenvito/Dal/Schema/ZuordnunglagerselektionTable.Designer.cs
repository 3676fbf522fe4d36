using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ZuordnunglagerselektionTable : Table
    {
        public readonly TableColumn LagerSelektionsID;
        public readonly TableColumn ZuordnungID;
        public readonly TableColumn LagerID;
        public readonly TableColumn aLagerBez;
        public readonly TableColumn LagerBereichID;
        public readonly TableColumn aLagerBereichBez;
        public readonly TableColumn aLagerBereichLagerplatzBez;
        public readonly TableColumn LagerPlatzID;

        public ZuordnunglagerselektionTable(string alias)
            : base("zuordnunglagerselektion", alias)
        {
            LagerSelektionsID = new TableColumn(this, "LagerSelektionsID");
            primaryKey = LagerSelektionsID;
            autoInc = true;
            ZuordnungID = new TableColumn(this, "ZuordnungID");
            LagerID = new TableColumn(this, "LagerID");
            aLagerBez = new TableColumn(this, "aLagerBez");
            LagerBereichID = new TableColumn(this, "LagerBereichID");
            aLagerBereichBez = new TableColumn(this, "aLagerBereichBez");
            aLagerBereichLagerplatzBez = new TableColumn(this, "aLagerBereichLagerplatzBez");
            LagerPlatzID = new TableColumn(this, "LagerPlatzID");
        }
    }
}

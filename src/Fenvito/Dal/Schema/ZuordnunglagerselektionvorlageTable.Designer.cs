using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ZuordnunglagerselektionvorlageTable : Table
    {
        public readonly TableColumn LagerSelektionsVorlageID;
        public readonly TableColumn SelektionsvorlageID;
        public readonly TableColumn LagerID;
        public readonly TableColumn aLagerBez;
        public readonly TableColumn LagerBereichID;
        public readonly TableColumn aLagerBereichBez;

        public ZuordnunglagerselektionvorlageTable(string alias)
            : base("zuordnunglagerselektionvorlage", alias)
        {
            LagerSelektionsVorlageID = new TableColumn(this, "LagerSelektionsVorlageID");
            primaryKey = LagerSelektionsVorlageID;
            autoInc = true;
            SelektionsvorlageID = new TableColumn(this, "SelektionsvorlageID");
            LagerID = new TableColumn(this, "LagerID");
            aLagerBez = new TableColumn(this, "aLagerBez");
            LagerBereichID = new TableColumn(this, "LagerBereichID");
            aLagerBereichBez = new TableColumn(this, "aLagerBereichBez");
        }
    }
}

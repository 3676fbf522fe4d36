using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ZugewiesenePlandatenTable : Table
    {
        public readonly TableColumn PlanDID;
        public readonly TableColumn SachKontoID;
        public readonly TableColumn LfdNr;

        public ZugewiesenePlandatenTable(string alias)
            : base("zugewiesene_plandaten", alias)
        {
            PlanDID = new TableColumn(this, "PlanDID");
            primaryKey = PlanDID;
            SachKontoID = new TableColumn(this, "SachKontoID");
            LfdNr = new TableColumn(this, "LfdNr");
        }
    }
}

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ZahlungsartenTable : Table
    {
        public readonly TableColumn ZahlungsartID;
        public readonly TableColumn aBez;
        public readonly TableColumn bStandard;

        public ZahlungsartenTable(string alias)
            : base("zahlungsarten", alias)
        {
            ZahlungsartID = new TableColumn(this, "ZahlungsartID");
            primaryKey = ZahlungsartID;
            aBez = new TableColumn(this, "aBez");
            bStandard = new TableColumn(this, "bStandard");
        }
    }
}

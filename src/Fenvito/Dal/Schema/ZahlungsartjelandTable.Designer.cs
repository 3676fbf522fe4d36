using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ZahlungsartjelandTable : Table
    {
        public readonly TableColumn ZahlungsartID;
        public readonly TableColumn LandID;

        public ZahlungsartjelandTable(string alias)
            : base("zahlungsartjeland", alias)
        {
            ZahlungsartID = new TableColumn(this, "ZahlungsartID");
            primaryKey = ZahlungsartID;
            LandID = new TableColumn(this, "LandID");
            primaryKey = LandID;
        }
    }
}

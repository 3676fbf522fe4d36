/*
 * Describes the projektplanung table with five columns under a caller-given alias, using
 * ProjektPlanungID as the inherited primaryKey.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ProjektplanungTable : Table
    {
        public readonly TableColumn ProjektPlanungID;
        public readonly TableColumn ProjektID;
        public readonly TableColumn fpMaterialkosten;
        public readonly TableColumn fpPersonalkosten;
        public readonly TableColumn Jahr;

        public ProjektplanungTable(string alias) : base("projektplanung", alias)
        {
            ProjektPlanungID = new TableColumn(this, "ProjektPlanungID");
            // autoInc is not assigned after the key here, so it keeps whatever value the Table
            // base gives it.
            primaryKey = ProjektPlanungID;
            ProjektID = new TableColumn(this, "ProjektID");
            fpMaterialkosten = new TableColumn(this, "fpMaterialkosten");
            fpPersonalkosten = new TableColumn(this, "fpPersonalkosten");
            Jahr = new TableColumn(this, "Jahr");
        }
    }
}

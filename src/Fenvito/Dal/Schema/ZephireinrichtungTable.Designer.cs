using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ZephireinrichtungTable : Table
    {
        public readonly TableColumn ZephireinrichtungID;
        public readonly TableColumn Versionhash;
        public readonly TableColumn MengenangabenNKS;
        public readonly TableColumn MengenAnzeigeMinNKS;
        public readonly TableColumn EinzelpreiseNKS;
        public readonly TableColumn WaehrungsangabenNKS;
        public readonly TableColumn aFernsteuerungsExecutable;
        public readonly TableColumn UmrechnungsfaktorMengeNKS;
        public readonly TableColumn EtikettendruckerDPI;
        public readonly TableColumn AlternativSprachID;

        public ZephireinrichtungTable(string alias)
            : base("zephireinrichtung", alias)
        {
            ZephireinrichtungID = new TableColumn(this, "ZephireinrichtungID");
            primaryKey = ZephireinrichtungID;
            autoInc = true;
            Versionhash = new TableColumn(this, "Versionhash");
            MengenangabenNKS = new TableColumn(this, "MengenangabenNKS");
            MengenAnzeigeMinNKS = new TableColumn(this, "MengenAnzeigeMinNKS");
            EinzelpreiseNKS = new TableColumn(this, "EinzelpreiseNKS");
            WaehrungsangabenNKS = new TableColumn(this, "WaehrungsangabenNKS");
            aFernsteuerungsExecutable = new TableColumn(this, "aFernsteuerungsExecutable");
            UmrechnungsfaktorMengeNKS = new TableColumn(this, "UmrechnungsfaktorMengeNKS");
            EtikettendruckerDPI = new TableColumn(this, "EtikettendruckerDPI");
            AlternativSprachID = new TableColumn(this, "AlternativSprachID");
        }
    }
}

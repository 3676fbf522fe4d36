using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ZuordnunglagerbuchungselektionTable : Table
    {
        public readonly TableColumn ZuordnungLagerbuchungselektionID;
        public readonly TableColumn InventurID;
        public readonly TableColumn ArtikelID;
        public readonly TableColumn AusgangsLagerOrtID;
        public readonly TableColumn AusgangsLOBereichID;
        public readonly TableColumn AusgangsLOPlatzID;
        public readonly TableColumn ZiellagerOrtID;
        public readonly TableColumn ZielLOBereichID;
        public readonly TableColumn ZielLOPlatzID;
        public readonly TableColumn Menge;
        public readonly TableColumn Umlagerungsmenge;

        public ZuordnunglagerbuchungselektionTable(string alias)
            : base("zuordnunglagerbuchungselektion", alias)
        {
            ZuordnungLagerbuchungselektionID = new TableColumn(this, "ZuordnungLagerbuchungselektionID");
            primaryKey = ZuordnungLagerbuchungselektionID;
            autoInc = true;
            InventurID = new TableColumn(this, "InventurID");
            ArtikelID = new TableColumn(this, "ArtikelID");
            AusgangsLagerOrtID = new TableColumn(this, "AusgangsLagerOrtID");
            AusgangsLOBereichID = new TableColumn(this, "AusgangsLOBereichID");
            AusgangsLOPlatzID = new TableColumn(this, "AusgangsLOPlatzID");
            ZiellagerOrtID = new TableColumn(this, "ZiellagerOrtID");
            ZielLOBereichID = new TableColumn(this, "ZielLOBereichID");
            ZielLOPlatzID = new TableColumn(this, "ZielLOPlatzID");
            Menge = new TableColumn(this, "Menge");
            Umlagerungsmenge = new TableColumn(this, "Umlagerungsmenge");
        }
    }
}

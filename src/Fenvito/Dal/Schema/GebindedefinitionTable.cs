/*
 * Describes the "gebindedefinition" table with eleven readonly columns built in the constructor.
 * GebindedefinitionID is created first and registered as the auto-increment primaryKey. The
 * remaining columns are attached in declaration order, each bound to this instance by its column
 * string.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class GebindedefinitionTable : Table
    {
        public readonly TableColumn GebindedefinitionID;
        public readonly TableColumn FolgeArtikel;
        public readonly TableColumn VariantenID;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn fpMengeEK;
        public readonly TableColumn aEinheitGebinde;
        public readonly TableColumn fpMengeVK;
        public readonly TableColumn fpKapazitaet;
        public readonly TableColumn bUebermenge;
        public readonly TableColumn EinheitGebindeID;
        public readonly TableColumn aEinheitGebindeModus;

        public GebindedefinitionTable(string alias)
            : base("gebindedefinition", alias)
        {
            this.GebindedefinitionID = new TableColumn(this, "GebindedefinitionID");
            this.primaryKey = this.GebindedefinitionID;
            // autoInc is set alongside primaryKey, so this table's key is flagged differently from
            // the two "...artikelobjektzuordnung" tables, which set only primaryKey.
            this.autoInc = true;
            this.FolgeArtikel = new TableColumn(this, "FolgeArtikel");
            // The column string "VariantenID" is spelled the same way in GebindeTable and
            // GebindedefinitionTable.
            this.VariantenID = new TableColumn(this, "VariantenID");
            this.aBezeichnung = new TableColumn(this, "aBezeichnung");
            this.fpMengeEK = new TableColumn(this, "fpMengeEK");
            this.aEinheitGebinde = new TableColumn(this, "aEinheitGebinde");
            this.fpMengeVK = new TableColumn(this, "fpMengeVK");
            this.fpKapazitaet = new TableColumn(this, "fpKapazitaet");
            this.bUebermenge = new TableColumn(this, "bUebermenge");
            // EinheitGebindeID sits next to the text columns aEinheitGebinde and
            // aEinheitGebindeModus, and each of the three is a separate column string.
            this.EinheitGebindeID = new TableColumn(this, "EinheitGebindeID");
            this.aEinheitGebindeModus = new TableColumn(this, "aEinheitGebindeModus");
        }
    }
}

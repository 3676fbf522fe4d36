/*
 * Describes the lagereinrichtung table for the DatabaseLibrary data layer. The constructor passes
 * the table name and a caller-chosen alias to the Table base. It then creates one TableColumn for
 * each column, each bound to this instance. Query-building code uses the readonly fields to refer
 * to those columns under that alias. Unlike the other schema classes in this group, it sets
 * primaryKey but never touches the inherited autoInc flag.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class LagereinrichtungTable : Table
    {
        /// <summary>
        /// Readonly fields can only be assigned in the constructor, so an instance's column objects
        /// never change once it is built.
        /// </summary>
        public readonly TableColumn LagerEinrichtungID;
        public readonly TableColumn VersionHash;
        public readonly TableColumn InventurLoeschen;
        public readonly TableColumn bInvLoeschFlag;
        public readonly TableColumn StandardlagerID;
        public readonly TableColumn bMLFuehren;
        public readonly TableColumn DefaultStuecklistenPreislistenID;
        public readonly TableColumn fpObergrenzeA;
        public readonly TableColumn fpUntergrenzeC;
        public readonly TableColumn eDispositionsTypA;
        public readonly TableColumn eDispositionsTypB;
        public readonly TableColumn eDispositionsTypC;
        public readonly TableColumn fpObergrenzeAZuletztVerw;
        public readonly TableColumn fpUntergrenzeCZuletztVerw;
        public readonly TableColumn ArtikelUmsatzAbcUntergrenzeA;
        public readonly TableColumn ArtikelUmsatzAbcUntergrenzeB;
        public readonly TableColumn ArtikelUmsatzAbcAuswertungsArt;
        public readonly TableColumn ArtikelUmsatzAbcBerechnungsArt;
        public readonly TableColumn fpGemeinkostenZuschlag;
        public readonly TableColumn fpGewinnUndRisikoZuschlag;
        public readonly TableColumn fpLohnkostensatz;
        public readonly TableColumn KalkulationsschemaVerkauf;
        public readonly TableColumn KalkulationsschemaProduktion;
        public readonly TableColumn ZweitwaehrungID;
        public readonly TableColumn DefaultVariantenBezeichnung;

        /// <summary>
        /// The alias goes to the base constructor unchanged. Each instance creates its own
        /// TableColumn objects, so columns from two aliases of this table are distinct objects.
        /// </summary>
        public LagereinrichtungTable(string alias)
            : base("lagereinrichtung", alias)
        {
            LagerEinrichtungID = new TableColumn(this, "LagerEinrichtungID");
            // This has to come after LagerEinrichtungID is created. If it were moved above that
            // line, primaryKey would be assigned null.
            primaryKey = LagerEinrichtungID;
            VersionHash = new TableColumn(this, "VersionHash");
            InventurLoeschen = new TableColumn(this, "InventurLoeschen");
            bInvLoeschFlag = new TableColumn(this, "bInvLoeschFlag");
            StandardlagerID = new TableColumn(this, "StandardlagerID");
            bMLFuehren = new TableColumn(this, "bMLFuehren");
            // TableColumn receives the string, not the field name. Here the string starts
            // lower-case while the field starts upper-case, so renaming the field does not change
            // the mapped column.
            DefaultStuecklistenPreislistenID = new TableColumn(this, "defaultStuecklistenPreislistenID");
            fpObergrenzeA = new TableColumn(this, "fpObergrenzeA");
            fpUntergrenzeC = new TableColumn(this, "fpUntergrenzeC");
            eDispositionsTypA = new TableColumn(this, "eDispositionsTypA");
            eDispositionsTypB = new TableColumn(this, "eDispositionsTypB");
            eDispositionsTypC = new TableColumn(this, "eDispositionsTypC");
            // The column strings for this field and the next contain an underscore
            // (fpObergrenzeA_zuletztVerw, fpUntergrenzeC_zuletztVerw) that the field names drop.
            fpObergrenzeAZuletztVerw = new TableColumn(this, "fpObergrenzeA_zuletztVerw");
            fpUntergrenzeCZuletztVerw = new TableColumn(this, "fpUntergrenzeC_zuletztVerw");
            ArtikelUmsatzAbcUntergrenzeA = new TableColumn(this, "ArtikelUmsatzAbcUntergrenzeA");
            ArtikelUmsatzAbcUntergrenzeB = new TableColumn(this, "ArtikelUmsatzAbcUntergrenzeB");
            ArtikelUmsatzAbcAuswertungsArt = new TableColumn(this, "ArtikelUmsatzAbcAuswertungsArt");
            ArtikelUmsatzAbcBerechnungsArt = new TableColumn(this, "ArtikelUmsatzAbcBerechnungsArt");
            fpGemeinkostenZuschlag = new TableColumn(this, "fpGemeinkostenZuschlag");
            fpGewinnUndRisikoZuschlag = new TableColumn(this, "fpGewinnUndRisikoZuschlag");
            fpLohnkostensatz = new TableColumn(this, "fpLohnkostensatz");
            KalkulationsschemaVerkauf = new TableColumn(this, "KalkulationsschemaVerkauf");
            KalkulationsschemaProduktion = new TableColumn(this, "KalkulationsschemaProduktion");
            ZweitwaehrungID = new TableColumn(this, "ZweitwaehrungID");
            DefaultVariantenBezeichnung = new TableColumn(this, "DefaultVariantenBezeichnung");
        }
    }
}

/*
 * Describes the "gebaeudeafastufe" table with six readonly columns. The constructor creates
 * GebaeudeAfaStufeID first so that it can be assigned as primaryKey with autoInc before the
 * remaining columns are added.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class GebaeudeafastufeTable : Table
    {
        public readonly TableColumn GebaeudeAfaStufeID;
        public readonly TableColumn SonderGebaeudeAfaID;
        public readonly TableColumn GebaeudeAfaStufeNr;
        public readonly TableColumn fpAfaProzent;
        public readonly TableColumn Dauer;
        public readonly TableColumn VersionHash;
        public GebaeudeafastufeTable(string alias)
            : base("gebaeudeafastufe", alias)
        {
            this.GebaeudeAfaStufeID = new TableColumn(this, "GebaeudeAfaStufeID");
            this.primaryKey = this.GebaeudeAfaStufeID;
            this.autoInc = true;
            this.SonderGebaeudeAfaID = new TableColumn(this, "SonderGebaeudeAfaID");
            this.GebaeudeAfaStufeNr = new TableColumn(this, "GebaeudeAfaStufeNr");
            this.fpAfaProzent = new TableColumn(this, "fpAfaProzent");
            this.Dauer = new TableColumn(this, "Dauer");
            // The column string is "versionHash" with a lower-case v, whereas GedrucktemahnTable
            // and GeschaeftsjahrTable pass "VersionHash".
            this.VersionHash = new TableColumn(this, "versionHash");
        }
    }
}

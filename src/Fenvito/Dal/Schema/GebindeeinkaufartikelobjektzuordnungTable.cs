/*
 * Maps the "gebindeeinkaufartikelobjektzuordnung" table, which is built the same way as
 * GebindebestellungartikelobjektzuordnungTable: a key column, two ID columns and fpMenge.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class GebindeeinkaufartikelobjektzuordnungTable : Table
    {
        public readonly TableColumn GebindeEinkaufArtikelObjektZuordnungID;
        public readonly TableColumn EinkaufGebindeObjektID;
        public readonly TableColumn EinkaufArtikelObjektID;
        public readonly TableColumn fpMenge;
        public GebindeeinkaufartikelobjektzuordnungTable(string alias)
            : base("gebindeeinkaufartikelobjektzuordnung", alias)
        {
            this.GebindeEinkaufArtikelObjektZuordnungID = new TableColumn(this, "GebindeEinkaufArtikelObjektZuordnungID");
            // The key is set as primaryKey without autoInc.
            this.primaryKey = this.GebindeEinkaufArtikelObjektZuordnungID;
            this.EinkaufGebindeObjektID = new TableColumn(this, "EinkaufGebindeObjektID");
            this.EinkaufArtikelObjektID = new TableColumn(this, "EinkaufArtikelObjektID");
            this.fpMenge = new TableColumn(this, "fpMenge");
        }
    }
}

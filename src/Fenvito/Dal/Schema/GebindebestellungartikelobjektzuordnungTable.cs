/*
 * Maps the "gebindebestellungartikelobjektzuordnung" table with four columns.
 * GebindeBestellungArtikelObjektZuordnungID serves as primaryKey, and two ID columns sit beside a
 * quantity column.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class GebindebestellungartikelobjektzuordnungTable : Table
    {
        public readonly TableColumn GebindeBestellungArtikelObjektZuordnungID;
        public readonly TableColumn BestellungGebindeObjektID;
        public readonly TableColumn BestellungArtikelObjektID;
        public readonly TableColumn fpMenge;
        public GebindebestellungartikelobjektzuordnungTable(string alias)
            : base("gebindebestellungartikelobjektzuordnung", alias)
        {
            this.GebindeBestellungArtikelObjektZuordnungID = new TableColumn(this, "GebindeBestellungArtikelObjektZuordnungID");
            // No autoInc is set for this key, unlike GebindeTable or GebindedefinitionTable.
            this.primaryKey = this.GebindeBestellungArtikelObjektZuordnungID;
            this.BestellungGebindeObjektID = new TableColumn(this, "BestellungGebindeObjektID");
            this.BestellungArtikelObjektID = new TableColumn(this, "BestellungArtikelObjektID");
            this.fpMenge = new TableColumn(this, "fpMenge");
        }
    }
}

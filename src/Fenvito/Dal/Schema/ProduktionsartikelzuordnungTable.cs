/*
 * Maps the produktionsartikelzuordnung table with two columns, VariantenID and
 * bPPSArtikelInProduktionsliste. The constructor sets neither primaryKey nor autoInc, so this
 * class declares no key column.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ProduktionsartikelzuordnungTable : Table
    {
        public readonly TableColumn VariantenID;
        public readonly TableColumn bPPSArtikelInProduktionsliste;
        public ProduktionsartikelzuordnungTable(string alias) : base("produktionsartikelzuordnung", alias)
        {
			VariantenID = new TableColumn(this, "VariantenID");
			bPPSArtikelInProduktionsliste = new TableColumn(this, "bPPSArtikelInProduktionsliste");
        }
    }
}

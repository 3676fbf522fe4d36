/*
 * Describes the lieferantenartikelkategorienzuordnung table through two ID columns, KategorienID
 * and LieferantenArtikelstammID. Unlike most tables here, the constructor leaves autoInc unset.
 */
using DatabaseLibrary.Dal;
namespace Fenvito.Dal.Schema
{
    public sealed class LieferantenartikelkategorienzuordnungTable : Table
    {
        public readonly TableColumn KategorienID;
        public readonly TableColumn LieferantenArtikelstammID;
        public LieferantenartikelkategorienzuordnungTable(string alias) : base("lieferantenartikelkategorienzuordnung", alias)
        {
            KategorienID = new TableColumn(this, "KategorienID");
            primaryKey = KategorienID;
            LieferantenArtikelstammID = new TableColumn(this, "LieferantenArtikelstammID");
            primaryKey = LieferantenArtikelstammID;
        }
    }
}

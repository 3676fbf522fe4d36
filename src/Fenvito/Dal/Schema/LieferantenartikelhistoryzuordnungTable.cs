/*
 * Describes the lieferantenartikelhistoryzuordnung table as two ID columns, HistoryID and
 * LieferantenartikelID. Unlike the tables beside it, the constructor sets neither primaryKey nor
 * autoInc.
 */
using DatabaseLibrary.Dal;
namespace Fenvito.Dal.Schema
{
    public sealed class LieferantenartikelhistoryzuordnungTable : Table
    {
        public readonly TableColumn HistoryID;
        public readonly TableColumn LieferantenartikelID;
        public LieferantenartikelhistoryzuordnungTable(string alias) : base("lieferantenartikelhistoryzuordnung", alias)
        {
            HistoryID = new TableColumn(this, "HistoryID");
            LieferantenartikelID = new TableColumn(this, "LieferantenartikelID");
        }
    }
}

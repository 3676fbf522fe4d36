/*
 * Describes the lieferantenartikel_bilder table with three readonly columns.
 * LieferantenartikelBildID is set as the autoInc primaryKey.
 */
using DatabaseLibrary.Dal;
namespace Fenvito.Dal.Schema
{
    public sealed class LieferantenartikelBilderTable : Table
    {
        public readonly TableColumn LieferantenartikelBildID;
        public readonly TableColumn LieferantenartikelID;
        public readonly TableColumn BlobBild;
        public LieferantenartikelBilderTable(string alias) : base("lieferantenartikel_bilder", alias)
        {
            LieferantenartikelBildID = new TableColumn(this, "LieferantenartikelBildID");
            primaryKey = LieferantenartikelBildID;
            autoInc = true;
            LieferantenartikelID = new TableColumn(this, "LieferantenartikelID");
            // The column string begins in lower case (blobBild), while the field is BlobBild.
            BlobBild = new TableColumn(this, "blobBild");
        }
    }
}

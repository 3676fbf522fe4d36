using DatabaseLibrary.Dal;


namespace Fenvito.Dal.Schema
{

    /// <summary>
    /// Represents the table <c>basisartikel_bilder</c>.
    /// </summary>
    public sealed class BasisartikelBilderTable : DatabaseLibrary.Dal.Table
    {

        /// <summary>
        /// Column <c>BasisArtikelBildID</c>.
        /// </summary>
        public readonly TableColumn BasisArtikelBildID;

        /// <summary>
        /// Column <c>BasisArtikelID</c>.
        /// </summary>
        public readonly TableColumn BasisArtikelID;

        /// <summary>
        /// Column <c>bLobbild</c>.
        /// </summary>
        public readonly TableColumn bLobbild;

        /// <summary>
        /// Ctor.
        /// </summary>
        public BasisartikelBilderTable(string alias)
            : base(@"basisartikel_bilder", alias)
        {
            // The key column is created before it becomes primaryKey, so the key never refers to
            // an unset field.
            this.BasisArtikelBildID = new TableColumn(this, "BasisArtikelBildID");
            this.primaryKey = BasisArtikelBildID;
            // The database generates BasisArtikelBildID on insert.
            this.autoInc = true;
            this.BasisArtikelID = new TableColumn(this, "BasisArtikelID");
            // The column is named BLOBBILD in upper case, while the field is bLobbild. Queries use
            // the string.
            this.bLobbild = new TableColumn(this, "BLOBBILD");
        }
    }
}

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Class providing access to system table 'MATERIALCACHE'.
    /// </summary>
    public sealed class MaterialcacheTable : Table {
        /// <summary>
        /// Provides access to system column 'USERID'.
        /// </summary>
        public readonly TableColumn UserID;

        /// <summary>
        /// Provides access to system column 'LIEFERANTID'.
        /// </summary>
        public readonly TableColumn LieferantID;

        /// <summary>
        /// Provides access to system column 'VARIANTENID'.
        /// </summary>
        public readonly TableColumn VariantenID;

        /// <summary>
        /// Creates the table with the given alias.
        /// </summary>
        public MaterialcacheTable( string alias ) : base( "materialcache", alias ) {
            // No primary key or autoInc is set for this table, so the base class defaults apply;
            // rows are identified only by the combination of user, supplier and variant as stored.
            UserID = new TableColumn( this, "UserID" );
            LieferantID = new TableColumn( this, "LieferantID" );
            VariantenID = new TableColumn( this, "VariantenID" );
        }
    }
}

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Class providing access to system table 'MASCHINE_BILD'.
    /// </summary>
    public sealed class MaschineBildTable : Table {
        /// <summary>
        /// Provides access to system column 'MASCHBILDID'.
        /// </summary>
        public readonly TableColumn MaschBildID;

        /// <summary>
        /// Provides access to system column 'MASCHINEID'.
        /// </summary>
        public readonly TableColumn MaschineID;

        /// <summary>
        /// Provides access to system column 'BLOBBILD'.
        /// </summary>
        public readonly TableColumn BlobBild;

        /// <summary>
        /// Creates the table with the given alias.
        /// </summary>
        public MaschineBildTable( string alias ) : base( "maschine_bild", alias ) {
            // MaschBildID is the generated key, and MaschineID links each image row to a machine,
            // so one machine can have several image rows.
            MaschBildID = new TableColumn( this, "MaschBildID" );
            primaryKey = MaschBildID;
            autoInc = true;
            MaschineID = new TableColumn( this, "MASCHINEID" );
            // blobBild holds the binary image data for the row.
            BlobBild = new TableColumn( this, "blobBild" );
        }
    }
}

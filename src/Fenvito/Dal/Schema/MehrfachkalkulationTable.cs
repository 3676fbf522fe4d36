using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Class providing access to system table 'MEHRFACHKALKULATION'.
    /// </summary>
    public sealed class MehrfachkalkulationTable : Table {
        /// <summary>
        /// Provides access to system column 'MEHRFACHKALKULATIONID'.
        /// </summary>
        public readonly TableColumn MehrfachkalkulationID;

        /// <summary>
        /// Provides access to system column 'BERICHT'.
        /// </summary>
        public readonly TableColumn Bericht;

        /// <summary>
        /// Provides access to system column 'EKPKALKULATIONSART'.
        /// </summary>
        public readonly TableColumn EkpKalkulationsArt;

        /// <summary>
        /// Provides access to system column 'EKPKALKULATIONSWERT'.
        /// </summary>
        public readonly TableColumn EkpKalkulationsWert;

        /// <summary>
        /// Provides access to system column 'KALKULATIONSSCHEMA'.
        /// </summary>
        public readonly TableColumn KalkulationsSchema;

        /// <summary>
        /// Provides access to system column 'KALKULATIONSANWENDUNG'.
        /// </summary>
        public readonly TableColumn KalkulationsAnwendung;

        /// <summary>
        /// Provides access to system column 'VERSIONHASH'.
        /// </summary>
        public readonly TableColumn Versionhash;

        /// <summary>
        /// Provides access to system column 'BKATALOGARTIKEL'.
        /// </summary>
        public readonly TableColumn bKatalogArtikel;

        /// <summary>
        /// Creates the table with the given alias.
        /// </summary>
        public MehrfachkalkulationTable( string alias ) : base( "mehrfachkalkulation", alias ) {
            // MehrfachkalkulationID is generated on insert and is the only key of the table.
            MehrfachkalkulationID = new TableColumn( this, "MehrfachkalkulationID" );
            primaryKey = MehrfachkalkulationID;
            autoInc = true;
            Bericht = new TableColumn( this, "Bericht" );
            // EkpKalkulationsArt and EkpKalkulationsWert are stored as a pair of columns; this
            // class does not check whether they fit together.
            EkpKalkulationsArt = new TableColumn( this, "EkpKalkulationsArt" );
            EkpKalkulationsWert = new TableColumn( this, "EkpKalkulationsWert" );
            KalkulationsSchema = new TableColumn( this, "KalkulationsSchema" );
            KalkulationsAnwendung = new TableColumn( this, "KalkulationsAnwendung" );
            // The field is named Versionhash and the column string is versionhash, while the slip
            // table uses VersionHash for both; keep each spelling as it stands.
            Versionhash = new TableColumn( this, "versionhash" );
            // bKatalogArtikel is a flag column following the b prefix convention.
            bKatalogArtikel = new TableColumn( this, "bKatalogArtikel" );
        }
    }
}

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Class providing access to system table 'MITARBEITERZAHL'.
    /// </summary>
    public sealed class MitarbeiterzahlTable : Table {
        /// <summary>
        /// Provides access to system column 'AANZAHL'.
        /// </summary>
        public readonly TableColumn aAnzahl;

        /// <summary>
        /// Provides access to system column 'MITARBEITERZAHLID'.
        /// </summary>
        public readonly TableColumn MitarbeiterzahlID;

        /// <summary>
        /// Creates the table with the given alias.
        /// </summary>
        public MitarbeiterzahlTable( string alias ) : base( "mitarbeiterzahl", alias ) {
            // This column is created before the key column; the order of creation does not matter
            // for primaryKey, which is set after its column exists.
            aAnzahl = new TableColumn( this, "aAnzahl" );
            MitarbeiterzahlID = new TableColumn( this, "MitarbeiterzahlID" );
            // autoInc is not set here, unlike the other tables, so MitarbeiterzahlID must be
            // supplied on insert.
            primaryKey = MitarbeiterzahlID;
        }
    }
}

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Class providing access to system table 'MASCHINENPROTOKOLL'.
    /// </summary>
    public sealed class MaschinenprotokollTable : Table {
        /// <summary>
        /// Provides access to system column 'PROTOKOLLID'.
        /// </summary>
        public readonly TableColumn ProtokollID;

        /// <summary>
        /// Provides access to system column 'WARTUNGID'.
        /// </summary>
        public readonly TableColumn WartungID;

        /// <summary>
        /// Provides access to system column 'ETYP'.
        /// </summary>
        public readonly TableColumn eTyp;

        /// <summary>
        /// Provides access to system column 'DATEERSTELLTAM'.
        /// </summary>
        public readonly TableColumn dateErstelltam;

        /// <summary>
        /// Provides access to system column 'DATELETZTEAENDERUNG'.
        /// </summary>
        public readonly TableColumn dateLetzteaenderung;

        /// <summary>
        /// Provides access to system column 'ATEXT'.
        /// </summary>
        public readonly TableColumn aText;

        /// <summary>
        /// Creates the table with the given alias.
        /// </summary>
        public MaschinenprotokollTable( string alias ) : base( "maschinenprotokoll", alias ) {
            // The column names in this table are given in upper case, unlike the mixed-case names
            // of the neighboring tables; keep them as they are when adding columns.
            ProtokollID = new TableColumn( this, "PROTOKOLLID" );
            primaryKey = ProtokollID;
            autoInc = true;
            // WARTUNGID links a log entry to a maintenance record, matching the WartungID column
            // on the machine table.
            WartungID = new TableColumn( this, "WARTUNGID" );
            eTyp = new TableColumn( this, "ETYP" );
            // The creation date and the last change date are kept in separate columns; this class
            // does not set or update either of them.
            dateErstelltam = new TableColumn( this, "DATEERSTELLTAM" );
            dateLetzteaenderung = new TableColumn( this, "DATELETZTEAENDERUNG" );
            aText = new TableColumn( this, "ATEXT" );
        }
    }
}

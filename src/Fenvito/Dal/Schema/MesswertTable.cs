using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Class providing access to system table 'MESSWERT'.
    /// </summary>
    public sealed class MesswertTable : Table {
        /// <summary>
        /// Provides access to system column 'MESSWERTID'.
        /// </summary>
        public readonly TableColumn MesswertID;

        /// <summary>
        /// Provides access to system column 'STICHPROBENID'.
        /// </summary>
        public readonly TableColumn StichprobenID;

        /// <summary>
        /// Provides access to system column 'ANUMMER'.
        /// </summary>
        public readonly TableColumn aNummer;

        /// <summary>
        /// Provides access to system column 'FPISTVAR'.
        /// </summary>
        public readonly TableColumn fpIstVar;

        /// <summary>
        /// Provides access to system column 'AISTATTR'.
        /// </summary>
        public readonly TableColumn aIstAttr;

        /// <summary>
        /// Provides access to system column 'EERGEBNIS'.
        /// </summary>
        public readonly TableColumn eErgebnis;

        /// <summary>
        /// Creates the table with the given alias.
        /// </summary>
        public MesswertTable( string alias ) : base( "messwert", alias ) {
            // The column names here start in lower case, such as messwertID, while the field names
            // start in upper case; only the string is used as the column name.
            MesswertID = new TableColumn( this, "messwertID" );
            primaryKey = MesswertID;
            autoInc = true;
            StichprobenID = new TableColumn( this, "stichprobenID" );
            // aNummer, fpIstVar and aIstAttr are separate columns for a text number, a numeric
            // actual value and a text attribute value.
            aNummer = new TableColumn( this, "aNummer" );
            fpIstVar = new TableColumn( this, "fpIstVar" );
            aIstAttr = new TableColumn( this, "aIstAttr" );
            // eErgebnis stores the result value of each measured value row.
            eErgebnis = new TableColumn( this, "eErgebnis" );
        }
    }
}

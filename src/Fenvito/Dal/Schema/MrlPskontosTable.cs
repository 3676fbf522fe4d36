using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Class providing access to system table 'MRL_PSKONTOS'.
    /// </summary>
    public sealed class MrlPskontosTable : Table {
        /// <summary>
        /// Provides access to system column 'PIDX'.
        /// </summary>
        public readonly TableColumn PIdx;

        /// <summary>
        /// Provides access to system column 'ID1'.
        /// </summary>
        public readonly TableColumn Id1;

        /// <summary>
        /// Provides access to system column 'ID2'.
        /// </summary>
        public readonly TableColumn Id2;

        /// <summary>
        /// Provides access to system column 'ID3'.
        /// </summary>
        public readonly TableColumn Id3;

        /// <summary>
        /// Provides access to system column 'ID4'.
        /// </summary>
        public readonly TableColumn Id4;

        /// <summary>
        /// Provides access to system column 'ID5'.
        /// </summary>
        public readonly TableColumn Id5;

        /// <summary>
        /// Provides access to system column 'ID6'.
        /// </summary>
        public readonly TableColumn Id6;

        /// <summary>
        /// Provides access to system column 'ID7'.
        /// </summary>
        public readonly TableColumn Id7;

        /// <summary>
        /// Provides access to system column 'ID8'.
        /// </summary>
        public readonly TableColumn Id8;

        /// <summary>
        /// Provides access to system column 'ID9'.
        /// </summary>
        public readonly TableColumn Id9;

        /// <summary>
        /// Provides access to system column 'ID10'.
        /// </summary>
        public readonly TableColumn Id10;

        /// <summary>
        /// Provides access to system column 'ID11'.
        /// </summary>
        public readonly TableColumn Id11;

        /// <summary>
        /// Provides access to system column 'ID12'.
        /// </summary>
        public readonly TableColumn Id12;

        /// <summary>
        /// Provides access to system column 'ID13'.
        /// </summary>
        public readonly TableColumn Id13;

        /// <summary>
        /// Provides access to system column 'ID14'.
        /// </summary>
        public readonly TableColumn Id14;

        /// <summary>
        /// Provides access to system column 'ID15'.
        /// </summary>
        public readonly TableColumn Id15;

        /// <summary>
        /// Provides access to system column 'ID16'.
        /// </summary>
        public readonly TableColumn Id16;

        /// <summary>
        /// Provides access to system column 'USERID'.
        /// </summary>
        public readonly TableColumn UserID;

        /// <summary>
        /// Provides access to system column 'CONNECTIONID'.
        /// </summary>
        public readonly TableColumn ConnectionID;

        /// <summary>
        /// Provides access to system column 'STATE'.
        /// </summary>
        public readonly TableColumn State;

        /// <summary>
        /// Provides access to system column 'COUNTER'.
        /// </summary>
        public readonly TableColumn Counter;

        /// <summary>
        /// Provides access to system column 'TSCREATED'.
        /// </summary>
        public readonly TableColumn TsCreated;

        /// <summary>
        /// Provides access to system column 'TSLOCKED'.
        /// </summary>
        public readonly TableColumn TsLocked;

        /// <summary>
        /// Provides access to system column 'LIVETIME'.
        /// </summary>
        public readonly TableColumn LiveTime;

        /// <summary>
        /// Creates the table with the given alias.
        /// </summary>
        public MrlPskontosTable( string alias ) : base( "mrl_pskontos", alias ) {
            // PIdx is the generated key; the sixteen ID columns below are plain columns, not part
            // of the key.
            PIdx = new TableColumn( this, "PIdx" );
            primaryKey = PIdx;
            autoInc = true;
            // ID1 to ID16 are sixteen separate columns with matching fields; adding or removing
            // one needs a field, its doc comment and a constructor line.
            Id1 = new TableColumn( this, "ID1" );
            Id2 = new TableColumn( this, "ID2" );
            Id3 = new TableColumn( this, "ID3" );
            Id4 = new TableColumn( this, "ID4" );
            Id5 = new TableColumn( this, "ID5" );
            Id6 = new TableColumn( this, "ID6" );
            Id7 = new TableColumn( this, "ID7" );
            Id8 = new TableColumn( this, "ID8" );
            Id9 = new TableColumn( this, "ID9" );
            Id10 = new TableColumn( this, "ID10" );
            Id11 = new TableColumn( this, "ID11" );
            Id12 = new TableColumn( this, "ID12" );
            Id13 = new TableColumn( this, "ID13" );
            Id14 = new TableColumn( this, "ID14" );
            Id15 = new TableColumn( this, "ID15" );
            Id16 = new TableColumn( this, "ID16" );
            // UserID and ConnectionID are stored for each row; this class does not check them or
            // link them to other tables.
            UserID = new TableColumn( this, "UserID" );
            ConnectionID = new TableColumn( this, "ConnectionID" );
            // State and Counter are stored as plain values; their meaning is defined by the code
            // that reads and writes them.
            State = new TableColumn( this, "State" );
            Counter = new TableColumn( this, "Counter" );
            // TsCreated, TsLocked and LiveTime are stored as given; this class does not compute
            // any expiry from them.
            TsCreated = new TableColumn( this, "TsCreated" );
            TsLocked = new TableColumn( this, "TsLocked" );
            LiveTime = new TableColumn( this, "LiveTime" );
        }
    }
}

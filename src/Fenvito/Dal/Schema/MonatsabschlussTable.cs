using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Class providing access to system table 'MONATSABSCHLUSS'.
    /// </summary>
    public sealed class MonatsabschlussTable : Table {
        /// <summary>
        /// Provides access to system column 'MONATSABSCHLUSSID'.
        /// </summary>
        public readonly TableColumn MonatsabschlussID;

        /// <summary>
        /// Provides access to system column 'SACHKONTOID'.
        /// </summary>
        public readonly TableColumn SachKontoID;

        /// <summary>
        /// Provides access to system column 'PERIODEID'.
        /// </summary>
        public readonly TableColumn PeriodeID;

        /// <summary>
        /// Provides access to system column 'DATELTZBUCHUNG'.
        /// </summary>
        public readonly TableColumn dateLtzBuchung;

        /// <summary>
        /// Provides access to system column 'FPUMSATZHABENPLAN'.
        /// </summary>
        public readonly TableColumn fpUmsatzHabenPlan;

        /// <summary>
        /// Provides access to system column 'FPUMSATZSOLLPLAN'.
        /// </summary>
        public readonly TableColumn fpUmsatzSollPlan;

        /// <summary>
        /// Provides access to system column 'FPUMSATZHABENFAKT'.
        /// </summary>
        public readonly TableColumn fpUmsatzHabenFakt;

        /// <summary>
        /// Provides access to system column 'FPUMSATZSOLLFAKT'.
        /// </summary>
        public readonly TableColumn fpUmsatzSollFakt;

        /// <summary>
        /// Provides access to system column 'FPUMSATZHABENJAHR'.
        /// </summary>
        public readonly TableColumn fpUmsatzHabenJahr;

        /// <summary>
        /// Provides access to system column 'FPUMSATZSOLLJAHR'.
        /// </summary>
        public readonly TableColumn fpUmsatzSollJahr;

        /// <summary>
        /// Creates the table with the given alias.
        /// </summary>
        public MonatsabschlussTable( string alias ) : base( "monatsabschluss", alias ) {
            // MonatsabschlussID is generated on insert; a closing row is tied to an account and a
            // period through SachKontoID and PeriodeID.
            MonatsabschlussID = new TableColumn( this, "MonatsabschlussID" );
            primaryKey = MonatsabschlussID;
            autoInc = true;
            SachKontoID = new TableColumn( this, "SachKontoID" );
            PeriodeID = new TableColumn( this, "PeriodeID" );
            // dateLtzBuchung stores a single date value per closing row.
            dateLtzBuchung = new TableColumn( this, "dateLtzBuchung" );
            // Credit and debit totals are kept as separate plan, actual and year columns, six in
            // all; this class does not compute them or keep them consistent.
            fpUmsatzHabenPlan = new TableColumn( this, "fpUmsatzHabenPlan" );
            fpUmsatzSollPlan = new TableColumn( this, "fpUmsatzSollPlan" );
            fpUmsatzHabenFakt = new TableColumn( this, "fpUmsatzHabenFakt" );
            fpUmsatzSollFakt = new TableColumn( this, "fpUmsatzSollFakt" );
            // The year totals are stored columns, not sums built by this class from the period
            // columns.
            fpUmsatzHabenJahr = new TableColumn( this, "fpUmsatzHabenJahr" );
            fpUmsatzSollJahr = new TableColumn( this, "fpUmsatzSollJahr" );
        }
    }
}

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Class providing access to system table 'MODELLAUFBAU'.
    /// </summary>
    public sealed class ModellaufbauTable : Table {
        /// <summary>
        /// Provides access to system column 'MODELLAUFBAUID'.
        /// </summary>
        public readonly TableColumn ModellaufbauID;

        /// <summary>
        /// Provides access to system column 'SCHICHTMODELLID'.
        /// </summary>
        public readonly TableColumn SchichtmodellID;

        /// <summary>
        /// Provides access to system column 'WOCHENNUMMER'.
        /// </summary>
        public readonly TableColumn Wochennummer;

        /// <summary>
        /// Provides access to system column 'WOCHENTAG'.
        /// </summary>
        public readonly TableColumn Wochentag;

        /// <summary>
        /// Provides access to system column 'SCHICHTID'.
        /// </summary>
        public readonly TableColumn SchichtID;

        /// <summary>
        /// Creates the table with the given alias.
        /// </summary>
        public ModellaufbauTable( string alias ) : base( "modellaufbau", alias ) {
            // Each row places one shift in a shift model, identified by week number and weekday.
            ModellaufbauID = new TableColumn( this, "MODELLAUFBAUID" );
            primaryKey = ModellaufbauID;
            autoInc = true;
            SchichtmodellID = new TableColumn( this, "SCHICHTMODELLID" );
            // Week number and weekday are stored as separate columns; their ranges are not checked
            // here.
            Wochennummer = new TableColumn( this, "WOCHENNUMMER" );
            Wochentag = new TableColumn( this, "WOCHENTAG" );
            // SCHICHTID refers to the shift used on that day of the model.
            SchichtID = new TableColumn( this, "SCHICHTID" );
        }
    }
}

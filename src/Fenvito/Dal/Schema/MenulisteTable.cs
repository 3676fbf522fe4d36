using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Class providing access to system table 'MENULISTE'.
    /// </summary>
    public sealed class MenulisteTable : Table {
        /// <summary>
        /// Provides access to system column 'MENUVERSID'.
        /// </summary>
        public readonly TableColumn MenuVersID;

        /// <summary>
        /// Provides access to system column 'LISTE'.
        /// </summary>
        public readonly TableColumn Liste;

        /// <summary>
        /// Creates the table with the given alias.
        /// </summary>
        public MenulisteTable( string alias ) : base( "menuliste", alias ) {
            // MenuVersID is both the primary key and generated on insert, so each stored menu list
            // gets a new ID.
            MenuVersID = new TableColumn( this, "MenuVersID" );
            primaryKey = MenuVersID;
            autoInc = true;
            // Liste holds the menu list content in a single column.
            Liste = new TableColumn( this, "Liste" );
        }
    }
}

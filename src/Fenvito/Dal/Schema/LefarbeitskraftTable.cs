/*
 * Maps the "lefarbeitskraft" table to three column handles, with LEFarbeitskraftID registered as
 * primary key and autoInc enabled, and ArbeitskraftID and eSichtbar as plain columns.
 */
using database = DatabaseLibrary.Dal.Database;
using table = DatabaseLibrary.Dal.Table;
using tableColumn = DatabaseLibrary.Dal.TableColumn;

namespace Fenvito.Dal.Schema
{
    public sealed class LefarbeitskraftTable : table
    {
        public readonly tableColumn LEFarbeitskraftID ;
        public readonly tableColumn ArbeitskraftID ;
        public readonly tableColumn eSichtbar ;

        public LefarbeitskraftTable(string alias) : base("lefarbeitskraft", alias)
        {
            this.LEFarbeitskraftID = new tableColumn(this, "LEFarbeitskraftID");
            this.primaryKey = LEFarbeitskraftID;
            this.autoInc = true;
            this.ArbeitskraftID = new tableColumn(this, "ArbeitskraftID");
            this.eSichtbar = new tableColumn(this, "eSichtbar");
        }
    }
}

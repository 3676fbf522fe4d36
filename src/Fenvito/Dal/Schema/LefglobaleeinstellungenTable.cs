/*
 * Maps the "lefglobaleeinstellungen" table to two column handles, Optionen and Timer, bound to the
 * lowercase names "optionen" and "timer"; no primaryKey is set.
 */
using database = DatabaseLibrary.Dal.Database;
using table = DatabaseLibrary.Dal.Table;
using tableColumn = DatabaseLibrary.Dal.TableColumn;

namespace Fenvito.Dal.Schema
{
    public sealed class LefglobaleeinstellungenTable : table
    {
        public readonly tableColumn Optionen ;
        public readonly tableColumn Timer ;

        public LefglobaleeinstellungenTable(string alias) : base("lefglobaleeinstellungen", alias)
        {
            this.Optionen = new tableColumn(this, "optionen");
            this.Timer = new tableColumn(this, "timer");
        }
    }
}

/*
 * Maps the "leffarbtabelle" table to three column handles. This constructor assigns no primaryKey
 * or autoInc, and each capitalised field is bound to an all-lowercase column name.
 */
using database = DatabaseLibrary.Dal.Database;
using table = DatabaseLibrary.Dal.Table;
using tableColumn = DatabaseLibrary.Dal.TableColumn;

namespace Fenvito.Dal.Schema
{
    public sealed class LeffarbtabelleTable : table
    {
        public readonly tableColumn Farbwert ;
        public readonly tableColumn Fertigungsauftragid ;
        public readonly tableColumn Arbeitsgangid ;

        public LeffarbtabelleTable(string alias) : base("leffarbtabelle", alias)
        {
            this.Farbwert = new tableColumn(this, "farbwert");
            this.Fertigungsauftragid = new tableColumn(this, "fertigungsauftragid");
            this.Arbeitsgangid = new tableColumn(this, "arbeitsgangid");
        }
    }
}

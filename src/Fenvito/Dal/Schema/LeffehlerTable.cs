/*
 * Maps the "leffehler" table to three column handles. The constructor assigns no primaryKey or
 * autoInc, and the Optionen field is bound to the lowercase column "optionen".
 */
using database = DatabaseLibrary.Dal.Database;
using table = DatabaseLibrary.Dal.Table;
using tableColumn = DatabaseLibrary.Dal.TableColumn;

namespace Fenvito.Dal.Schema
{
    public sealed class LeffehlerTable : table
    {
        public readonly tableColumn FAPagID ;
        public readonly tableColumn BestellungArtikelPositionID ;
        public readonly tableColumn Optionen ;

        public LeffehlerTable(string alias) : base("leffehler", alias)
        {
            this.FAPagID = new tableColumn(this, "FAPagID");
            this.BestellungArtikelPositionID = new tableColumn(this, "BestellungArtikelPositionID");
            this.Optionen = new tableColumn(this, "optionen");
        }
    }
}

/*
 * Maps the "lefmaschzeiterfassung" table to seven column handles, with LEFmaschZeiterfassungID
 * registered as the auto-increment primary key. Its FAPagID, MaschineID and bBearbTyp columns have
 * the same names as those in LefistnettozeitenTable.
 */
using database = DatabaseLibrary.Dal.Database;
using table = DatabaseLibrary.Dal.Table;
using tableColumn = DatabaseLibrary.Dal.TableColumn;

namespace Fenvito.Dal.Schema
{
    public sealed class LefmaschzeiterfassungTable : table
    {
        public readonly tableColumn LEFmaschZeiterfassungID ;
        public readonly tableColumn FAPagID ;
        public readonly tableColumn MaschineID ;
        public readonly tableColumn ArbeitskraftID ;
        public readonly tableColumn bBearbTyp ;
        public readonly tableColumn dateStartUTC ;
        public readonly tableColumn dateEndeUTC ;

        public LefmaschzeiterfassungTable(string alias) : base("lefmaschzeiterfassung", alias)
        {
            this.LEFmaschZeiterfassungID = new tableColumn(this, "LEFmaschZeiterfassungID");
            this.primaryKey = LEFmaschZeiterfassungID;
            this.autoInc = true;
            this.FAPagID = new tableColumn(this, "FAPagID");
            this.MaschineID = new tableColumn(this, "MaschineID");
            this.ArbeitskraftID = new tableColumn(this, "ArbeitskraftID");
            this.bBearbTyp = new tableColumn(this, "bBearbTyp");
            // dateStartUTC and dateEndeUTC are bound under exactly these names; this class does no
            // conversion of their values.
            this.dateStartUTC = new tableColumn(this, "dateStartUTC");
            this.dateEndeUTC = new tableColumn(this, "dateEndeUTC");
        }
    }
}

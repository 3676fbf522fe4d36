/*
 * Maps the "lefistnettozeiten" table to six column handles, with LEFistnettozeitenID as the
 * auto-increment primary key. FAPagID, MaschineID and bBearbTyp use the same column names as in
 * LefmaschzeiterfassungTable.
 */
using database = DatabaseLibrary.Dal.Database;
using table = DatabaseLibrary.Dal.Table;
using tableColumn = DatabaseLibrary.Dal.TableColumn;

namespace Fenvito.Dal.Schema
{
    public sealed class LefistnettozeitenTable : table
    {
        public readonly tableColumn LEFistnettozeitenID ;
        public readonly tableColumn FAPagID ;
        public readonly tableColumn MaschineID ;
        public readonly tableColumn bBearbTyp ;
        public readonly tableColumn dateMonat ;
        public readonly tableColumn IstzeitSekunden ;

        public LefistnettozeitenTable(string alias) : base("lefistnettozeiten", alias)
        {
            this.LEFistnettozeitenID = new tableColumn(this, "LEFistnettozeitenID");
            this.primaryKey = LEFistnettozeitenID;
            this.autoInc = true;
            this.FAPagID = new tableColumn(this, "FAPagID");
            this.MaschineID = new tableColumn(this, "MaschineID");
            this.bBearbTyp = new tableColumn(this, "bBearbTyp");
            this.dateMonat = new tableColumn(this, "dateMonat");
            // The field IstzeitSekunden is bound to "istzeitSekunden", whose first letter is
            // lowercase; the literal must match the stored column exactly.
            this.IstzeitSekunden = new tableColumn(this, "istzeitSekunden");
        }
    }
}

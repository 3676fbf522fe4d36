/*
 * Maps the "lefzeitmodell" table to four column handles. LEFzeitmodellID is the auto-increment
 * primary key, and the same column name appears in LefzeitmodelleintragTable without a key.
 */
using database = DatabaseLibrary.Dal.Database;
using table = DatabaseLibrary.Dal.Table;
using tableColumn = DatabaseLibrary.Dal.TableColumn;

namespace Fenvito.Dal.Schema
{
    public sealed class LefzeitmodellTable : table
    {
        public readonly tableColumn LEFzeitmodellID ;
        public readonly tableColumn aBezeichnung ;
        public readonly tableColumn dateTag ;
        public readonly tableColumn eTyp ;

        public LefzeitmodellTable(string alias) : base("lefzeitmodell", alias)
        {
            this.LEFzeitmodellID = new tableColumn(this, "LEFzeitmodellID");
            this.primaryKey = LEFzeitmodellID;
            this.autoInc = true;
            this.aBezeichnung = new tableColumn(this, "aBezeichnung");
            this.dateTag = new tableColumn(this, "dateTag");
            this.eTyp = new tableColumn(this, "eTyp");
        }
    }
}

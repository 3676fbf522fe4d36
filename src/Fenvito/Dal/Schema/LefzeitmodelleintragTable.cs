/*
 * Maps the "lefzeitmodelleintrag" table to four column handles with no primaryKey or autoInc. Its
 * LEFzeitmodellID column shares its name with the primary key of LefzeitmodellTable.
 */
using database = DatabaseLibrary.Dal.Database;
using table = DatabaseLibrary.Dal.Table;
using tableColumn = DatabaseLibrary.Dal.TableColumn;

namespace Fenvito.Dal.Schema
{
    public sealed class LefzeitmodelleintragTable : table
    {
        public readonly tableColumn LEFzeitmodellID ;
        public readonly tableColumn AnfangMinute ;
        public readonly tableColumn EndeMinute ;
        public readonly tableColumn Anzahl ;

        public LefzeitmodelleintragTable(string alias) : base("lefzeitmodelleintrag", alias)
        {
            this.LEFzeitmodellID = new tableColumn(this, "LEFzeitmodellID");
            this.AnfangMinute = new tableColumn(this, "anfangMinute");
            this.EndeMinute = new tableColumn(this, "endeMinute");
            this.Anzahl = new tableColumn(this, "anzahl");
        }
    }
}

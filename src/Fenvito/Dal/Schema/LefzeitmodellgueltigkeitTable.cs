/*
 * Maps the "lefzeitmodellgueltigkeit" table to three column handles: aLEFzeitmodellBezeichnung,
 * dateVon and dateBis. The constructor assigns no primaryKey or autoInc.
 */
using database = DatabaseLibrary.Dal.Database;
using table = DatabaseLibrary.Dal.Table;
using tableColumn = DatabaseLibrary.Dal.TableColumn;

namespace Fenvito.Dal.Schema
{
    public sealed class LefzeitmodellgueltigkeitTable : table
    {
        public readonly tableColumn aLEFzeitmodellBezeichnung ;
        public readonly tableColumn dateVon ;
        public readonly tableColumn dateBis ;

        public LefzeitmodellgueltigkeitTable(string alias) : base("lefzeitmodellgueltigkeit", alias)
        {
            this.aLEFzeitmodellBezeichnung = new tableColumn(this, "aLEFzeitmodellBezeichnung");
            this.dateVon = new tableColumn(this, "dateVon");
            this.dateBis = new tableColumn(this, "dateBis");
        }
    }
}

/*
 * Describes the packmittellagerentnahme table as an aliased Table with five columns.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class PackmittellagerentnahmeTable : Table
    {
        public readonly TableColumn Packmittellagerentnahmeid;
        public readonly TableColumn Verladungid;
        public readonly TableColumn Sendung3positionid;
        public readonly TableColumn Azeichnungsnummer;
        public readonly TableColumn fpEKPgesamt;

        public PackmittellagerentnahmeTable(string alias)
            : base("packmittellagerentnahme", alias)
        {
            // The fields start with a capital letter while the column strings are lower case, for
            // example Packmittellagerentnahmeid maps to "packmittellagerentnahmeid". Only the
            // strings are handed to each column.
            Packmittellagerentnahmeid = new TableColumn(this, "packmittellagerentnahmeid");
            primaryKey = Packmittellagerentnahmeid;
            autoInc = true;
            Verladungid = new TableColumn(this, "verladungid");
            Sendung3positionid = new TableColumn(this, "sendung3positionid");
            Azeichnungsnummer = new TableColumn(this, "azeichnungsnummer");
            fpEKPgesamt = new TableColumn(this, "fpEKPgesamt");
        }
    }
}

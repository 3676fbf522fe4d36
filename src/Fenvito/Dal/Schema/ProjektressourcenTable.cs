/*
 * Describes the projektressourcen table: six TableColumn fields bound to this instance, with
 * ProjektRessourcenID as the inherited primaryKey and autoInc set to true. Besides ProjektID and
 * AufgabenID, each row carries both a PersID and a LeihArbID column.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ProjektressourcenTable : Table
    {
        public readonly TableColumn ProjektRessourcenID;
        public readonly TableColumn PersID;
        public readonly TableColumn LeihArbID;
        public readonly TableColumn ProjektID;
        public readonly TableColumn AufgabenID;
        public readonly TableColumn fpSollstunden;

        public ProjektressourcenTable(string alias) : base("projektressourcen", alias)
        {
            ProjektRessourcenID = new TableColumn(this, "ProjektRessourcenID");
            // Assigned after ProjektRessourcenID is constructed, so that primaryKey does not
            // capture null.
            primaryKey = ProjektRessourcenID;
            autoInc = true;
            PersID = new TableColumn(this, "PersID");
            LeihArbID = new TableColumn(this, "LeihArbID");
            ProjektID = new TableColumn(this, "ProjektID");
            AufgabenID = new TableColumn(this, "AufgabenID");
            fpSollstunden = new TableColumn(this, "fpSollstunden");
        }
    }
}

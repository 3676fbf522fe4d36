/*
 * Maps the "fertigungsort" table under a given alias with four columns, FertortID being the
 * primary key.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the table/view "fertigungsort"
    /// </summary>
    public sealed class FertigungsortTable : Table
    {


        public readonly TableColumn FertortID;
        public readonly TableColumn BereichID;
        public readonly TableColumn aNummer;
        public readonly TableColumn aBezeichnung;

        public FertigungsortTable(string alias) : base("fertigungsort", alias)
        {
            // FertigungsbereichTable also uses the "FERTORTID" string for one of its columns. It
            // is built first so that primaryKey can take it on the next line.
            FertortID = new TableColumn(this, "FERTORTID");
            this.primaryKey = FertortID;
            BereichID = new TableColumn(this, "BEREICHID");
            aNummer = new TableColumn(this, "ANUMMER");
            aBezeichnung = new TableColumn(this, "ABEZEICHNUNG");
        }
    }
}

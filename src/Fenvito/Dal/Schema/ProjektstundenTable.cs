/*
 * Describes the projektstunden table with six columns, using ProjektstundenID as the inherited
 * primaryKey and setting autoInc to true. The table has no ProjektID column; its link column is
 * ProjektRessourcenID.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ProjektstundenTable : Table
    {
        public readonly TableColumn ProjektstundenID;
        public readonly TableColumn ProjektRessourcenID;
        public readonly TableColumn fpStunden;
        public readonly TableColumn aBemerkungen;
        public readonly TableColumn dateDatum;
        public readonly TableColumn bBerechnet;

        public ProjektstundenTable(string alias) : base("projektstunden", alias)
        {
            ProjektstundenID = new TableColumn(this, "ProjektstundenID");
            primaryKey = ProjektstundenID;
            autoInc = true;
            // Uses the same column name string as the primary key of ProjektressourcenTable.
            ProjektRessourcenID = new TableColumn(this, "ProjektRessourcenID");
            fpStunden = new TableColumn(this, "fpStunden");
            aBemerkungen = new TableColumn(this, "aBemerkungen");
            dateDatum = new TableColumn(this, "dateDatum");
            bBerechnet = new TableColumn(this, "bBerechnet");
        }
    }
}

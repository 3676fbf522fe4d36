/*
 * Describes the projektplan table. The alias and table name go to the Table base, and thirteen
 * TableColumn fields are built against this instance. Each field is readonly, so it is set once
 * here. SchrittID, not ProjektPlanID, is stored as the inherited primaryKey, with autoInc set to
 * true.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ProjektplanTable : Table
    {
        public readonly TableColumn SchrittID;
        public readonly TableColumn ProjektPlanID;
        public readonly TableColumn Schrittnummer;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn BearbeiterID;
        public readonly TableColumn bBearbeiterTyp;
        public readonly TableColumn ZuarbeiterID;
        public readonly TableColumn bZuarbeiterTyp;
        public readonly TableColumn Start;
        public readonly TableColumn Ende;
        public readonly TableColumn aBemerkung;
        public readonly TableColumn Status;
        public readonly TableColumn aStatus;

        public ProjektplanTable(string alias) : base("projektplan", alias)
        {
            SchrittID = new TableColumn(this, "SchrittID");
            primaryKey = SchrittID;
            autoInc = true;
            // ProjektPlanID is an ordinary column here; code that needs the row key must use
            // SchrittID.
            ProjektPlanID = new TableColumn(this, "ProjektPlanID");
            Schrittnummer = new TableColumn(this, "Schrittnummer");
            aBezeichnung = new TableColumn(this, "aBezeichnung");
            BearbeiterID = new TableColumn(this, "BearbeiterID");
            bBearbeiterTyp = new TableColumn(this, "bBearbeiterTyp");
            ZuarbeiterID = new TableColumn(this, "ZuarbeiterID");
            bZuarbeiterTyp = new TableColumn(this, "bZuarbeiterTyp");
            Start = new TableColumn(this, "Start");
            Ende = new TableColumn(this, "Ende");
            aBemerkung = new TableColumn(this, "aBemerkung");
            Status = new TableColumn(this, "Status");
            // Status and aStatus are two distinct columns, each with its own TableColumn object.
            aStatus = new TableColumn(this, "aStatus");
        }
    }
}

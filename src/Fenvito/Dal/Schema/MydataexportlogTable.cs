/*
 * Maps the mydataexportlog table as a sealed Table subclass whose constructor passes the fixed
 * name and an alias to the base class. It creates ExportLogID and makes it the primary key with
 * autoInc enabled before building the other columns, each bound to this instance.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class MydataexportlogTable : Table
    {

        public readonly TableColumn ExportLogID;
        public readonly TableColumn VariantenID;
        public readonly TableColumn aArtikelNummer;
        public readonly TableColumn aChargenNummer;
        public readonly TableColumn fpMenge;
        public readonly TableColumn dateExport;
        public readonly TableColumn BearbeiterID;
        public readonly TableColumn aBemerkung;


        public MydataexportlogTable(string alias) 
            : base("mydataexportlog", alias)
        { 
            // The key column must exist before primaryKey refers to it; reordering would leave
            // primaryKey null.
            ExportLogID = new TableColumn(this, "ExportLogID");
            this.primaryKey = this.ExportLogID;
            autoInc = true;

            // The remaining strings match their field names one to one, so the field list and the
            // column list stay in the same order.
            VariantenID = new TableColumn(this, "VariantenID");
            aArtikelNummer = new TableColumn(this, "aArtikelNummer");
            aChargenNummer = new TableColumn(this, "aChargenNummer");
            fpMenge = new TableColumn(this, "fpMenge");
            dateExport = new TableColumn(this, "dateExport");
            BearbeiterID = new TableColumn(this, "BearbeiterID");
            aBemerkung = new TableColumn(this, "aBemerkung");
        }
    }
}

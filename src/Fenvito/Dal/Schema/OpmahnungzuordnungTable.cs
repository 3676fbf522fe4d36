/*
 * Maps the opmahnungzuordnung table as a sealed Table subclass. The constructor hands the fixed
 * name and an alias to the base class. It makes OPMahnungID the primary key with autoInc on. It
 * then builds the other columns, among them MahnungID and an "OPID" column named like
 * OffenePostenTable's key column.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class OpmahnungzuordnungTable : Table
    {

        public readonly TableColumn OPMahnungID;
        public readonly TableColumn MahnungID;
        public readonly TableColumn OpID;
        public readonly TableColumn eZahlungsart;
        public readonly TableColumn dateBelegDatum;
        public readonly TableColumn aBuchBelegNr;
        public readonly TableColumn dateFaelligohneSK;
        public readonly TableColumn eOPTyp;
        public readonly TableColumn MahnstufeOP;
        public readonly TableColumn dateLtzMahnOP;
        public readonly TableColumn fpBetragOP;
        public readonly TableColumn fpZinsenOP;
        public readonly TableColumn eStatus;


        public OpmahnungzuordnungTable(string alias) 
            : base("opmahnungzuordnung", alias)
        { 
            // primaryKey needs this column to exist, so creation has to come before the assignment
            // below.
            OPMahnungID = new TableColumn(this, "OPMahnungID");
            this.primaryKey = this.OPMahnungID;
            autoInc = true;

            MahnungID = new TableColumn(this, "MahnungID");
            // The field is OpID while the string is "OPID", matching the name of
            // OffenePostenTable's key column; only the string reaches TableColumn.
            OpID = new TableColumn(this, "OPID");
            // Several of the following strings, such as eZahlungsart, dateBelegDatum,
            // dateFaelligohneSK, eOPTyp and eStatus, repeat column names from OffenePostenTable;
            // they are separate TableColumn objects bound to this table, not shared ones.
            eZahlungsart = new TableColumn(this, "eZahlungsart");
            dateBelegDatum = new TableColumn(this, "dateBelegDatum");
            aBuchBelegNr = new TableColumn(this, "aBuchBelegNr");
            dateFaelligohneSK = new TableColumn(this, "dateFaelligohneSK");
            eOPTyp = new TableColumn(this, "eOPTyp");
            MahnstufeOP = new TableColumn(this, "MahnstufeOP");
            dateLtzMahnOP = new TableColumn(this, "dateLtzMahnOP");
            fpBetragOP = new TableColumn(this, "fpBetragOP");
            fpZinsenOP = new TableColumn(this, "fpZinsenOP");
            eStatus = new TableColumn(this, "eStatus");
        }
    }
}

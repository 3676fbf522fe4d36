/*
 * Describes the grobplanung table for building queries, with GRPLID as the primary key and autoInc
 * set; each column is created in the constructor with this table as its owner.
 */
using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class GrobplanungTable : Table
    {
        public readonly TableColumn GrplID;
        public readonly TableColumn AuftragID;
        public readonly TableColumn dateErstelltan;
        public readonly TableColumn dateVon;
        public readonly TableColumn dateBis;
        public readonly TableColumn eTyp;
        public readonly TableColumn dateGeandertan;

        public GrobplanungTable(String alias) : base("grobplanung", alias)
        {
            // The column names are upper case strings such as "GRPLID" and "DATEERSTELLTAN", while
            // the fields use mixed case; queries use the string.
            GrplID = new TableColumn(this, "GRPLID");
            primaryKey = GrplID;
            autoInc = true;
            AuftragID = new TableColumn(this, "AUFTRAGID");
            dateErstelltan = new TableColumn(this, "DATEERSTELLTAN");
            dateVon = new TableColumn(this, "DATEVON");
            dateBis = new TableColumn(this, "DATEBIS");
            eTyp = new TableColumn(this, "ETYP");
            dateGeandertan = new TableColumn(this, "DATEGEANDERTAN");
        }
    }
}

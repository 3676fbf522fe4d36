/*
 * Describes the grobplanungressourcen table for building queries. GRPLREID is the primary key with
 * autoInc set, and each further column is created in the constructor with this table as its owner.
 */
using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class GrobplanungressourcenTable : Table
    {
        public readonly TableColumn GrplreID;
        public readonly TableColumn bEzeichnung;
        public readonly TableColumn Nummer;
        public readonly TableColumn dateVon;
        public readonly TableColumn dateBis;
        public readonly TableColumn GrplposID;
        public readonly TableColumn RessourcenID;

        public GrobplanungressourcenTable(String alias) : base("grobplanungressourcen", alias)
        {
            GrplreID = new TableColumn(this, "GRPLREID");
            primaryKey = GrplreID;
            autoInc = true;
            // The field bEzeichnung stands for the column "BEZEICHNUNG"; the string, not the field
            // name, is what queries use.
            bEzeichnung = new TableColumn(this, "BEZEICHNUNG");
            Nummer = new TableColumn(this, "NUMMER");
            dateVon = new TableColumn(this, "DATEVON");
            dateBis = new TableColumn(this, "DATEBIS");
            GrplposID = new TableColumn(this, "GRPLPOSID");
            // Unlike the upper case names before it, this column name is in mixed case.
            RessourcenID = new TableColumn(this, "RessourcenID");
        }
    }
}

/*
 * Describes the grobplanungpositionen table for building queries. POSID is the primary key with
 * autoInc set, and the other columns are created in the constructor with this table as their
 * owner.
 */
using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class GrobplanungpositionenTable : Table
    {
        public readonly TableColumn PosID;
        public readonly TableColumn Posnr;
        public readonly TableColumn GrplID;
        public readonly TableColumn dateStart;
        public readonly TableColumn dateEnde;
        public readonly TableColumn dateRzende;
        public readonly TableColumn dateDzstart;
        public readonly TableColumn TechposID;
        public readonly TableColumn TechPosKomponentenID;

        public GrobplanungpositionenTable(String alias) : base("grobplanungpositionen", alias)
        {
            PosID = new TableColumn(this, "POSID");
            primaryKey = PosID;
            autoInc = true;
            Posnr = new TableColumn(this, "POSNR");
            // Has the same column name as the key of grobplanung, GRPLID.
            GrplID = new TableColumn(this, "GRPLID");
            dateStart = new TableColumn(this, "DATESTART");
            dateEnde = new TableColumn(this, "DATEENDE");
            dateRzende = new TableColumn(this, "DATERZENDE");
            dateDzstart = new TableColumn(this, "DATEDZSTART");
            TechposID = new TableColumn(this, "TECHPOSID");
            // This column name is written in mixed case, unlike the upper case names above it;
            // queries use it exactly as written.
            TechPosKomponentenID = new TableColumn(this, "techPosKomponentenID");
        }
    }
}

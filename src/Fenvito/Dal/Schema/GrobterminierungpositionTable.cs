/*
 * Maps table grobterminierungposition. The constructor hands the table name and an alias to Table,
 * then creates one TableColumn per column. It marks gtPositionID as primary key and sets autoInc.
 */
using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class GrobterminierungpositionTable : Table
    {
        public readonly TableColumn GtPositionID;
        public readonly TableColumn DateStart;
        public readonly TableColumn DateEnde;
        public readonly TableColumn Fapid;
        public readonly TableColumn ArbeitsgangID;
        public readonly TableColumn AuftragID;
        public readonly TableColumn fpDauer;
        public readonly TableColumn fpDauerWE;

        public GrobterminierungpositionTable(String alias) : base("grobterminierungposition", alias)
        {
            // Each string is the column name as passed on. In several columns its case differs
            // from the field name, as gtPositionID, fapid and auftragID show.
            GtPositionID = new TableColumn(this, "gtPositionID");
            primaryKey = GtPositionID;
            autoInc = true;
            DateStart = new TableColumn(this, "DateStart");
            DateEnde = new TableColumn(this, "DateEnde");
            Fapid = new TableColumn(this, "fapid");
            ArbeitsgangID = new TableColumn(this, "ArbeitsgangID");
            AuftragID = new TableColumn(this, "auftragID");
            fpDauer = new TableColumn(this, "fpDauer");
            fpDauerWE = new TableColumn(this, "fpDauerWE");
        }
    }
}

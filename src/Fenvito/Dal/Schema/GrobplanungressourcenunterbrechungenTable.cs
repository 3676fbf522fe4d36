/*
 * Maps the grobplanungressourcenunterbrechungen table onto TableColumn fields, which the
 * constructor creates under their upper-case database names, with an auto-increment key.
 */
using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class GrobplanungressourcenunterbrechungenTable : Table
    {
        public readonly TableColumn GrplreunID;
        public readonly TableColumn GrplreID;
        public readonly TableColumn dateVon;
        public readonly TableColumn dateBis;

        /// <summary>
        /// Interruptions of a planning resource, keyed by GRPLREUNID and linked to a resource
        /// through GRPLREID.
        /// </summary>
        public GrobplanungressourcenunterbrechungenTable(String alias) : base("grobplanungressourcenunterbrechungen", alias)
        {
            // The key column is created before primaryKey is assigned, so primaryKey never holds
            // null.
            GrplreunID = new TableColumn(this, "GRPLREUNID");
            primaryKey = GrplreunID;
            autoInc = true;
            // Same column string as the key of grobplanungressourcen
            // (GrobplanungressourcenTable.GrplreID).
            GrplreID = new TableColumn(this, "GRPLREID");
            dateVon = new TableColumn(this, "DATEVON");
            dateBis = new TableColumn(this, "DATEBIS");
        }
    }
}

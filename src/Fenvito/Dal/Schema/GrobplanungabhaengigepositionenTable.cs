/*
 * Describes the grobplanungabhaengigepositionen table with two columns, POSID and TECHPOSID;
 * autoInc stays unset.
 */
using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class GrobplanungabhaengigepositionenTable : Table
    {
        public readonly TableColumn PosID;
        public readonly TableColumn TechposID;

        public GrobplanungabhaengigepositionenTable(String alias) : base("grobplanungabhaengigepositionen", alias)
        {
            PosID = new TableColumn(this, "POSID");
            primaryKey = PosID;
            TechposID = new TableColumn(this, "TECHPOSID");
            // This replaces the earlier assignment, so primaryKey ends up as TECHPOSID.
            primaryKey = TechposID;
        }
    }
}

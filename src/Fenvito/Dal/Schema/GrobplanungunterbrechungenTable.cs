/*
 * Maps table grobplanungunterbrechungen to one TableColumn per column, used in queries under the
 * given alias. UNTERBRID is the primary key, and autoInc is set.
 */
using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class GrobplanungunterbrechungenTable : Table
    {
        public readonly TableColumn UnterbrID;
        public readonly TableColumn PosID;
        public readonly TableColumn dateStart;
        public readonly TableColumn dateEnde;

        public GrobplanungunterbrechungenTable(String alias) : base("grobplanungunterbrechungen", alias)
        {
            UnterbrID = new TableColumn(this, "UNTERBRID");
            // This is set only after UnterbrID holds its column, because the readonly field is
            // null until then.
            primaryKey = UnterbrID;
            autoInc = true;
            PosID = new TableColumn(this, "POSID");
            dateStart = new TableColumn(this, "DATESTART");
            dateEnde = new TableColumn(this, "DATEENDE");
        }
    }
}

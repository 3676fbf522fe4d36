/*
 * Maps the "tabellen" table under a given alias with two columns: TabellenID as primary key, and
 * aBez.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the table/view "tabellen"
    /// </summary>
    public sealed class TabellenTable : Table
    {


        public readonly TableColumn TabellenID;
        public readonly TableColumn aBez;

        public TabellenTable(string alias) : base("tabellen", alias)
        {
            // LockedrowsTable uses the same "TabellenID" name string.
            TabellenID = new TableColumn(this, "TabellenID");
            this.primaryKey = TabellenID;
            aBez = new TableColumn(this, "aBez");
        }
    }
}

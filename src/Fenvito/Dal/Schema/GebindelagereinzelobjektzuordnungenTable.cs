/*
 * Describes the "gebindelagereinzelobjektzuordnungen" table, which has two columns, GebindeID and
 * LagerEinzelObjektID, and does not set autoInc. Its GebindeID string matches the key column
 * string of GebindeTable.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class GebindelagereinzelobjektzuordnungenTable : Table
    {
        public readonly TableColumn GebindeID;
        public readonly TableColumn LagerEinzelObjektID;
        public GebindelagereinzelobjektzuordnungenTable(string alias)
            : base("gebindelagereinzelobjektzuordnungen", alias)
        {
            this.GebindeID = new TableColumn(this, "GebindeID");
            this.primaryKey = this.GebindeID;
            this.LagerEinzelObjektID = new TableColumn(this, "LagerEinzelObjektID");
            this.primaryKey = this.LagerEinzelObjektID;
        }
    }
}

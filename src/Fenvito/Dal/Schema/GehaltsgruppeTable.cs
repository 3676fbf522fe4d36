/*
 * Maps the two-column "gehaltsgruppe" table, with primaryKey GehaltsgruppeID and the column
 * aGehaltsgruppe. autoInc is not set here.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class GehaltsgruppeTable : Table
    {
        public readonly TableColumn GehaltsgruppeID;
        public readonly TableColumn aGehaltsgruppe;
        public GehaltsgruppeTable(string alias)
            : base("gehaltsgruppe", alias)
        {
            this.GehaltsgruppeID = new TableColumn(this, "GehaltsgruppeID");
            this.primaryKey = this.GehaltsgruppeID;
            this.aGehaltsgruppe = new TableColumn(this, "aGehaltsgruppe");
        }
    }
}

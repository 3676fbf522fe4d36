/*
 * Maps the tablejoin table under a given alias. TableJoinID is primaryKey with autoInc set, and
 * six readonly columns follow, each created with this instance as its table.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class TablejoinTable : Table
    {
        public readonly TableColumn TableJoinID;
        public readonly TableColumn BenutzerReportID;
        public readonly TableColumn TabelleID;
        public readonly TableColumn aAlias;
        public readonly TableColumn eJoinType;
        public readonly TableColumn JoinTableID;
        public readonly TableColumn JoinColumnID;
        
        public TablejoinTable(string alias):base("tablejoin", alias)
        {
            TableJoinID = new TableColumn(this, "TableJoinID");
            primaryKey = TableJoinID;
			autoInc = true;
            BenutzerReportID = new TableColumn(this, "BenutzerReportID");
            // TabelleID and aAlias use the same column names as columns of the tabelle table. In
            // this class, though, they are separate TableColumn objects owned by the tablejoin
            // instance.
            TabelleID = new TableColumn(this, "TabelleID");
            aAlias = new TableColumn(this, "aAlias");
            eJoinType = new TableColumn(this, "eJoinType");
            JoinTableID = new TableColumn(this, "JoinTableID");
            // The column objects are new for each instance. Two TablejoinTable objects with
            // different aliases therefore never share a TableColumn.
            JoinColumnID = new TableColumn(this, "JoinColumnID");
            
        }
    }
}

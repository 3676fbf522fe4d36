/*
 * Maps the tabcontrolorder table under a given alias. aTabControlGuid, Tabindex and ProfileID are
 * each assigned to primaryKey right after they are created, and aTabPage is not. The constructor
 * never sets autoInc, so no column here is marked that way.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class TabcontrolorderTable : Table
    {
        public readonly TableColumn aTabControlGuid;
        public readonly TableColumn Tabindex;
        public readonly TableColumn aTabPage;
        public readonly TableColumn ProfileID;
        
        public TabcontrolorderTable(string alias):base("tabcontrolorder", alias)
        {
            aTabControlGuid = new TableColumn(this, "aTabControlGuid");
            primaryKey = aTabControlGuid;
            Tabindex = new TableColumn(this, "Tabindex");
            primaryKey = Tabindex;
            aTabPage = new TableColumn(this, "aTabPage");
            ProfileID = new TableColumn(this, "ProfileID");
            primaryKey = ProfileID;
            
        }
    }
}

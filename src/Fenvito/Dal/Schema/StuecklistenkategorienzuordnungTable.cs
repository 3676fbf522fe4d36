/*
 * Maps the stuecklistenkategorienzuordnung table under a given alias with the two columns
 * KategorienID and StuecklistenID. autoInc is left unset.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class StuecklistenkategorienzuordnungTable : Table
    {
        public readonly TableColumn KategorienID;
        public readonly TableColumn StuecklistenID;
        
        public StuecklistenkategorienzuordnungTable(string alias):base("stuecklistenkategorienzuordnung", alias)
        {
            KategorienID = new TableColumn(this, "KategorienID");
            // Each of the two columns is assigned to primaryKey directly after it is created,
            // first KategorienID and then StuecklistenID.
            primaryKey = KategorienID;
            StuecklistenID = new TableColumn(this, "StuecklistenID");
            primaryKey = StuecklistenID;
            
        }
    }
}

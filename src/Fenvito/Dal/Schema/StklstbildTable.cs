/*
 * Maps the stklstbild table under a given alias, with StklstBildID as primaryKey and without
 * setting autoInc. The column blBild is exposed as BlBild.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class StklstbildTable : Table
    {
        public readonly TableColumn StklstBildID;
        public readonly TableColumn BlBild;
        
        public StklstbildTable(string alias):base("stklstbild", alias)
        {
            StklstBildID = new TableColumn(this, "StklstBildID");
            primaryKey = StklstBildID;
            BlBild = new TableColumn(this, "blBild");
            
        }
    }
}

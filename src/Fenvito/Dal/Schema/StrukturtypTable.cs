/*
 * Maps the strukturtyp table under a given alias, with StrukturTypID as primaryKey and autoInc
 * set, plus six more readonly column fields.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class StrukturtypTable : Table
    {
        public readonly TableColumn StrukturTypID;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn Lft;
        public readonly TableColumn Rgt;
        public readonly TableColumn Root;
        public readonly TableColumn bLoeschsperre;
        public readonly TableColumn aFullSubPath;
        
        public StrukturtypTable(string alias):base("strukturtyp", alias)
        {
            StrukturTypID = new TableColumn(this, "StrukturTypID");
            primaryKey = StrukturTypID;
			autoInc = true;
            aBezeichnung = new TableColumn(this, "aBezeichnung");
            // The column names lft, rgt and root are lower case, while the fields are Lft, Rgt and
            // Root. The string in each constructor call is the name handed to TableColumn.
            Lft = new TableColumn(this, "lft");
            Rgt = new TableColumn(this, "rgt");
            Root = new TableColumn(this, "root");
            bLoeschsperre = new TableColumn(this, "bLoeschsperre");
            aFullSubPath = new TableColumn(this, "aFullSubPath");
            
        }
    }
}

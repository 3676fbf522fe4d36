/*
 * Maps the "lefmaschine" table to seven column handles. LEFmaschineID is created first, registered
 * as primary key and flagged with autoInc before the other columns are built. The same
 * LEFmaschineID column name also appears in LefmaschinenmonatTable.
 */
using database = DatabaseLibrary.Dal.Database;
using table = DatabaseLibrary.Dal.Table;
using tableColumn = DatabaseLibrary.Dal.TableColumn;

namespace Fenvito.Dal.Schema
{
    public sealed class LefmaschineTable : table
    {
        public readonly tableColumn LEFmaschineID ;
        public readonly tableColumn MaschineID ;
        public readonly tableColumn RessourcenHeaderID ;
        public readonly tableColumn Position ;
        public readonly tableColumn aBeschreibung ;
        public readonly tableColumn eSichtbarAdmin ;
        public readonly tableColumn eSichtbarReadonly ;

        public LefmaschineTable(string alias) : base("lefmaschine", alias)
        {
            this.LEFmaschineID = new tableColumn(this, "LEFmaschineID");
            this.primaryKey = LEFmaschineID;
            // autoInc is set directly after primaryKey, matching the pattern used for the other
            // keyed tables that enable it.
            this.autoInc = true;
            this.MaschineID = new tableColumn(this, "MaschineID");
            this.RessourcenHeaderID = new tableColumn(this, "RessourcenHeaderID");
            this.Position = new tableColumn(this, "Position");
            this.aBeschreibung = new tableColumn(this, "aBeschreibung");
            this.eSichtbarAdmin = new tableColumn(this, "eSichtbarAdmin");
            this.eSichtbarReadonly = new tableColumn(this, "eSichtbarReadonly");
        }
    }
}

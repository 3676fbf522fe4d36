/*
 * Maps the "lefmaschinenmonat" table to five column handles. No primaryKey or autoInc is assigned
 * here, although LEFmaschineID uses the same column name that LefmaschineTable uses as its primary
 * key.
 */
using database = DatabaseLibrary.Dal.Database;
using table = DatabaseLibrary.Dal.Table;
using tableColumn = DatabaseLibrary.Dal.TableColumn;

namespace Fenvito.Dal.Schema
{
    public sealed class LefmaschinenmonatTable : table
    {
        public readonly tableColumn LEFmaschineID ;
        public readonly tableColumn fpSollzeit ;
        public readonly tableColumn fpSollzeitWE ;
        public readonly tableColumn fpSollkosten ;
        public readonly tableColumn dateMonat ;

        public LefmaschinenmonatTable(string alias) : base("lefmaschinenmonat", alias)
        {
            this.LEFmaschineID = new tableColumn(this, "LEFmaschineID");
            this.fpSollzeit = new tableColumn(this, "fpSollzeit");
            this.fpSollzeitWE = new tableColumn(this, "fpSollzeitWE");
            this.fpSollkosten = new tableColumn(this, "fpSollkosten");
            this.dateMonat = new tableColumn(this, "dateMonat");
        }
    }
}

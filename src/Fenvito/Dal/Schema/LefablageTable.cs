/*
 * Maps the "lefablage" table to seven column handles bound to this instance. LEFablageID is
 * created first so that it can be registered as primary key before the remaining columns are
 * built. The other fields are plain handles with no further setup in this class.
 */
using database = DatabaseLibrary.Dal.Database;
using table = DatabaseLibrary.Dal.Table;
using tableColumn = DatabaseLibrary.Dal.TableColumn;

namespace Fenvito.Dal.Schema
{
    public sealed class LefablageTable : table
    {
        public readonly tableColumn LEFablageID ;
        public readonly tableColumn aBezeichnung ;
        public readonly tableColumn aKommentar ;
        public readonly tableColumn eTyp ;
        public readonly tableColumn eSichtbarAdmin ;
        public readonly tableColumn eSichtbarReadonly ;
        public readonly tableColumn Position ;

        public LefablageTable(string alias) : base("lefablage", alias)
        {
            this.LEFablageID = new tableColumn(this, "LEFablageID");
            this.primaryKey = LEFablageID;
            // autoInc is set together with the primary key, marking LEFablageID in the same way
            // that LandTable marks LandID.
            this.autoInc = true;
            this.aBezeichnung = new tableColumn(this, "aBezeichnung");
            this.aKommentar = new tableColumn(this, "aKommentar");
            this.eTyp = new tableColumn(this, "eTyp");
            this.eSichtbarAdmin = new tableColumn(this, "eSichtbarAdmin");
            this.eSichtbarReadonly = new tableColumn(this, "eSichtbarReadonly");
            this.Position = new tableColumn(this, "Position");
        }
    }
}

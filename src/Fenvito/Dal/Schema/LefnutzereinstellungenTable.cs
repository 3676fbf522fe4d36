/*
 * Maps the "lefnutzereinstellungen" table to four column handles: UserID plus three fields bound
 * to the lowercase names "warnmeldungen", "anzeigeoptionen" and "scroll". No primaryKey is set.
 */
using database = DatabaseLibrary.Dal.Database;
using table = DatabaseLibrary.Dal.Table;
using tableColumn = DatabaseLibrary.Dal.TableColumn;

namespace Fenvito.Dal.Schema
{
    public sealed class LefnutzereinstellungenTable : table
    {
        public readonly tableColumn UserID ;
        public readonly tableColumn Warnmeldungen ;
        public readonly tableColumn Anzeigeoptionen ;
        public readonly tableColumn Scroll ;

        public LefnutzereinstellungenTable(string alias) : base("lefnutzereinstellungen", alias)
        {
            this.UserID = new tableColumn(this, "UserID");
            this.Warnmeldungen = new tableColumn(this, "warnmeldungen");
            this.Anzeigeoptionen = new tableColumn(this, "anzeigeoptionen");
            this.Scroll = new tableColumn(this, "scroll");
        }
    }
}

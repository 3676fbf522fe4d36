/*
 * Maps the "leffehlerzuwenigak" table to its single column handle, dateValue, with no primary key
 * or autoInc assigned.
 */
using database = DatabaseLibrary.Dal.Database;
using table = DatabaseLibrary.Dal.Table;
using tableColumn = DatabaseLibrary.Dal.TableColumn;

namespace Fenvito.Dal.Schema
{
    public sealed class LeffehlerzuwenigakTable : table
    {
        public readonly tableColumn dateValue ;

        public LeffehlerzuwenigakTable(string alias) : base("leffehlerzuwenigak", alias)
        {
            this.dateValue = new tableColumn(this, "dateValue");
        }
    }
}

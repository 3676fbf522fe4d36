/*
 * Maps the "landart" table to two column handles and sets LandArtID as primary key; autoInc is not
 * assigned in this constructor, so it keeps whatever value the base class gives it.
 */
using database = DatabaseLibrary.Dal.Database;
using table = DatabaseLibrary.Dal.Table;
using tableColumn = DatabaseLibrary.Dal.TableColumn;

namespace Fenvito.Dal.Schema
{
    public sealed class LandartTable : table
    {
        public readonly tableColumn LandArtID ;
        public readonly tableColumn aBezeichnung ;

        public LandartTable(string alias) : base("landart", alias)
        {
            this.LandArtID = new tableColumn(this, "LandArtID");
            this.primaryKey = LandArtID;
            this.aBezeichnung = new tableColumn(this, "aBezeichnung");
        }
    }
}

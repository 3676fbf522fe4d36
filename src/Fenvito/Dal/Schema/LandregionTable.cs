/*
 * Maps the "landregion" table to two column handles, LandRegionID and aBezeichnung, with
 * LandRegionID as primary key; unlike LandTable, this constructor leaves autoInc unassigned.
 */
using database = DatabaseLibrary.Dal.Database;
using table = DatabaseLibrary.Dal.Table;
using tableColumn = DatabaseLibrary.Dal.TableColumn;

namespace Fenvito.Dal.Schema
{
    public sealed class LandregionTable : table
    {
        public readonly tableColumn LandRegionID ;
        public readonly tableColumn aBezeichnung ;

        public LandregionTable(string alias) : base("landregion", alias)
        {
            this.LandRegionID = new tableColumn(this, "LandRegionID");
            this.primaryKey = LandRegionID;
            this.aBezeichnung = new tableColumn(this, "aBezeichnung");
        }
    }
}

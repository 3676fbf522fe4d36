/*
 * Describes the sortfields table with four columns. Of all the tables here, it is the only one
 * whose constructor assigns neither primaryKey nor autoInc.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class SortfieldsTable : Table
    {
        public SortfieldsTable(string alias)
            : base("sortfields", alias)
        {
            BenutzerReportID = new TableColumn(this, @"BenutzerReportID");
            TableID = new TableColumn(this, @"TableID");
            FieldID = new TableColumn(this, @"FieldID");
            bAscending = new TableColumn(this, @"bAscending");
        }

        public readonly TableColumn BenutzerReportID;
        public readonly TableColumn TableID;
        public readonly TableColumn FieldID;
        public readonly TableColumn bAscending;
    }
}

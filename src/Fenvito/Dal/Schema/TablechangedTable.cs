/*
 * Maps the tablechanged table under a given alias. TableName is primaryKey, autoInc is left unset,
 * and UserID, nVersion and datetimeChanged follow.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class TablechangedTable : Table
    {
        public readonly TableColumn TableName;
        public readonly TableColumn UserID;
        public readonly TableColumn NVersion;
        public readonly TableColumn DatetimeChanged;
        
        public TablechangedTable(string alias):base("tablechanged", alias)
        {
            TableName = new TableColumn(this, "TableName");
            primaryKey = TableName;
            UserID = new TableColumn(this, "UserID");
            // The column names nVersion and datetimeChanged start in lower case, unlike the fields
            // NVersion and DatetimeChanged.
            NVersion = new TableColumn(this, "nVersion");
            DatetimeChanged = new TableColumn(this, "datetimeChanged");
            
        }
    }
}

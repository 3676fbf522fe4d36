/*
 * Describes the sprachstringfile table, which has two columns, StringKeyID and FileID, and does
 * not set autoInc.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class SprachstringfileTable : Table
    {
        public SprachstringfileTable(string alias)
            : base("sprachstringfile", alias)
        {
            StringKeyID = new TableColumn(this, @"StringKeyID");
            primaryKey = StringKeyID;
            FileID = new TableColumn(this, @"FileID");
            // primaryKey is assigned twice in turn, so when the constructor ends it was last set
            // to FileID.
            primaryKey = FileID;
        }

        public readonly TableColumn StringKeyID;
        public readonly TableColumn FileID;
    }
}

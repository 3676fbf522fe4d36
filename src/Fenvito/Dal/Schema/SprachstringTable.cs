/*
 * Describes the sprachstring table, keyed on the auto-increment SprachStringID. The constructor
 * gives Table the fixed name and the caller's alias and creates one TableColumn for each of the
 * seven columns, from the key through hCRC32.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class SprachstringTable : Table
    {
        public SprachstringTable(string alias)
            : base("sprachstring", alias)
        {
            SprachStringID = new TableColumn(this, @"SprachStringID");
            primaryKey = SprachStringID;
            // autoInc is set only after primaryKey has been given its column, in the same order as
            // the other auto-increment tables here.
            autoInc = true;
            StringKeyID = new TableColumn(this, @"StringKeyID");
            MandantenspracheID = new TableColumn(this, @"MandantenspracheID");
            aText = new TableColumn(this, @"aText");
            aTextupdate = new TableColumn(this, @"aTextupdate");
            aComment = new TableColumn(this, @"aComment");
            // The field is named HCRC32, but the string passed to TableColumn is hCRC32; the
            // string keeps its own casing.
            HCRC32 = new TableColumn(this, @"hCRC32");
        }

        public readonly TableColumn SprachStringID;
        public readonly TableColumn StringKeyID;
        public readonly TableColumn MandantenspracheID;
        public readonly TableColumn aText;
        public readonly TableColumn aTextupdate;
        public readonly TableColumn aComment;
        public readonly TableColumn HCRC32;
    }
}

/*
 * Maps the "backgroundpict" table. It has three columns, and BildID is the key with autoInc set.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    #pragma warning disable

    public sealed class BackgroundpictTable : Table
    {
        public BackgroundpictTable(string alias)
            : base("backgroundpict", alias)
        {  
            BildID = new TableColumn(this, "BildID");
            primaryKey = BildID;
			autoInc = true;
            // The field is named BlobBild but the column string is "blobBild". The string passed
            // here, not the field name, names the column.
            BlobBild = new TableColumn(this, "blobBild");
            aName = new TableColumn(this, "aName");
        }

        public readonly TableColumn BildID;
        public readonly TableColumn BlobBild;
        public readonly TableColumn aName;
    }
}

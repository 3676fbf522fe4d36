/*
 * Maps the "gebinde_bilder" table, whose database name contains an underscore that the class name
 * lacks. It has the auto-increment key GebindebildID and the columns GebindeID and BlobBild.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class GebindeBilderTable : Table
    {
        public readonly TableColumn GebindebildID;
        public readonly TableColumn GebindeID;
        public readonly TableColumn BlobBild;
        public GebindeBilderTable(string alias)
            : base("gebinde_bilder", alias)
        {
            this.GebindebildID = new TableColumn(this, "GebindebildID");
            this.primaryKey = this.GebindebildID;
            this.autoInc = true;
            this.GebindeID = new TableColumn(this, "GebindeID");
            // BlobBild is bound to the column "blobBild", which starts in lower case, unlike its
            // field name.
            this.BlobBild = new TableColumn(this, "blobBild");
        }
    }
}

/*
 * Maps ansp_bilder with an auto-incremented key, an AnspID column and a column whose string is
 * "blobBild", which is lowercase unlike the field name.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class AnspBilderTable : Table
    {
        public readonly TableColumn    AnspBildID;
        public readonly TableColumn    AnspID;
        public readonly TableColumn    BlobBild;

        public AnspBilderTable(string alias)
            : base("ansp_bilder", alias)
        {
            this.AnspBildID = new TableColumn(this, "AnspBildID");
            primaryKey = this.AnspBildID;
            this.autoInc = true;
            this.AnspID = new TableColumn(this, "AnspID");
            this.BlobBild = new TableColumn(this, "blobBild");
        }
    }
}

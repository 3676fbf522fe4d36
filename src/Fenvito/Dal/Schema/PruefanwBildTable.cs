/*
 * Describes the pruefanw_bild table with three columns. The C# fields start upper case while the
 * strings passed to TableColumn start lower case. bildID is the inherited primaryKey, with autoInc
 * set to true.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class PruefanwBildTable : Table
    {
        public readonly TableColumn BildID;
        public readonly TableColumn BlobBild;
        public readonly TableColumn PruefAnwID;

        public PruefanwBildTable(string alias) : base("pruefanw_bild", alias)
        {
            BildID = new TableColumn(this, "bildID");
            primaryKey = BildID;
            autoInc = true;
            BlobBild = new TableColumn(this, "blobBild");
            PruefAnwID = new TableColumn(this, "pruefAnwID");
        }
    }
}

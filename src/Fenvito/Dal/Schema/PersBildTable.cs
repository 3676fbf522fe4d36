/*
 * Describes the pers_bild table as an aliased Table with four columns.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class PersBildTable : Table
    {
        public readonly TableColumn PersBildID;
        public readonly TableColumn PersID;
        public readonly TableColumn LeihArbID;
        public readonly TableColumn BlobPassbild;

        public PersBildTable(string alias)
            : base("pers_bild", alias)
        {
            PersBildID = new TableColumn(this, "PersBildID");
            primaryKey = PersBildID;
            autoInc = true;
            PersID = new TableColumn(this, "PersID");
            LeihArbID = new TableColumn(this, "LeihArbID");
            // The field BlobPassbild maps to the string "blobPassbild".
            BlobPassbild = new TableColumn(this, "blobPassbild");
        }
    }
}

/*
 * Describes the ppseinheitsprachtext table as a set of column objects: the constructor creates six
 * columns bound to this instance and marks TexteID as the primary key.
 */
using DatabaseLibrary.Dal;
namespace Fenvito.Dal.Schema
{
    public sealed class PpseinheitsprachtextTable : Table
    {
        public readonly TableColumn TexteID;
        public readonly TableColumn SprachID;
        public readonly TableColumn EinheitID;
        public readonly TableColumn aMatchCode;
        public readonly TableColumn aMatchCode2;
        public readonly TableColumn aBez;
        /// <summary>
        /// The alias goes to the base Table unchanged, next to the fixed table name.
        /// </summary>
        public PpseinheitsprachtextTable(string alias) : base("ppseinheitsprachtext", alias)
        {
            TexteID = new TableColumn(this, "TexteID");
            // This must follow the line above, because before it TexteID is still null and
            // primaryKey would hold null.
            primaryKey = TexteID;
            SprachID = new TableColumn(this, "SprachID");
            EinheitID = new TableColumn(this, "EinheitID");
            aMatchCode = new TableColumn(this, "aMatchCode");
            aMatchCode2 = new TableColumn(this, "aMatchCode2");
            aBez = new TableColumn(this, "aBez");
        }
    }
}

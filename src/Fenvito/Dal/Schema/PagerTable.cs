/*
 * Describes the pager table with two columns. PagerID is set as primaryKey, but autoInc is not
 * set, so the key is not flagged for auto-increment here.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class PagerTable : Table
    {
        public readonly TableColumn PagerID;
        public readonly TableColumn aVorwahl;

        public PagerTable(string alias)
            : base("pager", alias)
        {
            PagerID = new TableColumn(this, "PagerID");
            primaryKey = PagerID;
            aVorwahl = new TableColumn(this, "aVorwahl");
        }
    }
}

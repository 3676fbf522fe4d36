/*
 * Maps the prioritaet table with PrioritaetID as the primary key and an aBez column. The
 * constructor does not set autoInc, unlike most tables alongside it.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class PrioritaetTable : Table
    {
        public readonly TableColumn PrioritaetID;
        public readonly TableColumn aBez;
        public PrioritaetTable(string alias) : base("prioritaet", alias)
        {
			PrioritaetID = new TableColumn(this, "PrioritaetID");
			primaryKey = PrioritaetID;
			aBez = new TableColumn(this, "aBez");
        }
    }
}

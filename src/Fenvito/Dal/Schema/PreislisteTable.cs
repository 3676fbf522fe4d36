/*
 * Maps the preisliste table with PreisListeID as the primary key and an aBez column. Unlike most
 * tables here, the constructor leaves autoInc untouched.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class PreislisteTable : Table
    {
        public readonly TableColumn PreisListeID;
        public readonly TableColumn aBez;
        public PreislisteTable(string alias) : base("preisliste", alias)
        {
			PreisListeID = new TableColumn(this, "PreisListeID");
			primaryKey = PreisListeID;
			aBez = new TableColumn(this, "aBez");
        }
    }
}

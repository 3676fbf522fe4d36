using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// The "betriebsmittelzuordnung" table, as the table registry (Tables) names it; no code reads its columns.
    /// </summary>
    public sealed class BetriebsmittelzuordnungTable : Table
    {
        public BetriebsmittelzuordnungTable(string alias)
            : base("betriebsmittelzuordnung", alias)
        {
        }
    }
}

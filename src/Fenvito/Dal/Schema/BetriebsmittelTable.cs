using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// The "betriebsmittel" table, as the table registry (Tables) names it; no code reads its columns.
    /// </summary>
    public sealed class BetriebsmittelTable : Table
    {
        public BetriebsmittelTable(string alias)
            : base("betriebsmittel", alias)
        {
        }
    }
}

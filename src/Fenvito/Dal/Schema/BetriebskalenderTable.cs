using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// The "betriebskalender" table, as the table registry (Tables) names it; no code reads its columns.
    /// </summary>
    public sealed class BetriebskalenderTable : Table
    {
        public BetriebskalenderTable(string alias)
            : base("betriebskalender", alias)
        {
        }
    }
}

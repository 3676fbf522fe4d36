using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// The "briefe" table, as the table registry (Tables) names it; no code reads its columns.
    /// </summary>
    public sealed class BriefeTable : Table
    {
        public BriefeTable(string alias)
            : base("briefe", alias)
        {
        }
    }
}

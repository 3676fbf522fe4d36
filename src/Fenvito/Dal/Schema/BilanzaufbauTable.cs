using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// The "bilanzaufbau" table, as the table registry (Tables) names it; no code reads its columns.
    /// </summary>
    public sealed class BilanzaufbauTable : Table
    {
        public BilanzaufbauTable(string alias)
            : base("bilanzaufbau", alias)
        {
        }
    }
}

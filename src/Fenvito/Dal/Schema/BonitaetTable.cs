using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// The "bonitaet" table, as the table registry (Tables) names it; no code reads its columns.
    /// </summary>
    public sealed class BonitaetTable : Table
    {
        public BonitaetTable(string alias)
            : base("bonitaet", alias)
        {
        }
    }
}

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// The "briefdokumente" table, as the table registry (Tables) names it; no code reads its columns.
    /// </summary>
    public sealed class BriefdokumenteTable : Table
    {
        public BriefdokumenteTable(string alias)
            : base("briefdokumente", alias)
        {
        }
    }
}

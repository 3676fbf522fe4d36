using DatabaseLibrary.Dal;


namespace Fenvito.Dal.Schema
{

    /// <summary>
    /// Represents the table <c>belegnummern_pool</c>.
    /// </summary>
    public sealed class BelegnummernPoolTable : DatabaseLibrary.Dal.Table
    {

        /// <summary>
        /// Column <c>Belegnummer</c>.
        /// </summary>
        public readonly TableColumn Belegnummer;

        /// <summary>
        /// Column <c>Belegtyp</c>.
        /// </summary>
        public readonly TableColumn Belegtyp;

        /// <summary>
        /// Column <c>DateAusgang</c>.
        /// </summary>
        public readonly TableColumn DateAusgang;

        /// <summary>
        /// Ctor.
        /// </summary>
        public BelegnummernPoolTable(string alias)
            : base(@"belegnummern_pool", alias)
        {
            // Each column is created before the line that assigns it to primaryKey.
            this.Belegnummer = new TableColumn(this, "Belegnummer");
            this.primaryKey = Belegnummer;
            this.Belegtyp = new TableColumn(this, "Belegtyp");
            this.primaryKey = Belegtyp;
            // DateAusgang is created after the key assignments and is not part of them.
            this.DateAusgang = new TableColumn(this, "DateAusgang");
        }
    }
}

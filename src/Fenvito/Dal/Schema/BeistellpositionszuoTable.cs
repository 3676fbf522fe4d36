/*
 * Maps the beistellpositionszuo table for the data-access layer: the constructor hands the table
 * name and the caller's alias to the base Table, then creates one TableColumn per column, each
 * bound to this instance through the this argument.
 */
using DatabaseLibrary.Dal;


namespace Fenvito.Dal.Schema
{

    /// <summary>
    /// Represents the table <c>beistellpositionszuo</c>.
    /// </summary>
    public sealed class BeistellpositionszuoTable : DatabaseLibrary.Dal.Table
    {

        /// <summary>
        /// Column <c>BestellungArtikelPositionID</c>.
        /// </summary>
        public readonly TableColumn BestellungArtikelPositionID;

        /// <summary>
        /// Column <c>EinkaufArtikelPositionID</c>.
        /// </summary>
        public readonly TableColumn EinkaufArtikelPositionID;

        /// <summary>
        /// Column <c>fpMenge</c>.
        /// </summary>
        public readonly TableColumn fpMenge;

        /// <summary>
        /// Ctor.
        /// </summary>
        public BeistellpositionszuoTable(string alias)
            : base(@"beistellpositionszuo", alias)
        {
            // Both position-ID columns are assigned to primaryKey in turn, and this constructor
            // never sets autoInc, unlike several sibling tables.
            this.BestellungArtikelPositionID = new TableColumn(this, "BestellungArtikelPositionID");
            this.primaryKey = BestellungArtikelPositionID;
            this.EinkaufArtikelPositionID = new TableColumn(this, "EinkaufArtikelPositionID");
            this.primaryKey = EinkaufArtikelPositionID;
            this.fpMenge = new TableColumn(this, "fpMenge");
        }
    }
}

/*
 * Describes one database table to the base Table under the fixed name
 * fertigungsauftragspositionsrueckmeldung and a caller-chosen alias, and exposes each of its
 * columns as a read-only TableColumn field. Every column object is built with this instance as its
 * owner, so a column reference carries both its table and its column name string. FAPRID is
 * created first and registered as the inherited primaryKey, with the inherited autoInc flag set,
 * before the remaining columns are built.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class FertigungsauftragspositionsrueckmeldungTable : Table
    {
        /// <summary>
        /// Key column: the constructor also stores this same object in the inherited primaryKey
        /// field, so both references point at one instance.
        /// </summary>
        public readonly TableColumn FaprID;
        public readonly TableColumn RessourcenHeaderID;
        public readonly TableColumn RessourcenHeaderIDSoll;
        public readonly TableColumn PositionID;
        public readonly TableColumn RuckmeldungsDatum;
        public readonly TableColumn Menge;
        /// <summary>
        /// Most quantity and time columns come in pairs, a value column and one with the same name
        /// plus the suffix WE, each mapped to the identically spelled column string.
        /// </summary>
        public readonly TableColumn MengeWE;
        public readonly TableColumn Ausschuss;
        public readonly TableColumn AusschussWE;
        public readonly TableColumn Nacharbeit;
        public readonly TableColumn NacharbeitWE;
        public readonly TableColumn Mehrarbeit;
        public readonly TableColumn MehrarbeitWE;
        public readonly TableColumn IstZeit;
        public readonly TableColumn IstZeitWE;
        public readonly TableColumn IstZeitMaschine;
        public readonly TableColumn IstZeitMaschineWE;
        public readonly TableColumn Ruestzeit;
        public readonly TableColumn RuestzeitWE;

        /// <summary>
        /// alias is passed unchanged to the base constructor together with the fixed table name, so
        /// separate instances can give the same table distinct aliases.
        /// </summary>
        public FertigungsauftragspositionsrueckmeldungTable(string alias)
          : base("fertigungsauftragspositionsrueckmeldung", alias)
        {
            FaprID = new TableColumn(this, "FAPRID");
            // Reuses the FaprID object rather than creating another column, so primaryKey and
            // FaprID are the same reference.
            primaryKey = FaprID;
            autoInc = true;
            RessourcenHeaderID = new TableColumn(this, "RessourcenHeaderID");
            RessourcenHeaderIDSoll = new TableColumn(this, "RessourcenHeaderIDSoll");
            PositionID = new TableColumn(this, "PositionID");
            RuckmeldungsDatum = new TableColumn(this, "RuckmeldungsDatum");
            Menge = new TableColumn(this, "Menge");
            MengeWE = new TableColumn(this, "MengeWE");
            Ausschuss = new TableColumn(this, "Ausschuss");
            AusschussWE = new TableColumn(this, "AusschussWE");
            Nacharbeit = new TableColumn(this, "Nacharbeit");
            NacharbeitWE = new TableColumn(this, "NacharbeitWE");
            Mehrarbeit = new TableColumn(this, "Mehrarbeit");
            MehrarbeitWE = new TableColumn(this, "MehrarbeitWE");
            IstZeit = new TableColumn(this, "IstZeit");
            IstZeitWE = new TableColumn(this, "IstZeitWE");
            IstZeitMaschine = new TableColumn(this, "IstZeitMaschine");
            IstZeitMaschineWE = new TableColumn(this, "IstZeitMaschineWE");
            Ruestzeit = new TableColumn(this, "Ruestzeit");
            RuestzeitWE = new TableColumn(this, "RuestzeitWE");
        }
    }
}

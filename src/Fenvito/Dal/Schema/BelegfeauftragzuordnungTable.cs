using DatabaseLibrary.Dal;


namespace Fenvito.Dal.Schema
{

    /// <summary>
    /// Represents the table <c>belegfeauftragzuordnung</c>.
    /// </summary>
    public sealed class BelegfeauftragzuordnungTable : DatabaseLibrary.Dal.Table
    {

        /// <summary>
        /// Column <c>BelegFEAUZuoID</c>.
        /// </summary>
        public readonly TableColumn BelegFEAUZuoID;

        /// <summary>
        /// Column <c>BelegID</c>.
        /// </summary>
        public readonly TableColumn BelegID;

        /// <summary>
        /// Column <c>FeAUID</c>.
        /// </summary>
        public readonly TableColumn FeAUID;

        /// <summary>
        /// Column <c>KundenID</c>.
        /// </summary>
        public readonly TableColumn KundenID;

        /// <summary>
        /// Column <c>aBelegNr</c>.
        /// </summary>
        public readonly TableColumn aBelegNr;

        /// <summary>
        /// Column <c>aKundenBez</c>.
        /// </summary>
        public readonly TableColumn aKundenBez;

        /// <summary>
        /// Column <c>aKundenNr</c>.
        /// </summary>
        public readonly TableColumn aKundenNr;

        /// <summary>
        /// Column <c>fpMenge</c>.
        /// </summary>
        public readonly TableColumn fpMenge;

        /// <summary>
        /// Column <c>fpMengeWE</c>.
        /// </summary>
        public readonly TableColumn fpMengeWE;

        /// <summary>
        /// Ctor.
        /// </summary>
        public BelegfeauftragzuordnungTable(string alias)
            : base(@"belegfeauftragzuordnung", alias)
        {
            // BelegFEAUZuoID must exist before it is assigned as primaryKey on the next line.
            this.BelegFEAUZuoID = new TableColumn(this, "BelegFEAUZuoID");
            this.primaryKey = BelegFEAUZuoID;
            // The database generates BelegFEAUZuoID on insert, so callers read it back rather than
            // supply it.
            this.autoInc = true;
            this.BelegID = new TableColumn(this, "BelegID");
            this.FeAUID = new TableColumn(this, "FeAUID");
            this.KundenID = new TableColumn(this, "KundenID");
            this.aBelegNr = new TableColumn(this, "aBelegNr");
            this.aKundenBez = new TableColumn(this, "aKundenBez");
            this.aKundenNr = new TableColumn(this, "aKundenNr");
            this.fpMenge = new TableColumn(this, "fpMenge");
            // fpMengeWE is a column of its own, separate from fpMenge.
            this.fpMengeWE = new TableColumn(this, "fpMengeWE");
        }
    }
}

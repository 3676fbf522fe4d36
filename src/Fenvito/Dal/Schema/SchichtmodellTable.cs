/*
 * Maps the schichtmodell table with thirteen columns bound to this instance and the given alias,
 * with SchichtModellID as the primary key and autoInc set.
 */
using DatabaseLibrary.Dal;


namespace Fenvito.Dal.Schema
{
    public sealed class SchichtmodellTable : Table
    {

        public readonly TableColumn SchichtModellID;
        public readonly TableColumn aModellNummer;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn aBemerkung;
        public readonly TableColumn aMatchCode;
        public readonly TableColumn dateErstelltAm;
        public readonly TableColumn dateLetzteAenderung;
        public readonly TableColumn WoAnzahl;
        public readonly TableColumn eStatus;
        public readonly TableColumn VersionHash;
        /// <summary>
        /// aAlteBezeichnung is a separate column next to aBezeichnung, and this class does not copy
        /// or compare their values.
        /// </summary>
        public readonly TableColumn aAlteBezeichnung;
        /// <summary>
        /// ChangeNummer and VersionHash are both ordinary columns here, and this class does not set
        /// or check either of them.
        /// </summary>
        public readonly TableColumn ChangeNummer;
        public readonly TableColumn Aktiv;

        public SchichtmodellTable(string alias)
          : base("schichtmodell", alias)
        {

            this.SchichtModellID = new TableColumn(this, "SchichtModellID");
            this.primaryKey = this.SchichtModellID;
            this.autoInc = true;
            this.aModellNummer = new TableColumn(this, "aModellNummer");
            this.aBezeichnung = new TableColumn(this, "aBezeichnung");
            this.aBemerkung = new TableColumn(this, "aBemerkung");
            this.aMatchCode = new TableColumn(this, "aMatchCode");
            this.dateErstelltAm = new TableColumn(this, "dateErstelltAm");
            this.dateLetzteAenderung = new TableColumn(this, "dateLetzteAenderung");
            this.WoAnzahl = new TableColumn(this, "WoAnzahl");
            this.eStatus = new TableColumn(this, "eStatus");
            this.VersionHash = new TableColumn(this, "VersionHash");
            this.aAlteBezeichnung = new TableColumn(this, "aAlteBezeichnung");
            this.ChangeNummer = new TableColumn(this, "ChangeNummer");
            // Aktiv is stored alongside eStatus as an independent column, and this class does not
            // relate the two.
            this.Aktiv = new TableColumn(this, "Aktiv");
        }
    }
}

/*
 * Maps the lagereinzelobjekte table for the DatabaseLibrary data layer. The constructor passes the
 * table name and alias to Table and creates each TableColumn bound to this instance. It then marks
 * LagerObjektID as primaryKey and sets autoInc. The first twenty columns match
 * LagereinzelobjekteArchivTable in name and order. Neither class derives from the other, so an
 * edit to those shared columns must be made in both.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class LagereinzelobjekteTable : Table
    {
        public readonly TableColumn LagerObjektID;
        public readonly TableColumn LagerplatzID;
        public readonly TableColumn VariantenID;
        public readonly TableColumn FapID;
        public readonly TableColumn aSeriennummer;
        public readonly TableColumn aChargenNummer;
        public readonly TableColumn aZeichnungsnummer;
        public readonly TableColumn aVersion;
        public readonly TableColumn fpMenge;
        public readonly TableColumn dateHerstellung;
        public readonly TableColumn dateVerfall;
        public readonly TableColumn dateEinkauf;
        public readonly TableColumn fpEKP;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn aBemerkungen;
        public readonly TableColumn LieferantID;
        public readonly TableColumn HerstellerID;
        public readonly TableColumn xNullMengeFlag;
        public readonly TableColumn EKFaktorID;
        public readonly TableColumn VersionHash;
        /// <summary>
        /// The five fields from here to the end have no counterpart in
        /// LagereinzelobjekteArchivTable.
        /// </summary>
        public readonly TableColumn EinkaufArtikelPositionenID;
        public readonly TableColumn EinkaufsBelegID;
        public readonly TableColumn bTowerAusgelagert;
        public readonly TableColumn KundenID;
        public readonly TableColumn bTowerEingelagert;

        /// <summary>
        /// The alias is forwarded as given. Every call builds a fresh set of TableColumn objects
        /// tied to the new instance.
        /// </summary>
        public LagereinzelobjekteTable(string alias)
            : base("lagereinzelobjekte", alias)
        {
            LagerObjektID = new TableColumn(this, "LagerObjektID");
            // primaryKey is set only after LagerObjektID exists. Swapping these two lines would
            // leave the key null.
            primaryKey = LagerObjektID;
            autoInc = true;
            LagerplatzID = new TableColumn(this, "LagerplatzID");
            VariantenID = new TableColumn(this, "VariantenID");
            FapID = new TableColumn(this, "FapID");
            aSeriennummer = new TableColumn(this, "aSeriennummer");
            aChargenNummer = new TableColumn(this, "aChargenNummer");
            aZeichnungsnummer = new TableColumn(this, "aZeichnungsnummer");
            aVersion = new TableColumn(this, "aVersion");
            fpMenge = new TableColumn(this, "fpMenge");
            dateHerstellung = new TableColumn(this, "dateHerstellung");
            dateVerfall = new TableColumn(this, "dateVerfall");
            dateEinkauf = new TableColumn(this, "dateEinkauf");
            fpEKP = new TableColumn(this, "fpEKP");
            aBezeichnung = new TableColumn(this, "aBezeichnung");
            aBemerkungen = new TableColumn(this, "aBemerkungen");
            LieferantID = new TableColumn(this, "LieferantID");
            HerstellerID = new TableColumn(this, "HerstellerID");
            xNullMengeFlag = new TableColumn(this, "xNullMengeFlag");
            EKFaktorID = new TableColumn(this, "EKFaktorID");
            VersionHash = new TableColumn(this, "VersionHash");
            // These five columns are created after VersionHash, matching the order of the extra
            // field declarations above.
            EinkaufArtikelPositionenID = new TableColumn(this, "EinkaufArtikelPositionenID");
            EinkaufsBelegID = new TableColumn(this, "EinkaufsBelegID");
            bTowerAusgelagert = new TableColumn(this, "bTowerAusgelagert");
            KundenID = new TableColumn(this, "KundenID");
            bTowerEingelagert = new TableColumn(this, "bTowerEingelagert");
        }
    }
}

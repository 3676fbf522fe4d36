/*
 * Maps the lagereinzelobjekte_archiv table. The constructor hands the table name and alias to the
 * Table base, then builds one TableColumn per column against this instance. Its twenty columns
 * have the same names and order as the first twenty of LagereinzelobjekteTable. Because both
 * classes derive from Table separately and are sealed, a change to those shared columns in one
 * class has to be repeated by hand in the other.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class LagereinzelobjekteArchivTable : Table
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
        /// Each instance owns its own TableColumn objects, so the same table under two aliases
        /// yields two separate sets of columns.
        /// </summary>
        public LagereinzelobjekteArchivTable(string alias)
            : base("lagereinzelobjekte_archiv", alias)
        {
            LagerObjektID = new TableColumn(this, "LagerObjektID");
            // The key is recorded right after its column is created, because assigning it earlier
            // would store null.
            primaryKey = LagerObjektID;
            // autoInc is set here as in every class of this group except LagereinrichtungTable.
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
        }
    }
}

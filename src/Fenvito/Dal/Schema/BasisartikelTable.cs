using DatabaseLibrary.Dal;


namespace Fenvito.Dal.Schema
{

    /// <summary>
    /// Represents the table <c>basisartikel</c>.
    /// </summary>
    public sealed class BasisartikelTable : DatabaseLibrary.Dal.Table
    {

        /// <summary>
        /// Column <c>BasisArtikelID</c>.
        /// </summary>
        public readonly TableColumn BasisArtikelID;

        /// <summary>
        /// Column <c>DefaultLieferantID</c>.
        /// </summary>
        public readonly TableColumn DefaultLieferantID;

        /// <summary>
        /// Column <c>DefaultHerstellerID</c>.
        /// </summary>
        public readonly TableColumn DefaultHerstellerID;

        /// <summary>
        /// Column <c>StSchlVkID</c>.
        /// </summary>
        public readonly TableColumn StSchlVkID;

        /// <summary>
        /// Column <c>StSchlEkID</c>.
        /// </summary>
        public readonly TableColumn StSchlEkID;

        /// <summary>
        /// Column <c>kostenkontoID</c>.
        /// </summary>
        public readonly TableColumn KostenkontoID;

        /// <summary>
        /// Column <c>erloeskontoID</c>.
        /// </summary>
        public readonly TableColumn ErloeskontoID;

        /// <summary>
        /// Column <c>kostenstelleID</c>.
        /// </summary>
        public readonly TableColumn KostenstelleID;

        /// <summary>
        /// Column <c>kostentraegerID</c>.
        /// </summary>
        public readonly TableColumn KostentraegerID;

        /// <summary>
        /// Column <c>kurzBeschrID</c>.
        /// </summary>
        public readonly TableColumn KurzBeschrID;

        /// <summary>
        /// Column <c>langbeschrID</c>.
        /// </summary>
        public readonly TableColumn LangbeschrID;

        /// <summary>
        /// Column <c>aMatchCode</c>.
        /// </summary>
        public readonly TableColumn aMatchCode;

        /// <summary>
        /// Column <c>aZeichnungsnummer</c>.
        /// </summary>
        public readonly TableColumn aZeichnungsnummer;

        /// <summary>
        /// Column <c>aVersion</c>.
        /// </summary>
        public readonly TableColumn aVersion;

        /// <summary>
        /// Column <c>dateVersionVon</c>.
        /// </summary>
        public readonly TableColumn dateVersionVon;

        /// <summary>
        /// Column <c>fpVKMenge</c>.
        /// </summary>
        public readonly TableColumn fpVKMenge;

        /// <summary>
        /// Column <c>fpFaktorVKzuPPS</c>.
        /// </summary>
        public readonly TableColumn fpFaktorVKzuPPS;

        /// <summary>
        /// Column <c>PPSEinheitID</c>.
        /// </summary>
        public readonly TableColumn PPSEinheitID;

        /// <summary>
        /// Column <c>VersionHash</c>.
        /// </summary>
        public readonly TableColumn VersionHash;

        /// <summary>
        /// Column <c>eSerienNrVerw</c>.
        /// </summary>
        public readonly TableColumn eSerienNrVerw;

        /// <summary>
        /// Column <c>eChargenNrVerw</c>.
        /// </summary>
        public readonly TableColumn eChargenNrVerw;

        /// <summary>
        /// Column <c>eZeichnungsNrVerw</c>.
        /// </summary>
        public readonly TableColumn eZeichnungsNrVerw;

        /// <summary>
        /// Column <c>eEKPSchema</c>.
        /// </summary>
        public readonly TableColumn eEKPSchema;

        /// <summary>
        /// Column <c>bArchiv</c>.
        /// </summary>
        public readonly TableColumn bArchiv;

        /// <summary>
        /// Column <c>bLoeschsperre</c>.
        /// </summary>
        public readonly TableColumn bLoeschsperre;

        /// <summary>
        /// Column <c>bAendersperre</c>.
        /// </summary>
        public readonly TableColumn bAendersperre;

        /// <summary>
        /// Column <c>bLoeschmarke</c>.
        /// </summary>
        public readonly TableColumn bLoeschmarke;

        /// <summary>
        /// Column <c>bNegativbestandWarnung</c>.
        /// </summary>
        public readonly TableColumn bNegativbestandWarnung;

        /// <summary>
        /// Column <c>bNegativbestandZulassen</c>.
        /// </summary>
        public readonly TableColumn bNegativbestandZulassen;

        /// <summary>
        /// Column <c>bVerfuegtbestandueberschreitenZulassen</c>.
        /// </summary>
        public readonly TableColumn bVerfuegtbestandueberschreitenZulassen;

        /// <summary>
        /// Column <c>bBestandfuehrung</c>.
        /// </summary>
        public readonly TableColumn bBestandfuehrung;

        /// <summary>
        /// Column <c>bMLFuehrung</c>.
        /// </summary>
        public readonly TableColumn bMLFuehrung;

        /// <summary>
        /// Column <c>bLagerplatzfuehrung</c>.
        /// </summary>
        public readonly TableColumn bLagerplatzfuehrung;

        /// <summary>
        /// Column <c>eBruttoNetto</c>.
        /// </summary>
        public readonly TableColumn eBruttoNetto;

        /// <summary>
        /// Column <c>dateAngelegt</c>.
        /// </summary>
        public readonly TableColumn dateAngelegt;

        /// <summary>
        /// Column <c>dateGeaendert</c>.
        /// </summary>
        public readonly TableColumn dateGeaendert;

        /// <summary>
        /// Column <c>bArtikelsperreEK</c>.
        /// </summary>
        public readonly TableColumn bArtikelsperreEK;

        /// <summary>
        /// Column <c>bArtikelsperreVK</c>.
        /// </summary>
        public readonly TableColumn bArtikelsperreVK;

        /// <summary>
        /// Column <c>bProvision</c>.
        /// </summary>
        public readonly TableColumn bProvision;

        /// <summary>
        /// Column <c>bPositionsrabatt</c>.
        /// </summary>
        public readonly TableColumn bPositionsrabatt;

        /// <summary>
        /// Column <c>bSkonto</c>.
        /// </summary>
        public readonly TableColumn bSkonto;

        /// <summary>
        /// Column <c>bBoni</c>.
        /// </summary>
        public readonly TableColumn bBoni;

        /// <summary>
        /// Column <c>aFakturahinweis</c>.
        /// </summary>
        public readonly TableColumn aFakturahinweis;

        /// <summary>
        /// Column <c>GarantieEK</c>.
        /// </summary>
        public readonly TableColumn GarantieEK;

        /// <summary>
        /// Column <c>GarantieVK</c>.
        /// </summary>
        public readonly TableColumn GarantieVK;

        /// <summary>
        /// Column <c>IntraLandID</c>.
        /// </summary>
        public readonly TableColumn IntraLandID;

        /// <summary>
        /// Column <c>IntraRegionID</c>.
        /// </summary>
        public readonly TableColumn IntraRegionID;

        /// <summary>
        /// Column <c>aWarenNr</c>.
        /// </summary>
        public readonly TableColumn aWarenNr;

        /// <summary>
        /// Column <c>eArtikelTyp</c>.
        /// </summary>
        public readonly TableColumn eArtikelTyp;

        /// <summary>
        /// Column <c>aBauform</c>.
        /// </summary>
        public readonly TableColumn aBauform;

        /// <summary>
        /// Column <c>aLetztesKalkulationsschema</c>.
        /// </summary>
        public readonly TableColumn aLetztesKalkulationsschema;

        /// <summary>
        /// Column <c>aLetztesKalkulationsschemaHerstellkosten</c>.
        /// </summary>
        public readonly TableColumn aLetztesKalkulationsschemaHerstellkosten;

        /// <summary>
        /// Column <c>aLetztesKalkulationsschemaEinkaufsstaffeln</c>.
        /// </summary>
        public readonly TableColumn aLetztesKalkulationsschemaEinkaufsstaffeln;

        /// <summary>
        /// Column <c>bKalksperre</c>.
        /// </summary>
        public readonly TableColumn bKalksperre;

        /// <summary>
        /// Column <c>deziLohnminuten</c>.
        /// </summary>
        public readonly TableColumn DeziLohnminuten;

        /// <summary>
        /// Column <c>EKFaktorID</c>.
        /// </summary>
        public readonly TableColumn EKFaktorID;

        /// <summary>
        /// Column <c>bWebshop</c>.
        /// </summary>
        public readonly TableColumn bWebshop;

        /// <summary>
        /// Column <c>aInfofeld</c>.
        /// </summary>
        public readonly TableColumn aInfofeld;

        /// <summary>
        /// Column <c>bLebenslauf</c>.
        /// </summary>
        public readonly TableColumn bLebenslauf;

        /// <summary>
        /// Column <c>bFaktorPPSzuVK</c>.
        /// </summary>
        public readonly TableColumn bFaktorPPSzuVK;

        /// <summary>
        /// Column <c>bVerkaufKonsignation</c>.
        /// </summary>
        public readonly TableColumn bVerkaufKonsignation;

        /// <summary>
        /// Column <c>bEinkaufKonsignation</c>.
        /// </summary>
        public readonly TableColumn bEinkaufKonsignation;

        /// <summary>
        /// Column <c>dateLtzEinkauf</c>.
        /// </summary>
        public readonly TableColumn dateLtzEinkauf;

        /// <summary>
        /// Column <c>dateLtzVerkauf</c>.
        /// </summary>
        public readonly TableColumn dateLtzVerkauf;

        /// <summary>
        /// Column <c>QStGewinnJurPersID</c>.
        /// </summary>
        public readonly TableColumn QStGewinnJurPersID;

        /// <summary>
        /// Column <c>QStGewinnNatPersID</c>.
        /// </summary>
        public readonly TableColumn QStGewinnNatPersID;

        /// <summary>
        /// Column <c>SammelkontoEK</c>.
        /// </summary>
        public readonly TableColumn SammelkontoEK;

        /// <summary>
        /// Column <c>SammelkontoVK</c>.
        /// </summary>
        public readonly TableColumn SammelkontoVK;

        /// <summary>
        /// Column <c>eEkEinheitModus</c>.
        /// </summary>
        public readonly TableColumn eEkEinheitModus;

        /// <summary>
        /// Column <c>VkEinheitID</c>.
        /// </summary>
        public readonly TableColumn VkEinheitID;

        /// <summary>
        /// Column <c>eVkEinheitModus</c>.
        /// </summary>
        public readonly TableColumn eVkEinheitModus;

        /// <summary>
        /// Column <c>bROHS</c>.
        /// </summary>
        public readonly TableColumn bROHS;

        /// <summary>
        /// Ctor.
        /// </summary>
        public BasisartikelTable(string alias)
            : base(@"basisartikel", alias)
        {
            // The key column is created before it is assigned to primaryKey, because the readonly
            // field is still null until this line runs.
            this.BasisArtikelID = new TableColumn(this, "BasisArtikelID");
            // Assigning primaryKey here marks BasisArtikelID as the column that identifies a row
            // when queries are built for this table.
            this.primaryKey = BasisArtikelID;
            // With autoInc set, the database assigns BasisArtikelID on insert, so callers leave it
            // out of new rows and read it back afterwards.
            this.autoInc = true;
            this.DefaultLieferantID = new TableColumn(this, "DefaultLieferantID");
            this.DefaultHerstellerID = new TableColumn(this, "DefaultHerstellerID");
            this.StSchlVkID = new TableColumn(this, "StSchlVkID");
            this.StSchlEkID = new TableColumn(this, "StSchlEkID");
            // The string passed is the database column name and is what goes into queries. It
            // starts in lower case while the C# field is KostenkontoID, so keep the string as it
            // is when renaming the field.
            this.KostenkontoID = new TableColumn(this, "kostenkontoID");
            // The database name is erloeskontoID in lower case, even though the field is
            // ErloeskontoID.
            this.ErloeskontoID = new TableColumn(this, "erloeskontoID");
            // The database name is kostenstelleID in lower case, even though the field is
            // KostenstelleID.
            this.KostenstelleID = new TableColumn(this, "kostenstelleID");
            // The database name is kostentraegerID in lower case, even though the field is
            // KostentraegerID.
            this.KostentraegerID = new TableColumn(this, "kostentraegerID");
            // The database name is kurzBeschrID, with a lower-case first letter that the field
            // KurzBeschrID does not share.
            this.KurzBeschrID = new TableColumn(this, "kurzBeschrID");
            // The database name is langbeschrID, with a lower-case first letter that the field
            // LangbeschrID does not share.
            this.LangbeschrID = new TableColumn(this, "langbeschrID");
            this.aMatchCode = new TableColumn(this, "aMatchCode");
            this.aZeichnungsnummer = new TableColumn(this, "aZeichnungsnummer");
            this.aVersion = new TableColumn(this, "aVersion");
            this.dateVersionVon = new TableColumn(this, "dateVersionVon");
            this.fpVKMenge = new TableColumn(this, "fpVKMenge");
            this.fpFaktorVKzuPPS = new TableColumn(this, "fpFaktorVKzuPPS");
            this.PPSEinheitID = new TableColumn(this, "PPSEinheitID");
            this.VersionHash = new TableColumn(this, "VersionHash");
            this.eSerienNrVerw = new TableColumn(this, "eSerienNrVerw");
            this.eChargenNrVerw = new TableColumn(this, "eChargenNrVerw");
            this.eZeichnungsNrVerw = new TableColumn(this, "eZeichnungsNrVerw");
            this.eEKPSchema = new TableColumn(this, "eEKPSchema");
            this.bArchiv = new TableColumn(this, "bArchiv");
            this.bLoeschsperre = new TableColumn(this, "bLoeschsperre");
            this.bAendersperre = new TableColumn(this, "bAendersperre");
            this.bLoeschmarke = new TableColumn(this, "bLoeschmarke");
            this.bNegativbestandWarnung = new TableColumn(this, "bNegativbestandWarnung");
            this.bNegativbestandZulassen = new TableColumn(this, "bNegativbestandZulassen");
            this.bVerfuegtbestandueberschreitenZulassen = new TableColumn(this, "bVerfuegtbestandueberschreitenZulassen");
            this.bBestandfuehrung = new TableColumn(this, "bBestandfuehrung");
            this.bMLFuehrung = new TableColumn(this, "bMLFuehrung");
            this.bLagerplatzfuehrung = new TableColumn(this, "bLagerplatzfuehrung");
            this.eBruttoNetto = new TableColumn(this, "eBruttoNetto");
            this.dateAngelegt = new TableColumn(this, "dateAngelegt");
            this.dateGeaendert = new TableColumn(this, "dateGeaendert");
            this.bArtikelsperreEK = new TableColumn(this, "bArtikelsperreEK");
            this.bArtikelsperreVK = new TableColumn(this, "bArtikelsperreVK");
            this.bProvision = new TableColumn(this, "bProvision");
            this.bPositionsrabatt = new TableColumn(this, "bPositionsrabatt");
            this.bSkonto = new TableColumn(this, "bSkonto");
            this.bBoni = new TableColumn(this, "bBoni");
            this.aFakturahinweis = new TableColumn(this, "aFakturahinweis");
            this.GarantieEK = new TableColumn(this, "GarantieEK");
            this.GarantieVK = new TableColumn(this, "GarantieVK");
            this.IntraLandID = new TableColumn(this, "IntraLandID");
            this.IntraRegionID = new TableColumn(this, "IntraRegionID");
            this.aWarenNr = new TableColumn(this, "aWarenNr");
            this.eArtikelTyp = new TableColumn(this, "eArtikelTyp");
            this.aBauform = new TableColumn(this, "aBauform");
            this.aLetztesKalkulationsschema = new TableColumn(this, "aLetztesKalkulationsschema");
            this.aLetztesKalkulationsschemaHerstellkosten = new TableColumn(this, "aLetztesKalkulationsschemaHerstellkosten");
            this.aLetztesKalkulationsschemaEinkaufsstaffeln = new TableColumn(this, "aLetztesKalkulationsschemaEinkaufsstaffeln");
            this.bKalksperre = new TableColumn(this, "bKalksperre");
            // The field is DeziLohnminuten, but the column name passed to the base table keeps the
            // lower-case deziLohnminuten.
            this.DeziLohnminuten = new TableColumn(this, "deziLohnminuten");
            this.EKFaktorID = new TableColumn(this, "EKFaktorID");
            this.bWebshop = new TableColumn(this, "bWebshop");
            this.aInfofeld = new TableColumn(this, "aInfofeld");
            this.bLebenslauf = new TableColumn(this, "bLebenslauf");
            this.bFaktorPPSzuVK = new TableColumn(this, "bFaktorPPSzuVK");
            this.bVerkaufKonsignation = new TableColumn(this, "bVerkaufKonsignation");
            this.bEinkaufKonsignation = new TableColumn(this, "bEinkaufKonsignation");
            this.dateLtzEinkauf = new TableColumn(this, "dateLtzEinkauf");
            this.dateLtzVerkauf = new TableColumn(this, "dateLtzVerkauf");
            this.QStGewinnJurPersID = new TableColumn(this, "QStGewinnJurPersID");
            this.QStGewinnNatPersID = new TableColumn(this, "QStGewinnNatPersID");
            this.SammelkontoEK = new TableColumn(this, "SammelkontoEK");
            this.SammelkontoVK = new TableColumn(this, "SammelkontoVK");
            this.eEkEinheitModus = new TableColumn(this, "eEkEinheitModus");
            this.VkEinheitID = new TableColumn(this, "VkEinheitID");
            this.eVkEinheitModus = new TableColumn(this, "eVkEinheitModus");
            this.bROHS = new TableColumn(this, "bROHS");
        }
    }
}

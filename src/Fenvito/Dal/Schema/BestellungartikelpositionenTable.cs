/*
 * Describes the "bestellungartikelpositionen" table as a set of column handles, so other
 * data-access code can refer to a column by field instead of by string. The constructor hands the
 * fixed table name and the caller's alias to the Table base. It then builds one TableColumn per
 * field, each given this table and its column name, and marks the first one as the primary key
 * with autoInc set. Every field is readonly, so the column set cannot change once the constructor
 * returns.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// Sealed, so the column set is exactly what this constructor builds; a query that needs
	/// another column has to change this class, not derive from it.
	/// </summary>
	public sealed class BestellungartikelpositionenTable : Table
	{
		/// <summary>
		/// Handle for the key column; the constructor also stores it in the inherited primaryKey
		/// field, making it the one column here recorded as the key.
		/// </summary>
		public readonly TableColumn BestellungArtikelPositionenID;

		public readonly TableColumn BestellungID;

		public readonly TableColumn LieferanschriftID;

        /// <summary>
        /// The field starts with a capital S but the constructor passes "steuerschluesselID"; the
        /// string is what reaches TableColumn, so renaming the field does not rename the column.
        /// </summary>
        public readonly TableColumn SteuerschluesselID;

		/// <summary>
		/// KostenkontoID, KostenstelleID and KostentraegerID, like SteuerschluesselID, are built
		/// from names beginning with a lower-case k, unlike their field names.
		/// </summary>
		public readonly TableColumn KostenkontoID;

		public readonly TableColumn KostenstelleID;

		public readonly TableColumn KostentraegerID;

        public readonly TableColumn ProjektID;

		public readonly TableColumn VertreterID1;

		public readonly TableColumn VertreterID2;

		public readonly TableColumn LagerplatzID;

		public readonly TableColumn ArtikelID;

		public readonly TableColumn StuecklisteID;

		public readonly TableColumn LieferantenArtikelstammID;

		public readonly TableColumn aArtikelNummer;

		public readonly TableColumn aArtikelNummer2;

		public readonly TableColumn aBez1;

		public readonly TableColumn aBez2;

		public readonly TableColumn aNotizen;

		public readonly TableColumn aZeichnungsnummer;

		public readonly TableColumn aVersion;

		public readonly TableColumn fpEinzelPreis;

		public readonly TableColumn fpGesamtPreis;

		public readonly TableColumn fpRohertrag;

		public readonly TableColumn fpRabatt;

		public readonly TableColumn fpMenge;

		public readonly TableColumn fpAbgerufeneMenge;

		public readonly TableColumn fpInRechnung;

		public readonly TableColumn fpRetoureMenge;

		public readonly TableColumn fpAbschlagMenge;

		public readonly TableColumn ProzentFuerVertreter2;

		public readonly TableColumn BelegPosition;

		public readonly TableColumn dateLieferfrist;

		public readonly TableColumn dateFaellig2;

		public readonly TableColumn fpEKP;

		public readonly TableColumn ePositionsTyp;

		public readonly TableColumn eSerienNrVerw;

		public readonly TableColumn eChargenNrVerw;

		public readonly TableColumn Lieferfertig;

		public readonly TableColumn LieferfertigIndirekt;

		public readonly TableColumn aKurzText;

		public readonly TableColumn aLangText;

		public readonly TableColumn xTeilsumme;

		public readonly TableColumn xArtikelDruckAnsicht;

		public readonly TableColumn xStuecklistenImportType;

		public readonly TableColumn xStuecklistenImportObjekte;

		public readonly TableColumn bLagerbebucht;

		public readonly TableColumn bBestandsfuehrung;

		public readonly TableColumn bPositionReservieren;

		public readonly TableColumn bSkonto;

		public readonly TableColumn bProvision;

        public readonly TableColumn bDirektlieferung;

        /// <summary>
        /// Named like a reference to another row of this table, but this class declares no link to
        /// BestellungArtikelPositionenID; it is built like any other column.
        /// </summary>
        public readonly TableColumn VorgaengerArtikelPositionenID;

        public readonly TableColumn ZugeordneterGeschaeftspartnerID;

        public readonly TableColumn aBelegPositionsNummer;

        public readonly TableColumn aBelegPositionsNummerAlternativ;

        public readonly TableColumn aKundenpositionsnummer;

        public readonly TableColumn aLieferantennummer;

        public readonly TableColumn eAlternativPosition;

        public readonly TableColumn dateBestLieferfrist;

        public readonly TableColumn EKFaktorID;

        public readonly TableColumn AusgangslagerplatzID;

        public readonly TableColumn fpAufmass;

        public readonly TableColumn LagerbelegeErzeugen;

        public readonly TableColumn FolgeVerarbeitungsParentID;

        public readonly TableColumn KundenArtikelStammID;

        public readonly TableColumn aKundenartikelnummer;

        public readonly TableColumn VorgaengerFolgeVerarbeitungsID;

        public readonly TableColumn eFolgeverarbeitungsTyp;

        public readonly TableColumn aArtikelbezeichnungSprache;

        public readonly TableColumn aArtikelbezeichnung2Sprache;

        public readonly TableColumn eVkEinheitImEk;

        /// <summary>
        /// The field is Bfix but the name passed to TableColumn is "bfix", so anything matching
        /// columns by name must use the lower-case string.
        /// </summary>
        public readonly TableColumn Bfix;

        public readonly TableColumn bVerkaufKonsignation;

        public readonly TableColumn bEinkaufKonsignation;

        public readonly TableColumn bRetourePos;

        public readonly TableColumn aFlNotiz;

        public readonly TableColumn QStGwStID;

        public readonly TableColumn QStMwStID;

        public readonly TableColumn QStGewinnStID;

        public readonly TableColumn fpEinzelGewicht;

        public readonly TableColumn OrtID;

        public readonly TableColumn fpEinzelGewichtWE;

        public readonly TableColumn SammelkontoEK;

        public readonly TableColumn SammelkontoVK;

        public readonly TableColumn eEinheitModus;

        public readonly TableColumn bEinkauf;

        /// <summary>
        /// As with VorgaengerArtikelPositionenID, no relation to the primary key is declared here;
        /// it is only a named column handle.
        /// </summary>
        public readonly TableColumn VerknuepfteBestellungArtikelPositionID;

        public readonly TableColumn fpVKPreis;

        public readonly TableColumn fpEKRabatt;

        public readonly TableColumn bKonditionsartikel;

        /// <summary>
        /// Built from "geschaeftspartnerID", with a lower-case g; it is a separate column from
        /// ZugeordneterGeschaeftspartnerID and has its own handle.
        /// </summary>
        public readonly TableColumn GeschaeftspartnerID;

        /// <summary>
        /// The alias goes straight to the base constructor with the fixed table name, so two
        /// instances with different aliases share column names, but each builds its own TableColumn
        /// objects bound to itself.
        /// </summary>
        public BestellungartikelpositionenTable(string alias) : base("bestellungartikelpositionen", alias)
		{
			// C# runs the base constructor first, so the Table part has already received the name
			// and alias before any TableColumn is handed this.
			BestellungArtikelPositionenID = new TableColumn(this, "BestellungArtikelPositionenID");
			// Must come after the previous line: until then the readonly field is still null, so
			// assigning primaryKey any earlier would store null.
			primaryKey = BestellungArtikelPositionenID;
			// Inherited flag set true right after the key is assigned; nothing in this class
			// resets it, so every instance carries it.
			autoInc = true;
			// The remaining columns are created in field declaration order; because each field is
			// readonly, a field added above without a matching line here stays null for the life
			// of the object.
			BestellungID = new TableColumn(this, "BestellungID");
			LieferanschriftID = new TableColumn(this, "LieferanschriftID");
			SteuerschluesselID = new TableColumn(this, "steuerschluesselID");
			KostenkontoID = new TableColumn(this, "kostenkontoID");
			KostenstelleID = new TableColumn(this, "kostenstelleID");
			KostentraegerID = new TableColumn(this, "kostentraegerID");
            ProjektID = new TableColumn(this, "ProjektID");
			VertreterID1 = new TableColumn(this, "VertreterID1");
			VertreterID2 = new TableColumn(this, "VertreterID2");
			LagerplatzID = new TableColumn(this, "LagerplatzID");
			ArtikelID = new TableColumn(this, "ArtikelID");
			StuecklisteID = new TableColumn(this, "StuecklisteID");
			LieferantenArtikelstammID = new TableColumn(this, "LieferantenArtikelstammID");
			// Text, numeric and date columns are all built the same way: TableColumn gets only the
			// owning table and a name, so this class records no type, length or nullability.
			aArtikelNummer = new TableColumn(this, "aArtikelNummer");
			aArtikelNummer2 = new TableColumn(this, "aArtikelNummer2");
			aBez1 = new TableColumn(this, "aBez1");
			aBez2 = new TableColumn(this, "aBez2");
			aNotizen = new TableColumn(this, "aNotizen");
			aZeichnungsnummer = new TableColumn(this, "aZeichnungsnummer");
			aVersion = new TableColumn(this, "aVersion");
			fpEinzelPreis = new TableColumn(this, "fpEinzelPreis");
			fpGesamtPreis = new TableColumn(this, "fpGesamtPreis");
			fpRohertrag = new TableColumn(this, "fpRohertrag");
			fpRabatt = new TableColumn(this, "fpRabatt");
			// fpMenge, fpAbgerufeneMenge, fpInRechnung, fpRetoureMenge and fpAbschlagMenge each
			// get a separate handle; this class only names them, so no relation between these
			// quantities is enforced here.
			fpMenge = new TableColumn(this, "fpMenge");
			fpAbgerufeneMenge = new TableColumn(this, "fpAbgerufeneMenge");
			fpInRechnung = new TableColumn(this, "fpInRechnung");
			fpRetoureMenge = new TableColumn(this, "fpRetoureMenge");
			fpAbschlagMenge = new TableColumn(this, "fpAbschlagMenge");
			ProzentFuerVertreter2 = new TableColumn(this, "ProzentFuerVertreter2");
			BelegPosition = new TableColumn(this, "BelegPosition");
			dateLieferfrist = new TableColumn(this, "dateLieferfrist");
			dateFaellig2 = new TableColumn(this, "dateFaellig2");
			fpEKP = new TableColumn(this, "fpEKP");
			ePositionsTyp = new TableColumn(this, "ePositionsTyp");
			eSerienNrVerw = new TableColumn(this, "eSerienNrVerw");
			eChargenNrVerw = new TableColumn(this, "eChargenNrVerw");
			Lieferfertig = new TableColumn(this, "Lieferfertig");
			LieferfertigIndirekt = new TableColumn(this, "LieferfertigIndirekt");
			aKurzText = new TableColumn(this, "aKurzText");
			aLangText = new TableColumn(this, "aLangText");
			xTeilsumme = new TableColumn(this, "xTeilsumme");
			xArtikelDruckAnsicht = new TableColumn(this, "xArtikelDruckAnsicht");
			xStuecklistenImportType = new TableColumn(this, "xStuecklistenImportType");
			xStuecklistenImportObjekte = new TableColumn(this, "xStuecklistenImportObjekte");
			bLagerbebucht = new TableColumn(this, "bLagerbebucht");
			bBestandsfuehrung = new TableColumn(this, "bBestandsfuehrung");
			bPositionReservieren = new TableColumn(this, "bPositionReservieren");
			bSkonto = new TableColumn(this, "bSkonto");
			bProvision = new TableColumn(this, "bProvision");
            bDirektlieferung = new TableColumn(this, "bDirektlieferung");
            VorgaengerArtikelPositionenID = new TableColumn(this, "VorgaengerArtikelPositionenID");
            ZugeordneterGeschaeftspartnerID = new TableColumn(this, "ZugeordneterGeschaeftspartnerID");
            aBelegPositionsNummer = new TableColumn(this, "aBelegPositionsNummer");
            aBelegPositionsNummerAlternativ = new TableColumn(this, "aBelegPositionsNummerAlternativ");
            aKundenpositionsnummer = new TableColumn(this, "aKundenpositionsnummer");
            aLieferantennummer = new TableColumn(this, "aLieferantennummer");
            eAlternativPosition = new TableColumn(this, "eAlternativPosition");
            dateBestLieferfrist = new TableColumn(this, "dateBestLieferfrist");
            EKFaktorID = new TableColumn(this, "EKFaktorID");
            AusgangslagerplatzID = new TableColumn(this, "AusgangslagerplatzID");
            fpAufmass = new TableColumn(this, "fpAufmass");
            LagerbelegeErzeugen = new TableColumn(this, "LagerbelegeErzeugen");
            FolgeVerarbeitungsParentID = new TableColumn(this, "FolgeVerarbeitungsParentID");
            KundenArtikelStammID = new TableColumn(this, "KundenArtikelStammID");
            aKundenartikelnummer = new TableColumn(this, "aKundenartikelnummer");
            VorgaengerFolgeVerarbeitungsID = new TableColumn(this, "VorgaengerFolgeVerarbeitungsID");
            eFolgeverarbeitungsTyp = new TableColumn(this, "eFolgeverarbeitungsTyp");
            aArtikelbezeichnungSprache = new TableColumn(this, "aArtikelbezeichnungSprache");
            aArtikelbezeichnung2Sprache = new TableColumn(this, "aArtikelbezeichnung2Sprache");
            eVkEinheitImEk = new TableColumn(this, "eVkEinheitImEk");
            Bfix = new TableColumn(this, "bfix");
            bVerkaufKonsignation = new TableColumn(this, "bVerkaufKonsignation");
            bEinkaufKonsignation = new TableColumn(this, "bEinkaufKonsignation");
            bRetourePos = new TableColumn(this, "bRetourePos");
            aFlNotiz = new TableColumn(this, "aFlNotiz");
            QStGwStID = new TableColumn(this, "QStGwStID");
            QStMwStID = new TableColumn(this, "QStMwStID");
            QStGewinnStID = new TableColumn(this, "QStGewinnStID");
            fpEinzelGewicht = new TableColumn(this, "fpEinzelGewicht");
            OrtID = new TableColumn(this, "OrtID");
            fpEinzelGewichtWE = new TableColumn(this, "fpEinzelGewichtWE");
            SammelkontoEK = new TableColumn(this, "SammelkontoEK");
            SammelkontoVK = new TableColumn(this, "SammelkontoVK");
            eEinheitModus = new TableColumn(this, "eEinheitModus");
            bEinkauf = new TableColumn(this, "bEinkauf");
            VerknuepfteBestellungArtikelPositionID = new TableColumn(this, "VerknuepfteBestellungArtikelPositionID");
            fpVKPreis = new TableColumn(this, "fpVKPreis");
            fpEKRabatt = new TableColumn(this, "fpEKRabatt");
            bKonditionsartikel = new TableColumn(this, "bKonditionsartikel");
            // Last column built; after this line every field from BestellungArtikelPositionenID
            // down holds a TableColumn bound to this instance.
            GeschaeftspartnerID = new TableColumn(this, "geschaeftspartnerID");
        }
    }
}

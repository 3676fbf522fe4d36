/*
 * Describes the einkaufartikelpositionen table for the DatabaseLibrary Table base, with one
 * readonly TableColumn per column. The constructor hands the table name and the caller's alias to
 * the base. It creates EinkaufArtikelPositionenID first so it can be stored as primaryKey with
 * autoInc set, then creates the remaining columns in declaration order, each bound to this
 * instance. Public members carry no XML comments, so warning 1591 is disabled.
 */
#pragma warning disable 1591

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
	public sealed class EinkaufartikelpositionenTable : Table
    {
		/// <summary>
		/// Each field is assigned exactly once, in the constructor, and stays null only until its
		/// own line there has run.
		/// </summary>
		public readonly TableColumn EinkaufArtikelPositionenID; 
		public readonly TableColumn BestellungArtikelPositionenID;
		public readonly TableColumn VorgaengerPositionID;
		public readonly TableColumn BelegID;
		public readonly TableColumn LagerplatzID;
		public readonly TableColumn BelegPosition;
		public readonly TableColumn fpMenge;
		public readonly TableColumn fpAbgerufeneMenge;
		public readonly TableColumn fpInRechnung;
		public readonly TableColumn fpRetoureMenge;
		public readonly TableColumn fpAbschlagMenge;
		public readonly TableColumn fpMaxMenge;
		public readonly TableColumn bLagerbebucht;
		public readonly TableColumn xArtikelDruckAnsicht;
		public readonly TableColumn aBelegPositionsNummer;
		public readonly TableColumn bIntraGemeldet;
		public readonly TableColumn fpRabatt;
		public readonly TableColumn fpEinzelpreis;
		public readonly TableColumn fpRohertrag;
		public readonly TableColumn fpGesamtpreis;
		public readonly TableColumn fpEKP;
		public readonly TableColumn aKurzText;
		public readonly TableColumn aLangText;
		public readonly TableColumn VertreterID1;
		public readonly TableColumn VertreterID2;
		public readonly TableColumn ProzentfuerVertreter2;
		public readonly TableColumn AusgangslagerPlatzID;
		public readonly TableColumn fpAufmass;
		public readonly TableColumn aArtikelbezeichnungSprache;
		public readonly TableColumn aArtikelbezeichnung2Sprache;
		public readonly TableColumn bRetourePos;
		public readonly TableColumn aFlNotiz;
		public readonly TableColumn fpEinzelGewicht;
		public readonly TableColumn fpEinzelGewichtWE;
		public readonly TableColumn dateFaellig1;
		public readonly TableColumn dateFaellig2;
		public readonly TableColumn VerknuepfteEinkaufArtikelPositionID;
		public readonly TableColumn SteuerschluesselID;
		public readonly TableColumn KostenkontoID;
		public readonly TableColumn SammelkontoEK;
		public readonly TableColumn SammelkontoVK;

		/// <summary>
		/// The alias goes to the base unchanged; two instances built with different aliases hold
		/// separate TableColumn objects, since each column is created with its own instance.
		/// </summary>
		public EinkaufartikelpositionenTable(string alias) : base ("einkaufartikelpositionen", alias)
		{
			EinkaufArtikelPositionenID = new TableColumn(this, "EinkaufArtikelPositionenID");
			// This assignment must come after the key column is created above, otherwise
			// primaryKey would be set to the still unassigned, null field.
			primaryKey = EinkaufArtikelPositionenID;
			autoInc = true;

			// The remaining columns have no ordering dependency among them; each gets a name
			// string that matches its field name exactly, except the two marked below.
			BestellungArtikelPositionenID = new TableColumn(this, "BestellungArtikelPositionenID");
			VorgaengerPositionID = new TableColumn(this, "VorgaengerPositionID");
			BelegID = new TableColumn(this, "BelegID");
			LagerplatzID = new TableColumn(this, "LagerplatzID");
			BelegPosition = new TableColumn(this, "BelegPosition");
			fpMenge = new TableColumn(this, "fpMenge");
			fpAbgerufeneMenge = new TableColumn(this, "fpAbgerufeneMenge");
			fpInRechnung = new TableColumn(this, "fpInRechnung");
			fpRetoureMenge = new TableColumn(this, "fpRetoureMenge");
			fpAbschlagMenge = new TableColumn(this, "fpAbschlagMenge");
			fpMaxMenge = new TableColumn(this, "fpMaxMenge");
			bLagerbebucht = new TableColumn(this, "bLagerbebucht");
			xArtikelDruckAnsicht = new TableColumn(this, "xArtikelDruckAnsicht");
			aBelegPositionsNummer = new TableColumn(this, "aBelegPositionsNummer");
			bIntraGemeldet = new TableColumn(this, "bIntraGemeldet");
			fpRabatt = new TableColumn(this, "fpRabatt");
			fpEinzelpreis = new TableColumn(this, "fpEinzelpreis");
			fpRohertrag = new TableColumn(this, "fpRohertrag");
			fpGesamtpreis = new TableColumn(this, "fpGesamtpreis");
			fpEKP = new TableColumn(this, "fpEKP");
			aKurzText = new TableColumn(this, "aKurzText");
			aLangText = new TableColumn(this, "aLangText");
			VertreterID1 = new TableColumn(this, "VertreterID1");
			VertreterID2 = new TableColumn(this, "VertreterID2");
			ProzentfuerVertreter2 = new TableColumn(this, "ProzentfuerVertreter2");
			AusgangslagerPlatzID = new TableColumn(this, "AusgangslagerPlatzID");
			fpAufmass = new TableColumn(this, "fpAufmass");
			aArtikelbezeichnungSprache = new TableColumn(this, "aArtikelbezeichnungSprache");
			aArtikelbezeichnung2Sprache = new TableColumn(this, "aArtikelbezeichnung2Sprache");
			bRetourePos = new TableColumn(this, "bRetourePos");
			aFlNotiz = new TableColumn(this, "aFlNotiz");
			fpEinzelGewicht = new TableColumn(this, "fpEinzelGewicht");
			fpEinzelGewichtWE = new TableColumn(this, "fpEinzelGewichtWE");
			dateFaellig1 = new TableColumn(this, "dateFaellig1");
			dateFaellig2 = new TableColumn(this, "dateFaellig2");
			VerknuepfteEinkaufArtikelPositionID = new TableColumn(this, "VerknuepfteEinkaufArtikelPositionID");
			// These two name strings begin in lower case while their fields begin in upper case;
			// the string passed here, not the field name, is what the column carries.
			SteuerschluesselID = new TableColumn(this, "steuerschluesselID");
			KostenkontoID = new TableColumn(this, "kostenkontoID");
			// SammelkontoEK and SammelkontoVK are created last, so every field declared above has
			// been assigned once the constructor returns.
			SammelkontoEK = new TableColumn(this, "SammelkontoEK");
			SammelkontoVK = new TableColumn(this, "SammelkontoVK");
		}
	}
}

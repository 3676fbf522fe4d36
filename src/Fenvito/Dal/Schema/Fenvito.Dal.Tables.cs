/*
 * Describes four database tables as sealed subclasses of Table, one class per table, and gives
 * each column a typed field. Each constructor passes a fixed lowercase table name and the caller's
 * alias to the Table base constructor. It then builds one TableColumn per column, handing it the
 * owning instance and the column name string. In all four classes the first column created becomes
 * primaryKey and autoInc is set to true. Columns live in readonly fields assigned only in the
 * constructor, so they cannot be swapped afterwards. Separate instances, even with different
 * aliases, each hold their own column objects bound to themselves.
 */
using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Maps the einkaufbeleg table through 107 TableColumn fields, one per column. Each field is
    /// named after its column string, except ChargenAddon, SerialAddon and Bfix, whose strings
    /// start with a lowercase letter.
    /// </summary>
    public sealed class EinkaufbelegTable : Table
    {
        /// <summary>
        /// Created first in the constructor because primaryKey is set from it straight away; every
        /// other field here is an ordinary column.
        /// </summary>
        public readonly TableColumn BelegID;
        public readonly TableColumn AnschriftID;
        public readonly TableColumn GeschaeftspartnerID;
        /// <summary>
        /// StSchlID1 to StSchlID3 share their numeric suffixes with fpStSchlWert1-3 and
        /// fpStSchlSteuerBetrag1-3 below. The suffix is the only tie between these columns; this
        /// class declares no relation or constraint among them.
        /// </summary>
        public readonly TableColumn StSchlID1;
        public readonly TableColumn StSchlID2;
        public readonly TableColumn StSchlID3;
        public readonly TableColumn DefaultKostenstelleID;
        /// <summary>
        /// The numbered variants DefaultKostenstelleID2 and ID3 sit beside the unnumbered
        /// DefaultKostenstelleID. The same pattern repeats for DefaultKostentraegerID, so the first
        /// of each group has no 1 suffix, unlike DefaultVertreterID1.
        /// </summary>
        public readonly TableColumn DefaultKostenstelleID2;
        public readonly TableColumn DefaultKostenstelleID3;
        public readonly TableColumn DefaultKostentraegerID;
        public readonly TableColumn DefaultKostentraegerID2;
        public readonly TableColumn DefaultKostentraegerID3;
        public readonly TableColumn DefaultProjektID;
        public readonly TableColumn DefaultLagerplatzID;
        public readonly TableColumn DefaultVertreterID1;
        public readonly TableColumn DefaultVertreterID2;
        public readonly TableColumn ZahlungsBedID;
        public readonly TableColumn BearbeiterID;
        public readonly TableColumn WaehrungID;
        public readonly TableColumn AnspID;
        public readonly TableColumn AngebotAblehnungsgrundID;
        public readonly TableColumn Chance;
        public readonly TableColumn BelegNummer;
        public readonly TableColumn BelegNummer2;
        public readonly TableColumn BelegTyp;
        public readonly TableColumn fpStSchlWert1;
        public readonly TableColumn fpStSchlWert2;
        public readonly TableColumn fpStSchlWert3;
        public readonly TableColumn fpStSchlSteuerBetrag1;
        public readonly TableColumn fpStSchlSteuerBetrag2;
        public readonly TableColumn fpStSchlSteuerBetrag3;
        public readonly TableColumn fpRabatt;
        public readonly TableColumn fpSteuerBetrag;
        public readonly TableColumn fpGesamtwert;
        public readonly TableColumn fpRohgewinn;
        public readonly TableColumn dateAusgang;
        public readonly TableColumn dateFaellig;
        public readonly TableColumn dateFaellig2;
        public readonly TableColumn dateLetzteAenderung;
        public readonly TableColumn dateErstellung;
        public readonly TableColumn Druckstatus;
        public readonly TableColumn Version;
        public readonly TableColumn eZahlungsart;
        public readonly TableColumn eBruttoNetto;
        public readonly TableColumn aNotizen;
        public readonly TableColumn aLieferantenBez;
        public readonly TableColumn aLieferantenBez2;
        public readonly TableColumn aLieferantenBez3;
        public readonly TableColumn aLieferantenAnsp;
        public readonly TableColumn Kundennummer;
        public readonly TableColumn aFakturahinweis;
        public readonly TableColumn aObjektBez;
        public readonly TableColumn ProzentFuerVertreter2;
        /// <summary>
        /// VersionHash sits next to Version declared above; this class treats both as plain columns
        /// and does no versioning or hashing itself.
        /// </summary>
        public readonly TableColumn VersionHash;
        public readonly TableColumn Preisliste;
        public readonly TableColumn Positionen;
        public readonly TableColumn bArchiv;
        public readonly TableColumn bGebucht;
        public readonly TableColumn bBestaetigt;
        public readonly TableColumn bRechnungErhalten;
        public readonly TableColumn bWareErhalten;
        public readonly TableColumn bVorgangabgeschlossen;
        public readonly TableColumn bVerbucht;
        public readonly TableColumn bDatevAusgelagert;
        public readonly TableColumn bVertreterAbgerechnet;
        public readonly TableColumn bLieferfertig;
        public readonly TableColumn bLieferfertigIndirekt;
        public readonly TableColumn bKomplettlieferung;
        public readonly TableColumn bDirektLieferung;
        public readonly TableColumn bGeschuetzt;
        public readonly TableColumn bBezahlt;
        public readonly TableColumn fpProformarechnungsbetrag;
        public readonly TableColumn fpBezahlt;
        public readonly TableColumn dateLetzteZahlung;
        public readonly TableColumn xDefaultArtikelDruckAnsichtVorbeleg;
        public readonly TableColumn xDefaultArtikelDruckAnsicht;
        public readonly TableColumn xBelegdruckeinstellungen;
        public readonly TableColumn eChargenVorgabe;
        /// <summary>
        /// The C# name is ChargenAddon, but the constructor passes chargenAddon. The column object
        /// carries the lowercase string, and that string, not the field name, is the column name
        /// this class hands to TableColumn.
        /// </summary>
        public readonly TableColumn ChargenAddon;
        public readonly TableColumn eSerialVorgabe;
        public readonly TableColumn SerialAddon;
        public readonly TableColumn StandardlieferanschriftID;
        public readonly TableColumn bIsFremdwaehrung;
        public readonly TableColumn fpKurs;
        public readonly TableColumn dateKursVom;
        public readonly TableColumn dateAUbestAm;
        public readonly TableColumn PositionsnummernSchrittweite;
        public readonly TableColumn fpGesamtgewicht;
        public readonly TableColumn fpGesamtgewichtWE;
        public readonly TableColumn dateBestFaellig;
        public readonly TableColumn BetreuerID;
        public readonly TableColumn eTypSchluessel;
        public readonly TableColumn VertragID;
        public readonly TableColumn Token;
        public readonly TableColumn Bfix;
        public readonly TableColumn bKonsignation;
        public readonly TableColumn FixeLieferanschriftID;
        public readonly TableColumn fpBetragQStGwSt;
        public readonly TableColumn fpBetragQStGewinn;
        public readonly TableColumn fpBetragQStMwSt;
        public readonly TableColumn OrtID;
        public readonly TableColumn fpRueckgeld;
        public readonly TableColumn eUBLXMLExportstatus;
        public readonly TableColumn RechnungGeschaeftspartnerID;
        public readonly TableColumn RechnungAnsprechID;
        public readonly TableColumn aRechnungAnspBez;
        public readonly TableColumn aGaebFormat;

        /// <summary>
        /// Passes "einkaufbeleg" and the alias to Table first, so the base part exists before any
        /// column is built with this as its owner. After that the body assigns the fields in the
        /// order they are declared. Each TableColumn takes its name from the string literal, not
        /// from the field identifier.
        /// </summary>
        public EinkaufbelegTable(string alias) : base("einkaufbeleg", alias)
        {
            BelegID = new TableColumn(this, "BelegID");
            // Set immediately after BelegID is created. If this line were moved above the BelegID
            // assignment, primaryKey would receive null, because the readonly field is still
            // unassigned at that point.
            primaryKey = BelegID;
            // autoInc is a base-class member. It is set to true here, as in the three other
            // classes in this namespace, and always paired with the primaryKey assignment before
            // it.
            autoInc = true;
            AnschriftID = new TableColumn(this, "AnschriftID");
            GeschaeftspartnerID = new TableColumn(this, "GeschaeftspartnerID");
            StSchlID1 = new TableColumn(this, "StSchlID1");
            StSchlID2 = new TableColumn(this, "StSchlID2");
            StSchlID3 = new TableColumn(this, "StSchlID3");
            DefaultKostenstelleID = new TableColumn(this, "DefaultKostenstelleID");
            DefaultKostenstelleID2 = new TableColumn(this, "DefaultKostenstelleID2");
            DefaultKostenstelleID3 = new TableColumn(this, "DefaultKostenstelleID3");
            DefaultKostentraegerID = new TableColumn(this, "DefaultKostentraegerID");
            DefaultKostentraegerID2 = new TableColumn(this, "DefaultKostentraegerID2");
            DefaultKostentraegerID3 = new TableColumn(this, "DefaultKostentraegerID3");
            DefaultProjektID = new TableColumn(this, "DefaultProjektID");
            DefaultLagerplatzID = new TableColumn(this, "DefaultLagerplatzID");
            DefaultVertreterID1 = new TableColumn(this, "DefaultVertreterID1");
            DefaultVertreterID2 = new TableColumn(this, "DefaultVertreterID2");
            ZahlungsBedID = new TableColumn(this, "ZahlungsBedID");
            BearbeiterID = new TableColumn(this, "BearbeiterID");
            WaehrungID = new TableColumn(this, "WaehrungID");
            AnspID = new TableColumn(this, "AnspID");
            AngebotAblehnungsgrundID = new TableColumn(this, "AngebotAblehnungsgrundID");
            Chance = new TableColumn(this, "Chance");
            BelegNummer = new TableColumn(this, "BelegNummer");
            BelegNummer2 = new TableColumn(this, "BelegNummer2");
            BelegTyp = new TableColumn(this, "BelegTyp");
            fpStSchlWert1 = new TableColumn(this, "fpStSchlWert1");
            fpStSchlWert2 = new TableColumn(this, "fpStSchlWert2");
            fpStSchlWert3 = new TableColumn(this, "fpStSchlWert3");
            fpStSchlSteuerBetrag1 = new TableColumn(this, "fpStSchlSteuerBetrag1");
            fpStSchlSteuerBetrag2 = new TableColumn(this, "fpStSchlSteuerBetrag2");
            fpStSchlSteuerBetrag3 = new TableColumn(this, "fpStSchlSteuerBetrag3");
            fpRabatt = new TableColumn(this, "fpRabatt");
            fpSteuerBetrag = new TableColumn(this, "fpSteuerBetrag");
            fpGesamtwert = new TableColumn(this, "fpGesamtwert");
            fpRohgewinn = new TableColumn(this, "fpRohgewinn");
            dateAusgang = new TableColumn(this, "dateAusgang");
            dateFaellig = new TableColumn(this, "dateFaellig");
            dateFaellig2 = new TableColumn(this, "dateFaellig2");
            dateLetzteAenderung = new TableColumn(this, "dateLetzteAenderung");
            dateErstellung = new TableColumn(this, "dateErstellung");
            Druckstatus = new TableColumn(this, "Druckstatus");
            Version = new TableColumn(this, "Version");
            eZahlungsart = new TableColumn(this, "eZahlungsart");
            eBruttoNetto = new TableColumn(this, "eBruttoNetto");
            aNotizen = new TableColumn(this, "aNotizen");
            aLieferantenBez = new TableColumn(this, "aLieferantenBez");
            aLieferantenBez2 = new TableColumn(this, "aLieferantenBez2");
            aLieferantenBez3 = new TableColumn(this, "aLieferantenBez3");
            aLieferantenAnsp = new TableColumn(this, "aLieferantenAnsp");
            Kundennummer = new TableColumn(this, "Kundennummer");
            aFakturahinweis = new TableColumn(this, "aFakturahinweis");
            aObjektBez = new TableColumn(this, "aObjektBez");
            ProzentFuerVertreter2 = new TableColumn(this, "ProzentFuerVertreter2");
            VersionHash = new TableColumn(this, "VersionHash");
            Preisliste = new TableColumn(this, "Preisliste");
            Positionen = new TableColumn(this, "Positionen");
            bArchiv = new TableColumn(this, "bArchiv");
            bGebucht = new TableColumn(this, "bGebucht");
            bBestaetigt = new TableColumn(this, "bBestaetigt");
            bRechnungErhalten = new TableColumn(this, "bRechnungErhalten");
            bWareErhalten = new TableColumn(this, "bWareErhalten");
            bVorgangabgeschlossen = new TableColumn(this, "bVorgangabgeschlossen");
            bVerbucht = new TableColumn(this, "bVerbucht");
            bDatevAusgelagert = new TableColumn(this, "bDatevAusgelagert");
            bVertreterAbgerechnet = new TableColumn(this, "bVertreterAbgerechnet");
            bLieferfertig = new TableColumn(this, "bLieferfertig");
            bLieferfertigIndirekt = new TableColumn(this, "bLieferfertigIndirekt");
            bKomplettlieferung = new TableColumn(this, "bKomplettlieferung");
            bDirektLieferung = new TableColumn(this, "bDirektLieferung");
            bGeschuetzt = new TableColumn(this, "bGeschuetzt");
            bBezahlt = new TableColumn(this, "bBezahlt");
            fpProformarechnungsbetrag = new TableColumn(this, "fpProformarechnungsbetrag");
            fpBezahlt = new TableColumn(this, "fpBezahlt");
            dateLetzteZahlung = new TableColumn(this, "dateLetzteZahlung");
            xDefaultArtikelDruckAnsichtVorbeleg = new TableColumn(this, "xDefaultArtikelDruckAnsichtVorbeleg");
            xDefaultArtikelDruckAnsicht = new TableColumn(this, "xDefaultArtikelDruckAnsicht");
            xBelegdruckeinstellungen = new TableColumn(this, "xBelegdruckeinstellungen");
            eChargenVorgabe = new TableColumn(this, "eChargenVorgabe");
            // Passes the lowercase string chargenAddon even though the field is ChargenAddon.
            // Anything that matches columns by their name string sees chargenAddon.
            ChargenAddon = new TableColumn(this, "chargenAddon");
            eSerialVorgabe = new TableColumn(this, "eSerialVorgabe");
            // Same case difference as for ChargenAddon: the field is SerialAddon, but the column
            // string is serialAddon.
            SerialAddon = new TableColumn(this, "serialAddon");
            StandardlieferanschriftID = new TableColumn(this, "StandardlieferanschriftID");
            bIsFremdwaehrung = new TableColumn(this, "bIsFremdwaehrung");
            fpKurs = new TableColumn(this, "fpKurs");
            dateKursVom = new TableColumn(this, "dateKursVom");
            dateAUbestAm = new TableColumn(this, "dateAUbestAm");
            PositionsnummernSchrittweite = new TableColumn(this, "PositionsnummernSchrittweite");
            fpGesamtgewicht = new TableColumn(this, "fpGesamtgewicht");
            fpGesamtgewichtWE = new TableColumn(this, "fpGesamtgewichtWE");
            dateBestFaellig = new TableColumn(this, "dateBestFaellig");
            BetreuerID = new TableColumn(this, "BetreuerID");
            eTypSchluessel = new TableColumn(this, "eTypSchluessel");
            VertragID = new TableColumn(this, "VertragID");
            Token = new TableColumn(this, "Token");
            // The field is Bfix, but the column string is bfix, in the same lowercase form as the
            // other b-prefixed flags such as bKonsignation on the next line.
            Bfix = new TableColumn(this, "bfix");
            bKonsignation = new TableColumn(this, "bKonsignation");
            FixeLieferanschriftID = new TableColumn(this, "FixeLieferanschriftID");
            fpBetragQStGwSt = new TableColumn(this, "fpBetragQStGwSt");
            fpBetragQStGewinn = new TableColumn(this, "fpBetragQStGewinn");
            fpBetragQStMwSt = new TableColumn(this, "fpBetragQStMwSt");
            OrtID = new TableColumn(this, "OrtID");
            fpRueckgeld = new TableColumn(this, "fpRueckgeld");
            eUBLXMLExportstatus = new TableColumn(this, "eUBLXMLExportstatus");
            RechnungGeschaeftspartnerID = new TableColumn(this, "RechnungGeschaeftspartnerID");
            RechnungAnsprechID = new TableColumn(this, "RechnungAnsprechID");
            aRechnungAnspBez = new TableColumn(this, "aRechnungAnspBez");
            // Last column assigned. A new column needs both a readonly field above and an
            // assignment in this constructor. Without the assignment the field stays null, because
            // readonly fields can only be set here or in an initializer.
            aGaebFormat = new TableColumn(this, "aGaebFormat");
        }
    }

    /// <summary>
    /// Maps the einkauffaktor table with five columns. EKFaktorID is the key, and the remaining
    /// four carry no key or autoInc setting of their own.
    /// </summary>
    public sealed class EinkauffaktorTable : Table
    {
        public readonly TableColumn EKFaktorID;
        public readonly TableColumn fpEKMenge;
        public readonly TableColumn fpFaktorEkZuVk;
        /// <summary>
        /// The name runs VkZuEk, the reverse direction of fpFaktorEkZuVk above. The class only
        /// declares both columns; it does not compute or check either value.
        /// </summary>
        public readonly TableColumn bFaktorVkZuEk;
        public readonly TableColumn EkEinheitID;

        /// <summary>
        /// Same construction order as EinkaufbelegTable: base call with "einkauffaktor" and the
        /// alias, then the key column, then primaryKey and autoInc, then the other columns.
        /// </summary>
        public EinkauffaktorTable(string alias) : base("einkauffaktor", alias)
        {
            EKFaktorID = new TableColumn(this, "EKFaktorID");
            // Assigned after EKFaktorID is created, for the same reason as in EinkaufbelegTable:
            // an earlier assignment would store null.
            primaryKey = EKFaktorID;
            autoInc = true;
            fpEKMenge = new TableColumn(this, "fpEKMenge");
            fpFaktorEkZuVk = new TableColumn(this, "fpFaktorEkZuVk");
            bFaktorVkZuEk = new TableColumn(this, "bFaktorVkZuEk");
            EkEinheitID = new TableColumn(this, "EkEinheitID");
        }
    }

    /// <summary>
    /// Maps the einkaufgebindeobjekt table with six columns, keyed by EinkaufGebindeObjektID.
    /// </summary>
    public sealed class EinkaufgebindeobjektTable : Table
    {
        public readonly TableColumn EinkaufGebindeObjektID;
        /// <summary>
        /// BestellungGebindeObjektID and VorgaengerGebindeObjektID end in the same GebindeObjektID
        /// suffix as this table's own key. No relation between them is declared in this class; they
        /// are plain columns.
        /// </summary>
        public readonly TableColumn BestellungGebindeObjektID;
        public readonly TableColumn VorgaengerGebindeObjektID;
        /// <summary>
        /// Named after a GebindePositionen table that is not mapped in this namespace. This class
        /// treats it as a plain column.
        /// </summary>
        public readonly TableColumn EinkaufGebindePositionenID;
        public readonly TableColumn fpMenge;
        public readonly TableColumn LagerplatzID;

        /// <summary>
        /// Passes "einkaufgebindeobjekt" and the alias to Table. It then creates the key, sets
        /// primaryKey and autoInc, and creates the remaining five columns in declaration order.
        /// </summary>
        public EinkaufgebindeobjektTable(string alias) : base("einkaufgebindeobjekt", alias)
        {
            EinkaufGebindeObjektID = new TableColumn(this, "EinkaufGebindeObjektID");
            // Must follow the creation of EinkaufGebindeObjektID on the previous line, or
            // primaryKey would be assigned null.
            primaryKey = EinkaufGebindeObjektID;
            autoInc = true;
            BestellungGebindeObjektID = new TableColumn(this, "BestellungGebindeObjektID");
            VorgaengerGebindeObjektID = new TableColumn(this, "VorgaengerGebindeObjektID");
            EinkaufGebindePositionenID = new TableColumn(this, "EinkaufGebindePositionenID");
            fpMenge = new TableColumn(this, "fpMenge");
            LagerplatzID = new TableColumn(this, "LagerplatzID");
        }
    }

    /// <summary>
    /// Maps the einkauftextpositionen table with eight columns. Its BelegID column has the same
    /// name as the key of EinkaufbelegTable, but no link between the two tables is expressed in
    /// code.
    /// </summary>
    public sealed class EinkauftextpositionenTable : Table
    {
        public readonly TableColumn EinkaufTextPositionenID;
        /// <summary>
        /// BestellungTextPositionenID mirrors the key name of this table with a Bestellung prefix,
        /// like BestellungGebindeObjektID in EinkaufgebindeobjektTable. Here too it is only a plain
        /// column.
        /// </summary>
        public readonly TableColumn BestellungTextPositionenID;
        /// <summary>
        /// A separate TableColumn owned by this table, distinct from EinkaufbelegTable.BelegID even
        /// though both carry the string "BelegID". Which table a column belongs to follows from the
        /// instance passed to its constructor.
        /// </summary>
        public readonly TableColumn BelegID;
        public readonly TableColumn BelegPosition;
        public readonly TableColumn xDruckansicht;
        public readonly TableColumn eFormatPositionsTyp;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn aText;

        /// <summary>
        /// Passes "einkauftextpositionen" and the alias to Table. It then creates
        /// EinkaufTextPositionenID, makes it primaryKey with autoInc true, and creates the
        /// remaining seven columns.
        /// </summary>
        public EinkauftextpositionenTable(string alias) : base("einkauftextpositionen", alias)
        {
            EinkaufTextPositionenID = new TableColumn(this, "EinkaufTextPositionenID");
            // Set only after EinkaufTextPositionenID exists; this keeps the same
            // create-then-assign order used by every class in this namespace.
            primaryKey = EinkaufTextPositionenID;
            autoInc = true;
            BestellungTextPositionenID = new TableColumn(this, "BestellungTextPositionenID");
            BelegID = new TableColumn(this, "BelegID");
            BelegPosition = new TableColumn(this, "BelegPosition");
            xDruckansicht = new TableColumn(this, "xDruckansicht");
            eFormatPositionsTyp = new TableColumn(this, "eFormatPositionsTyp");
            aBezeichnung = new TableColumn(this, "aBezeichnung");
            // Last of the eight columns. In this class each field name matches its column string
            // exactly, unlike the three case differences in EinkaufbelegTable.
            aText = new TableColumn(this, "aText");
        }
    }
}

/*
 * Describes seven database tables as typed schema objects for DatabaseLibrary.Dal:
 * intrastatmeldungspositionen, intrastatwarennummern, inventur, inventurhistoryzuordnung,
 * inventurlagerbuchung, inventurvariante and jahresabschluss. Each class derives from Table and
 * passes its fixed table name, plus an alias chosen by the caller, to the base constructor. It
 * then creates one TableColumn per column and passes itself as owner, so every column object
 * belongs to that one instance. Six classes also store their ID column in the inherited primaryKey
 * field and set autoInc; inventurhistoryzuordnung sets neither. The classes share no state, and
 * their column fields are readonly, so an instance's columns cannot change once its constructor
 * returns.
 */
namespace Fenvito.Dal.Schema {
    using System;
    using DatabaseLibrary.Dal;

    /// <summary>
    /// Maps the table "intrastatmeldungspositionen" with eighteen columns. Each instance creates
    /// its own column objects, so two instances built with different alias strings never share a
    /// TableColumn.
    /// </summary>
    public sealed class IntrastatmeldungspositionenTable : Table {
        /// <summary>
        /// Key column of this table. The constructor creates it before all other columns so that it
        /// exists when it is stored as primaryKey.
        /// </summary>
        public readonly DatabaseLibrary.Dal.TableColumn MeldungsPositionenID;
        public readonly DatabaseLibrary.Dal.TableColumn IntraMeldungsID;
        /// <summary>
        /// Uses the same column name as IntrastatwarennummernTable.aWarenNummer. Neither class
        /// declares any link between the two.
        /// </summary>
        public readonly DatabaseLibrary.Dal.TableColumn aWarenNummer;
        public readonly DatabaseLibrary.Dal.TableColumn aWarenBezeichnung;
        public readonly DatabaseLibrary.Dal.TableColumn VersendungsBestimmungsLandID;
        public readonly DatabaseLibrary.Dal.TableColumn BestimmungsUrsprungsRegionID;
        public readonly DatabaseLibrary.Dal.TableColumn UrsprungsLandID;
        public readonly DatabaseLibrary.Dal.TableColumn GeschaeftsArtID;
        public readonly DatabaseLibrary.Dal.TableColumn Eigenmasse;
        public readonly DatabaseLibrary.Dal.TableColumn Menge;
        public readonly DatabaseLibrary.Dal.TableColumn RechnungsBetrag;
        public readonly DatabaseLibrary.Dal.TableColumn StatistischerWarenwert;
        public readonly DatabaseLibrary.Dal.TableColumn BelegTyp;
        public readonly DatabaseLibrary.Dal.TableColumn VariantenID;
        public readonly DatabaseLibrary.Dal.TableColumn EinkaufArtikelPositionenID;
        public readonly DatabaseLibrary.Dal.TableColumn fpGewicht;
        public readonly DatabaseLibrary.Dal.TableColumn fpGewichtWE;
        /// <summary>
        /// Uses the same column name as the key of InventurlagerbuchungTable. The name is the only
        /// connection to that class visible here.
        /// </summary>
        public readonly DatabaseLibrary.Dal.TableColumn InventurLagerbuchungID;

        /// <summary>
        /// alias goes unchanged to the base constructor along with the fixed table name. No null or
        /// empty check happens here, so whatever such a value does is decided by Table.
        /// </summary>
        public IntrastatmeldungspositionenTable(String alias)
            : base("intrastatmeldungspositionen", alias) {
            // Each TableColumn receives this table as owner and the database column name as a
            // string. The string, not the field name, is what the column is built from: renaming
            // the field keeps the mapping, while editing the string changes it.
            this.MeldungsPositionenID = new TableColumn(this, "MeldungsPositionenID");
            // Must come after the column is created. A readonly reference field is null until it
            // is assigned, so moving this line above the previous one would store null as the key.
            this.primaryKey = this.MeldungsPositionenID;
            // Sets the inherited autoInc flag for this table. Apart from the key column, every
            // column below is set up the same plain way, with no extra flags.
            this.autoInc = true;
            this.IntraMeldungsID = new TableColumn(this, "IntraMeldungsID");
            this.aWarenNummer = new TableColumn(this, "aWarenNummer");
            this.aWarenBezeichnung = new TableColumn(this, "aWarenBezeichnung");
            this.VersendungsBestimmungsLandID = new TableColumn(this, "VersendungsBestimmungsLandID");
            this.BestimmungsUrsprungsRegionID = new TableColumn(this,"BestimmungsUrsprungsRegionID");
            this.UrsprungsLandID = new TableColumn(this, "UrsprungsLandID");
            this.GeschaeftsArtID = new TableColumn(this, "GeschaeftsArtID");
            this.Eigenmasse = new TableColumn(this, "Eigenmasse");
            this.Menge = new TableColumn(this, "Menge");
            this.RechnungsBetrag = new TableColumn(this, "RechnungsBetrag");
            this.StatistischerWarenwert = new TableColumn(this, "StatistischerWarenwert");
            this.BelegTyp = new TableColumn(this, "BelegTyp");
            this.VariantenID = new TableColumn(this, "VariantenID");
            // The extra space between the arguments does not matter; the column name is still
            // exactly "EinkaufArtikelPositionenID".
            this.EinkaufArtikelPositionenID = new TableColumn(this,  "EinkaufArtikelPositionenID");
            this.fpGewicht = new TableColumn(this, "fpGewicht");
            this.fpGewichtWE = new TableColumn(this, "fpGewichtWE");
            this.InventurLagerbuchungID = new TableColumn(this, "InventurLagerbuchungID");
        }
    }
}

namespace Fenvito.Dal.Schema {
    using System;
    using DatabaseLibrary.Dal;

    /// <summary>
    /// Maps "intrastatwarennummern" with eight columns, keyed by WarenNummernID.
    /// </summary>
    public sealed class IntrastatwarennummernTable : Table {
        public readonly DatabaseLibrary.Dal.TableColumn WarenNummernID;
        public readonly DatabaseLibrary.Dal.TableColumn aWarenNummer;
        public readonly DatabaseLibrary.Dal.TableColumn aBeschreibung;
        public readonly DatabaseLibrary.Dal.TableColumn bEigenmasse;
        public readonly DatabaseLibrary.Dal.TableColumn aBesMasseinheit;
        /// <summary>
        /// A column of the same name also exists in InventurTable. In both classes it is an
        /// ordinary column with no special setup.
        /// </summary>
        public readonly DatabaseLibrary.Dal.TableColumn VersionHash;
        /// <summary>
        /// dateDatumVon and dateDatumBis are two independent columns. The class imposes no order or
        /// range between them, so an end earlier than the start is not prevented here.
        /// </summary>
        public readonly DatabaseLibrary.Dal.TableColumn dateDatumVon;
        public readonly DatabaseLibrary.Dal.TableColumn dateDatumBis;

        /// <summary>
        /// Follows the same steps as the positions table: base call, key column, primaryKey,
        /// autoInc, then the remaining columns.
        /// </summary>
        public IntrastatwarennummernTable(String alias)
            : base("intrastatwarennummern", alias) {
            this.WarenNummernID = new TableColumn(this, "WarenNummernID");
            // Placed after the key column's creation for the same reason as in the other tables:
            // assigning earlier would store null.
            this.primaryKey = this.WarenNummernID;
            this.autoInc = true;
            this.aWarenNummer = new TableColumn(this, "aWarenNummer");
            this.aBeschreibung = new TableColumn(this, "aBeschreibung");
            this.bEigenmasse = new TableColumn(this, "bEigenmasse");
            this.aBesMasseinheit = new TableColumn(this, "aBesMasseinheit");
            this.VersionHash = new TableColumn(this, "VersionHash");
            this.dateDatumVon = new TableColumn(this, "dateDatumVon");
            this.dateDatumBis = new TableColumn(this, "dateDatumBis");
        }
    }
}

namespace Fenvito.Dal.Schema {
    using System;
    using DatabaseLibrary.Dal;

    /// <summary>
    /// Maps "inventur" with twenty columns keyed by InventurID. Three other classes here have a
    /// column with that same name, and these are the only ties to this table visible in this code.
    /// </summary>
    public sealed class InventurTable : Table {
        public readonly DatabaseLibrary.Dal.TableColumn InventurID;
        public readonly DatabaseLibrary.Dal.TableColumn StandardLagerplatzID;
        public readonly DatabaseLibrary.Dal.TableColumn dateStart;
        public readonly DatabaseLibrary.Dal.TableColumn dateAbschluss;
        public readonly DatabaseLibrary.Dal.TableColumn aBezeichnung;
        public readonly DatabaseLibrary.Dal.TableColumn eArt;
        public readonly DatabaseLibrary.Dal.TableColumn BearbeiterID;
        public readonly DatabaseLibrary.Dal.TableColumn aInfo;
        public readonly DatabaseLibrary.Dal.TableColumn aNummer;
        public readonly DatabaseLibrary.Dal.TableColumn eStatus;
        public readonly DatabaseLibrary.Dal.TableColumn fpGesamtwertSoll;
        public readonly DatabaseLibrary.Dal.TableColumn fpGesamtwertIst;
        public readonly DatabaseLibrary.Dal.TableColumn eWertbasis;
        public readonly DatabaseLibrary.Dal.TableColumn bSollvorgabe;
        public readonly DatabaseLibrary.Dal.TableColumn VersionHash;
        public readonly DatabaseLibrary.Dal.TableColumn bSeriennummer;
        public readonly DatabaseLibrary.Dal.TableColumn bChargennummer;
        public readonly DatabaseLibrary.Dal.TableColumn eFehlmengenwert;
        public readonly DatabaseLibrary.Dal.TableColumn bInventurBeiNull;
        public readonly DatabaseLibrary.Dal.TableColumn bZeichnungsnummer;

        public InventurTable(String alias)
            : base("inventur", alias) {
            // Key column, created first so the next line has a non-null value to store.
            this.InventurID = new TableColumn(this, "InventurID");
            this.primaryKey = this.InventurID;
            // Marks this table's key as auto-incrementing, like the other keyed tables here.
            this.autoInc = true;
            this.StandardLagerplatzID = new TableColumn(this, "StandardLagerplatzID");
            this.dateStart = new TableColumn(this, "dateStart");
            this.dateAbschluss = new TableColumn(this, "dateAbschluss");
            this.aBezeichnung = new TableColumn(this, "aBezeichnung");
            this.eArt = new TableColumn(this, "eArt");
            this.BearbeiterID = new TableColumn(this, "BearbeiterID");
            this.aInfo = new TableColumn(this, "aInfo");
            this.aNummer = new TableColumn(this, "aNummer");
            this.eStatus = new TableColumn(this, "eStatus");
            this.fpGesamtwertSoll = new TableColumn(this, "fpGesamtwertSoll");
            this.fpGesamtwertIst = new TableColumn(this, "fpGesamtwertIst");
            this.eWertbasis = new TableColumn(this, "eWertbasis");
            this.bSollvorgabe = new TableColumn(this, "bSollvorgabe");
            // Same column name as in IntrastatwarennummernTable. Each class builds its own column
            // object for it.
            this.VersionHash = new TableColumn(this, "VersionHash");
            this.bSeriennummer = new TableColumn(this, "bSeriennummer");
            this.bChargennummer = new TableColumn(this, "bChargennummer");
            this.eFehlmengenwert = new TableColumn(this, "eFehlmengenwert");
            this.bInventurBeiNull = new TableColumn(this, "bInventurBeiNull");
            this.bZeichnungsnummer = new TableColumn(this, "bZeichnungsnummer");
        }
    }
}

namespace Fenvito.Dal.Schema {
    using System;
    using DatabaseLibrary.Dal;

    /// <summary>
    /// Maps "inventurhistoryzuordnung" with only two columns. Unlike the other six classes, it
    /// assigns neither primaryKey nor autoInc, so both inherited fields keep whatever value Table
    /// gives them.
    /// </summary>
    public sealed class InventurhistoryzuordnungTable : Table {
        public readonly DatabaseLibrary.Dal.TableColumn HistoryID;
        public readonly DatabaseLibrary.Dal.TableColumn InventurID;

        public InventurhistoryzuordnungTable(String alias)
            : base("inventurhistoryzuordnung", alias) {
            // With no key assigned, HistoryID and InventurID are two ordinary columns as far as
            // this class is concerned. Creating HistoryID first gives it no key role.
            this.HistoryID = new TableColumn(this, "HistoryID");
            // Same name as the key column of InventurTable. No relation is declared beyond the
            // matching name.
            this.InventurID = new TableColumn(this, "InventurID");
        }
    }
}

namespace Fenvito.Dal.Schema {
    using System;
    using DatabaseLibrary.Dal;

    /// <summary>
    /// Maps "inventurlagerbuchung" with twenty-seven columns keyed by InventurLagerbuchungID.
    /// Source and target locations each come as LagerOrt, LOBereich and LOPlatz ID columns.
    /// </summary>
    public sealed class InventurlagerbuchungTable : Table {
        public readonly DatabaseLibrary.Dal.TableColumn InventurLagerbuchungID;
        public readonly DatabaseLibrary.Dal.TableColumn InventurID;
        public readonly DatabaseLibrary.Dal.TableColumn AusgangsLagerOrtID;
        /// <summary>
        /// The field and its string are both spelled "ZiellagerOrtID", with a lower-case l, unlike
        /// AusgangsLagerOrtID. Any reference must use exactly that spelling.
        /// </summary>
        public readonly DatabaseLibrary.Dal.TableColumn ZiellagerOrtID;
        public readonly DatabaseLibrary.Dal.TableColumn AusgangsLOBereichID;
        public readonly DatabaseLibrary.Dal.TableColumn ZielLOBereichID;
        public readonly DatabaseLibrary.Dal.TableColumn AusgangsLOPlatzID;
        public readonly DatabaseLibrary.Dal.TableColumn ZielLOPlatzID;
        public readonly DatabaseLibrary.Dal.TableColumn VariantenID;
        public readonly DatabaseLibrary.Dal.TableColumn aAusgangsLagerBezeichnung;
        public readonly DatabaseLibrary.Dal.TableColumn aZielLagerBezeichnung;
        public readonly DatabaseLibrary.Dal.TableColumn aVariantenNummer;
        public readonly DatabaseLibrary.Dal.TableColumn aVariantenBezeichnung;
        public readonly DatabaseLibrary.Dal.TableColumn aSeriennummer;
        public readonly DatabaseLibrary.Dal.TableColumn aChargennummer;
        public readonly DatabaseLibrary.Dal.TableColumn aKommentar;
        public readonly DatabaseLibrary.Dal.TableColumn dateAusgang;
        public readonly DatabaseLibrary.Dal.TableColumn dateEingang;
        /// <summary>
        /// The field is named LeoID, but the constructor builds it from the string "leoID".
        /// </summary>
        public readonly DatabaseLibrary.Dal.TableColumn LeoID;
        public readonly DatabaseLibrary.Dal.TableColumn bGebucht;
        public readonly DatabaseLibrary.Dal.TableColumn fpMengeAusgangslager;
        public readonly DatabaseLibrary.Dal.TableColumn fpUmlagerungsmenge;
        public readonly DatabaseLibrary.Dal.TableColumn bIntraGemeldet;
        public readonly DatabaseLibrary.Dal.TableColumn aZeichnungsnummer;
        public readonly DatabaseLibrary.Dal.TableColumn aVariantenBezeichnung2;
        public readonly DatabaseLibrary.Dal.TableColumn fpMengeZiellager;
        public readonly DatabaseLibrary.Dal.TableColumn aZeichnungsnummerStamm;

        public InventurlagerbuchungTable(String alias)
            : base("inventurlagerbuchung", alias) {
            // Key column, created before it is stored as primaryKey, as in the other keyed tables.
            this.InventurLagerbuchungID = new TableColumn(this, "InventurLagerbuchungID");
            this.primaryKey = this.InventurLagerbuchungID;
            // Flags the key as auto-incrementing. The InventurLagerbuchungID column in
            // IntrastatmeldungspositionenTable carries no such flag.
            this.autoInc = true;
            this.InventurID = new TableColumn(this, "InventurID");
            this.AusgangsLagerOrtID = new TableColumn(this, "AusgangsLagerOrtID");
            this.ZiellagerOrtID = new TableColumn(this, "ZiellagerOrtID");
            this.AusgangsLOBereichID = new TableColumn(this, "AusgangsLOBereichID");
            this.ZielLOBereichID = new TableColumn(this, "ZielLOBereichID");
            this.AusgangsLOPlatzID = new TableColumn(this, "AusgangsLOPlatzID");
            this.ZielLOPlatzID = new TableColumn(this, "ZielLOPlatzID");
            this.VariantenID = new TableColumn(this, "VariantenID");
            this.aAusgangsLagerBezeichnung = new TableColumn(this, "aAusgangsLagerBezeichnung");
            this.aZielLagerBezeichnung = new TableColumn(this, "aZielLagerBezeichnung");
            this.aVariantenNummer = new TableColumn(this, "aVariantenNummer");
            this.aVariantenBezeichnung = new TableColumn(this, "aVariantenBezeichnung");
            this.aSeriennummer = new TableColumn(this, "aSeriennummer");
            this.aChargennummer = new TableColumn(this, "aChargennummer");
            this.aKommentar = new TableColumn(this, "aKommentar");
            this.dateAusgang = new TableColumn(this, "dateAusgang");
            this.dateEingang = new TableColumn(this, "dateEingang");
            // The database name passed here is "leoID", with a lower-case first letter, while the
            // C# field is LeoID. The column object is built from the string.
            this.LeoID = new TableColumn(this, "leoID");
            this.bGebucht = new TableColumn(this, "bGebucht");
            this.fpMengeAusgangslager = new TableColumn(this, "fpMengeAusgangslager");
            this.fpUmlagerungsmenge = new TableColumn(this, "fpUmlagerungsmenge");
            this.bIntraGemeldet = new TableColumn(this, "bIntraGemeldet");
            this.aZeichnungsnummer = new TableColumn(this, "aZeichnungsnummer");
            this.aVariantenBezeichnung2 = new TableColumn(this, "aVariantenBezeichnung2");
            this.fpMengeZiellager = new TableColumn(this, "fpMengeZiellager");
            this.aZeichnungsnummerStamm = new TableColumn(this, "aZeichnungsnummerStamm");
        }
    }
}



namespace Fenvito.Dal.Schema {
    using System;
    using DatabaseLibrary.Dal;

    /// <summary>
    /// Maps "inventurvariante" with twenty-nine columns keyed by InventurVarianteID. It holds
    /// target and actual amounts and values, plus text columns alongside several of its ID columns.
    /// </summary>
    public sealed class InventurvarianteTable : Table {
        public readonly DatabaseLibrary.Dal.TableColumn InventurVarianteID;
        public readonly DatabaseLibrary.Dal.TableColumn InventurID;
        public readonly DatabaseLibrary.Dal.TableColumn ZaehllisteID;
        public readonly DatabaseLibrary.Dal.TableColumn VariantenID;
        public readonly DatabaseLibrary.Dal.TableColumn LagerOrtID;
        public readonly DatabaseLibrary.Dal.TableColumn fpIstWert;
        public readonly DatabaseLibrary.Dal.TableColumn fpSollWert;
        public readonly DatabaseLibrary.Dal.TableColumn fpSollMenge;
        public readonly DatabaseLibrary.Dal.TableColumn fpIstMenge;
        public readonly DatabaseLibrary.Dal.TableColumn aKommentar;
        public readonly DatabaseLibrary.Dal.TableColumn aVariantenBezeichnung;
        public readonly DatabaseLibrary.Dal.TableColumn aLagerortBezeichnung;
        public readonly DatabaseLibrary.Dal.TableColumn aVariantenNummer;
        public readonly DatabaseLibrary.Dal.TableColumn aLagerbereich;
        public readonly DatabaseLibrary.Dal.TableColumn LagerBereichID;
        public readonly DatabaseLibrary.Dal.TableColumn LagerplatzID;
        public readonly DatabaseLibrary.Dal.TableColumn LagerplatzNummer;
        public readonly DatabaseLibrary.Dal.TableColumn aSeriennummer;
        public readonly DatabaseLibrary.Dal.TableColumn aChargennummer;
        public readonly DatabaseLibrary.Dal.TableColumn LagerObjektID;
        public readonly DatabaseLibrary.Dal.TableColumn aZeichnungsnummer;
        public readonly DatabaseLibrary.Dal.TableColumn aLagerortNummer;
        public readonly DatabaseLibrary.Dal.TableColumn aLagerbereichNummer;
        public readonly DatabaseLibrary.Dal.TableColumn aVariantenBezeichnung2;
        public readonly DatabaseLibrary.Dal.TableColumn GebindeID;
        public readonly DatabaseLibrary.Dal.TableColumn aZeichnungsnummerStamm;
        public readonly DatabaseLibrary.Dal.TableColumn aLagerplatzBezeichnung;
        public readonly DatabaseLibrary.Dal.TableColumn GeschaeftspartnerID;
        /// <summary>
        /// The field name and the column string share the same spelling, so references must match
        /// it exactly.
        /// </summary>
        public readonly DatabaseLibrary.Dal.TableColumn aGeschaefstpartnerBezeichnung;

        public InventurvarianteTable(String alias)
            : base("inventurvariante", alias) {
            // Key column, created first so it is non-null when it is assigned to primaryKey.
            this.InventurVarianteID = new TableColumn(this, "InventurVarianteID");
            this.primaryKey = this.InventurVarianteID;
            // Sets autoInc for this table; no other column here gets a flag.
            this.autoInc = true;
            // Same name as InventurTable's key, as in the history link and booking tables.
            this.InventurID = new TableColumn(this, "InventurID");
            this.ZaehllisteID = new TableColumn(this, "ZaehllisteID");
            this.VariantenID = new TableColumn(this, "VariantenID");
            this.LagerOrtID = new TableColumn(this, "LagerOrtID");
            this.fpIstWert = new TableColumn(this, "fpIstWert");
            this.fpSollWert = new TableColumn(this, "fpSollWert");
            this.fpSollMenge = new TableColumn(this, "fpSollMenge");
            this.fpIstMenge = new TableColumn(this, "fpIstMenge");
            this.aKommentar = new TableColumn(this, "aKommentar");
            this.aVariantenBezeichnung = new TableColumn(this, "aVariantenBezeichnung");
            this.aLagerortBezeichnung = new TableColumn(this, "aLagerortBezeichnung");
            this.aVariantenNummer = new TableColumn(this, "aVariantenNummer");
            this.aLagerbereich = new TableColumn(this, "aLagerbereich");
            this.LagerBereichID = new TableColumn(this, "LagerBereichID");
            this.LagerplatzID = new TableColumn(this, "LagerplatzID");
            this.LagerplatzNummer = new TableColumn(this, "LagerplatzNummer");
            this.aSeriennummer = new TableColumn(this, "aSeriennummer");
            this.aChargennummer = new TableColumn(this, "aChargennummer");
            this.LagerObjektID = new TableColumn(this, "LagerObjektID");
            this.aZeichnungsnummer = new TableColumn(this, "aZeichnungsnummer");
            this.aLagerortNummer = new TableColumn(this, "aLagerortNummer");
            this.aLagerbereichNummer = new TableColumn(this, "aLagerbereichNummer");
            this.aVariantenBezeichnung2 = new TableColumn(this, "aVariantenBezeichnung2");
            this.GebindeID = new TableColumn(this, "GebindeID");
            this.aZeichnungsnummerStamm = new TableColumn(this, "aZeichnungsnummerStamm");
            this.aLagerplatzBezeichnung = new TableColumn(this, "aLagerplatzBezeichnung");
            this.GeschaeftspartnerID = new TableColumn(this, "GeschaeftspartnerID");
            // The last column created. Like every column before it, it receives this instance as
            // owner.
            this.aGeschaefstpartnerBezeichnung = new TableColumn(this, "aGeschaefstpartnerBezeichnung");
        }
    }
}


namespace Fenvito.Dal.Schema {
    using System;
    using DatabaseLibrary.Dal;

    /// <summary>
    /// Maps "jahresabschluss" with seven columns keyed by JahresabschlussID. The four fp columns
    /// pair Haben and Soll with Plan and Fakt, giving one column for each of the four combinations.
    /// </summary>
    public sealed class JahresabschlussTable : Table {
        public readonly DatabaseLibrary.Dal.TableColumn JahresabschlussID;
        public readonly DatabaseLibrary.Dal.TableColumn SachKontoID;
        public readonly DatabaseLibrary.Dal.TableColumn JahrID;
        public readonly DatabaseLibrary.Dal.TableColumn fpUmsatzHabenPlan;
        public readonly DatabaseLibrary.Dal.TableColumn fpUmsatzSollPlan;
        public readonly DatabaseLibrary.Dal.TableColumn fpUmsatzHabenFakt;
        public readonly DatabaseLibrary.Dal.TableColumn fpUmsatzSollFakt;

        public JahresabschlussTable(String alias)
            : base("jahresabschluss", alias) {
            // Key column, created before the primaryKey assignment that follows.
            this.JahresabschlussID = new TableColumn(this, "JahresabschlussID");
            this.primaryKey = this.JahresabschlussID;
            // Marks the key as auto-incrementing, as for the other keyed tables in this namespace.
            this.autoInc = true;
            this.SachKontoID = new TableColumn(this, "SachKontoID");
            this.JahrID = new TableColumn(this, "JahrID");
            // The four amount columns are created in the order Haben Plan, Soll Plan, Haben Fakt,
            // Soll Fakt. No link between them is set up here.
            this.fpUmsatzHabenPlan = new TableColumn(this, "fpUmsatzHabenPlan");
            this.fpUmsatzSollPlan = new TableColumn(this, "fpUmsatzSollPlan");
            this.fpUmsatzHabenFakt = new TableColumn(this, "fpUmsatzHabenFakt");
            this.fpUmsatzSollFakt = new TableColumn(this, "fpUmsatzSollFakt");
        }
    }
}

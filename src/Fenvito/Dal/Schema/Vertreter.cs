/*
 * Describes four database tables as sealed Table subclasses, each exposing one public readonly
 * TableColumn per column and setting its identifier column as primaryKey with autoInc true. Each
 * constructor passes the fixed table name and the caller's alias to the base, then creates the
 * columns with itself as owner. VertreterbelegeTable, VertreterkonditionenTable and
 * VertreterprovisionTable each have a column named "vertreterID", the key column name of
 * VertreterTable. VertreterbelegeTable also has "vertreterkonditionID", the key column name of
 * VertreterkonditionenTable. Nothing in these classes enforces those links; they exist only as
 * matching name strings.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Master table keyed by VertreterID, holding name, type, dates, cost assignments and several
    /// provision and turnover totals.
    /// </summary>
    public sealed class VertreterTable : Table
    {
        public readonly TableColumn VertreterID;

        public readonly TableColumn aName;

        public readonly TableColumn eVertreterTyp;

        public readonly TableColumn AnschriftID;

        public readonly TableColumn FremdID;

        public readonly TableColumn aNotiz;

        public readonly TableColumn dateEintritt;

        public readonly TableColumn dateAustritt;

        public readonly TableColumn dateBerechnenBis;

        public readonly TableColumn KostenstelleID;

        public readonly TableColumn KostentraegerID;

        public readonly TableColumn bAktiv;

        public readonly TableColumn fpGesamtProvision;

        public readonly TableColumn fpGebuchteProvision;

        public readonly TableColumn fpProvisionAufRohgewinn;

        public readonly TableColumn fpProvisionAufUmsatz;

        public readonly TableColumn DirektProvGrID;

        public readonly TableColumn aFremdnummer;

        public readonly TableColumn Nummer;

        public readonly TableColumn fpGesamtUmsatzDirekt;

        public readonly TableColumn fpRohgewinnDirekt;

        public readonly TableColumn VersionHash;

        /// <summary>
        /// Many column strings here start with a lower-case letter or contain underscores that the
        /// field names drop. Always check the string, not the field, when matching a column in the
        /// database.
        /// </summary>
        public VertreterTable(string alias) : base("vertreter", alias)
        {
            VertreterID = new TableColumn(this, "VertreterID");
            // Set immediately after the key column exists; assigning it before the line above
            // would store null.
            primaryKey = VertreterID;
            autoInc = true;
            aName = new TableColumn(this, "aName");
            eVertreterTyp = new TableColumn(this, "eVertreterTyp");
            // The field AnschriftID wraps "anschriftID", and FremdID, KostenstelleID and
            // KostentraegerID below follow the same lower-case pattern.
            AnschriftID = new TableColumn(this, "anschriftID");
            FremdID = new TableColumn(this, "fremdID");
            aNotiz = new TableColumn(this, "aNotiz");
            dateEintritt = new TableColumn(this, "dateEintritt");
            dateAustritt = new TableColumn(this, "dateAustritt");
            dateBerechnenBis = new TableColumn(this, "dateBerechnenBis");
            KostenstelleID = new TableColumn(this, "kostenstelleID");
            KostentraegerID = new TableColumn(this, "kostentraegerID");
            bAktiv = new TableColumn(this, "bAktiv");
            fpGesamtProvision = new TableColumn(this, "fpGesamtProvision");
            fpGebuchteProvision = new TableColumn(this, "fpGebuchteProvision");
            fpProvisionAufRohgewinn = new TableColumn(this, "fpProvisionAufRohgewinn");
            fpProvisionAufUmsatz = new TableColumn(this, "fpProvisionAufUmsatz");
            // Field DirektProvGrID maps to "Direkt_ProvGrID". The underscore exists only in the
            // column string, as with fpGesamtUmsatzDirekt and fpRohgewinnDirekt below.
            DirektProvGrID = new TableColumn(this, "Direkt_ProvGrID");
            aFremdnummer = new TableColumn(this, "aFremdnummer");
            Nummer = new TableColumn(this, "Nummer");
            fpGesamtUmsatzDirekt = new TableColumn(this, "fpGesamtUmsatz_Direkt");
            fpRohgewinnDirekt = new TableColumn(this, "fpRohgewinn_Direkt");
            VersionHash = new TableColumn(this, "VersionHash");
        }
    }

    /// <summary>
    /// Line-level table keyed by belegeID, with a vertreterID and a vertreterkonditionID column
    /// tying each row by name to the other tables.
    /// </summary>
    public sealed class VertreterbelegeTable : Table
    {
        public readonly TableColumn BelegeID;

        public readonly TableColumn Belegnummer;

        public readonly TableColumn VertreterID;

        public readonly TableColumn Positionsnummer;

        public readonly TableColumn fpUmsatz;

        public readonly TableColumn fpRohgewinn;

        public readonly TableColumn ePositionTyp;

        public readonly TableColumn aObjekt;

        public readonly TableColumn Datebuchung;

        public readonly TableColumn FremdID;

        public readonly TableColumn bVerbucht;

        public readonly TableColumn eHerkunft;

        public readonly TableColumn Anteil;

        public readonly TableColumn bAbgeschlossen;

        public readonly TableColumn UrsprBelegID;

        public readonly TableColumn VertreterkonditionID;

        public readonly TableColumn Datezahlung;

        /// <summary>
        /// All key and link column strings in this constructor are lower-case ("belegeID",
        /// "vertreterID", "vertreterkonditionID"), although the fields are capitalised.
        /// </summary>
        public VertreterbelegeTable(string alias) : base("vertreterbelege", alias)
        {
            BelegeID = new TableColumn(this, "belegeID");
            primaryKey = BelegeID;
            autoInc = true;
            Belegnummer = new TableColumn(this, "belegnummer");
            // Same column string as the key of VertreterTable; that shared name is the only
            // connection expressed here.
            VertreterID = new TableColumn(this, "vertreterID");
            Positionsnummer = new TableColumn(this, "positionsnummer");
            fpUmsatz = new TableColumn(this, "fpUmsatz");
            fpRohgewinn = new TableColumn(this, "fpRohgewinn");
            ePositionTyp = new TableColumn(this, "ePositionTyp");
            aObjekt = new TableColumn(this, "aObjekt");
            Datebuchung = new TableColumn(this, "datebuchung");
            FremdID = new TableColumn(this, "fremdID");
            bVerbucht = new TableColumn(this, "bVerbucht");
            eHerkunft = new TableColumn(this, "eHerkunft");
            Anteil = new TableColumn(this, "Anteil");
            bAbgeschlossen = new TableColumn(this, "bAbgeschlossen");
            UrsprBelegID = new TableColumn(this, "UrsprBelegID");
            // Same string as the primary key column of VertreterkonditionenTable.
            VertreterkonditionID = new TableColumn(this, "vertreterkonditionID");
            Datezahlung = new TableColumn(this, "datezahlung");
        }
    }

    /// <summary>
    /// Conditions table keyed by vertreterkonditionID, with paired von/bis columns for object IDs
    /// and names, and two numbered pairs each of BetreuerID and UserID.
    /// </summary>
    public sealed class VertreterkonditionenTable : Table
    {
        public readonly TableColumn VertreterkonditionID;

        public readonly TableColumn VertreterID;

        public readonly TableColumn eArt;

        public readonly TableColumn ObjektVonID;

        public readonly TableColumn ObjektBisID;

        public readonly TableColumn eVerknuepfung;

        public readonly TableColumn ProvisionsgruppenID;

        public readonly TableColumn aObjektVon;

        public readonly TableColumn aObjektBis;

        public readonly TableColumn fpGesamtUmsatz;

        public readonly TableColumn fpRohgewinn;

        public readonly TableColumn VersionHash;

        public readonly TableColumn BetreuerID1;

        public readonly TableColumn BetreuerID2;

        public readonly TableColumn UserID1;

        public readonly TableColumn UserID2;

        /// <summary>
        /// BetreuerID1, BetreuerID2, UserID1 and UserID2 are four independent columns. The
        /// numbering is part of the column strings, not an index.
        /// </summary>
        public VertreterkonditionenTable(string alias) : base("vertreterkonditionen", alias)
        {
            VertreterkonditionID = new TableColumn(this, "vertreterkonditionID");
            // The primary key here is the same column name that VertreterbelegeTable carries as an
            // ordinary column.
            primaryKey = VertreterkonditionID;
            autoInc = true;
            VertreterID = new TableColumn(this, "vertreterID");
            eArt = new TableColumn(this, "eArt");
            ObjektVonID = new TableColumn(this, "ObjektVonID");
            ObjektBisID = new TableColumn(this, "ObjektBisID");
            eVerknuepfung = new TableColumn(this, "eVerknuepfung");
            ProvisionsgruppenID = new TableColumn(this, "provisionsgruppenID");
            aObjektVon = new TableColumn(this, "aObjektVon");
            aObjektBis = new TableColumn(this, "aObjektBis");
            fpGesamtUmsatz = new TableColumn(this, "fpGesamtUmsatz");
            fpRohgewinn = new TableColumn(this, "fpRohgewinn");
            VersionHash = new TableColumn(this, "VersionHash");
            BetreuerID1 = new TableColumn(this, "BetreuerID1");
            BetreuerID2 = new TableColumn(this, "BetreuerID2");
            UserID1 = new TableColumn(this, "UserID1");
            UserID2 = new TableColumn(this, "UserID2");
        }
    }

    /// <summary>
    /// Provision table keyed by vertreterprovisionID, holding a base amount, a percentage, the
    /// resulting provision, two status flags and a period reference column.
    /// </summary>
    public sealed class VertreterprovisionTable : Table
    {
        public readonly TableColumn VertreterprovisionID;

        public readonly TableColumn VertreterID;

        public readonly TableColumn dateBuchung;

        public readonly TableColumn aProGruppe;

        public readonly TableColumn eProvisionBasis;

        public readonly TableColumn fpBerechnungsbetrag;

        public readonly TableColumn fpProvProz;

        public readonly TableColumn bVerbucht;

        public readonly TableColumn fpProvision;

        public readonly TableColumn bAbgeschlossen;

        public readonly TableColumn ProvisionberechnungperiodeID;

        public readonly TableColumn aProvisionArt;

        /// <summary>
        /// Fixed table name "vertreterprovision" plus the alias given by the caller; the ID and
        /// link column strings are lower-case.
        /// </summary>
        public VertreterprovisionTable(string alias) : base("vertreterprovision", alias)
        {
            VertreterprovisionID = new TableColumn(this, "vertreterprovisionID");
            primaryKey = VertreterprovisionID;
            autoInc = true;
            VertreterID = new TableColumn(this, "vertreterID");
            dateBuchung = new TableColumn(this, "dateBuchung");
            aProGruppe = new TableColumn(this, "aProGruppe");
            eProvisionBasis = new TableColumn(this, "eProvisionBasis");
            fpBerechnungsbetrag = new TableColumn(this, "fpBerechnungsbetrag");
            fpProvProz = new TableColumn(this, "fpProvProz");
            bVerbucht = new TableColumn(this, "bVerbucht");
            fpProvision = new TableColumn(this, "fpProvision");
            bAbgeschlossen = new TableColumn(this, "bAbgeschlossen");
            // The field ProvisionberechnungperiodeID wraps "provisionberechnungperiodeID". None of
            // these classes declares a key column of that name.
            ProvisionberechnungperiodeID = new TableColumn(this, "provisionberechnungperiodeID");
            aProvisionArt = new TableColumn(this, "aProvisionArt");
        }
    }
}

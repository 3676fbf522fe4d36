using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Schema definition for the "globaleoptionen" table. The string passed to the base constructor
    /// is the database table name, and the alias is passed through with it, so one table can be
    /// given more than one alias.
    /// </summary>
    public sealed class GlobaleoptionenTable : Table
    {
        public readonly TableColumn OptionenID;
        public readonly TableColumn aBez;
        public readonly TableColumn aBemerkung;
        public readonly TableColumn WarengruppeID;
        public readonly TableColumn HerstellerID;
        public readonly TableColumn FolgeOptionenID;
        public readonly TableColumn aNummer;
        public readonly TableColumn Position;
        public readonly TableColumn Stellen;
        public readonly TableColumn VersionHash;

        public GlobaleoptionenTable(String alias) : base("globaleoptionen", alias)
        {
            // The key column has to be created before it is assigned to primaryKey. Assigning it
            // while still null would leave the table without a key column.
            OptionenID = new TableColumn(this, "OptionenID");
            primaryKey = OptionenID;
            autoInc = true;
            aBez = new TableColumn(this, "aBez");
            aBemerkung = new TableColumn(this, "aBemerkung");
            WarengruppeID = new TableColumn(this, "WarengruppeID");
            HerstellerID = new TableColumn(this, "HerstellerID");
            FolgeOptionenID = new TableColumn(this, "FolgeOptionenID");
            aNummer = new TableColumn(this, "aNummer");
            // The database column name is lower case here while the field name is not. The string
            // argument is what names the column, so renaming the field does not change the column
            // it maps to.
            Position = new TableColumn(this, "position");
            Stellen = new TableColumn(this, "stellen");
            // VersionHash is declared like any other column. This class gives it no special
            // handling.
            VersionHash = new TableColumn(this, "VersionHash");
        }
    }

    public sealed class GlobalewerteTable : Table
    {
        public readonly TableColumn WerteID;
        public readonly TableColumn OptionenID;
        public readonly TableColumn OptionswertIconID;
        public readonly TableColumn FolgeOptionenID;
        public readonly TableColumn aWert;
        public readonly TableColumn aBeschreibung;
        public readonly TableColumn aKuerzel;
        public readonly TableColumn aNummer;
        public readonly TableColumn fpEK;
        public readonly TableColumn fpPL1;
        public readonly TableColumn fpPL2;
        public readonly TableColumn fpPL3;
        public readonly TableColumn fpPL4;
        public readonly TableColumn fpPL5;
        public readonly TableColumn fpPL6;
        public readonly TableColumn AufschlagInProzent;
        public readonly TableColumn bStandard;

        /// <summary>
        /// Schema definition for "globalewerte". Each row links to an option through OptionenID and
        /// can name a follow-up option through FolgeOptionenID, the same column name that
        /// globaleoptionen uses.
        /// </summary>
        public GlobalewerteTable(String alias) : base("globalewerte", alias)
        {
            WerteID = new TableColumn(this, "WerteID");
            primaryKey = WerteID;
            autoInc = true;
            OptionenID = new TableColumn(this, "OptionenID");
            OptionswertIconID = new TableColumn(this, "OptionswertIconID");
            FolgeOptionenID = new TableColumn(this, "FolgeOptionenID");
            aWert = new TableColumn(this, "aWert");
            aBeschreibung = new TableColumn(this, "aBeschreibung");
            aKuerzel = new TableColumn(this, "aKuerzel");
            aNummer = new TableColumn(this, "aNummer");
            fpEK = new TableColumn(this, "fpEK");
            // The six price columns fpPL1 to fpPL6 are declared one by one. Adding a seventh takes
            // both a new field and a new constructor line.
            fpPL1 = new TableColumn(this, "fpPL1");
            fpPL2 = new TableColumn(this, "fpPL2");
            fpPL3 = new TableColumn(this, "fpPL3");
            fpPL4 = new TableColumn(this, "fpPL4");
            fpPL5 = new TableColumn(this, "fpPL5");
            fpPL6 = new TableColumn(this, "fpPL6");
            AufschlagInProzent = new TableColumn(this, "AufschlagInProzent");
            bStandard = new TableColumn(this, "bStandard");
        }
    }

    public sealed class GrobplanungTable : Table
    {
        public readonly TableColumn GrplID;
        public readonly TableColumn AuftragID;
        public readonly TableColumn dateErstelltan;
        public readonly TableColumn dateVon;
        public readonly TableColumn dateBis;
        public readonly TableColumn eTyp;
        public readonly TableColumn dateGeandertan;

        /// <summary>
        /// Schema definition for "grobplanung". Its column names are upper case strings, while the
        /// field names use mixed case.
        /// </summary>
        public GrobplanungTable(String alias) : base("grobplanung", alias)
        {
            // The field is named GrplID but the column string is "GRPLID". Code should reference
            // the field, not retype the string.
            GrplID = new TableColumn(this, "GRPLID");
            primaryKey = GrplID;
            autoInc = true;
            AuftragID = new TableColumn(this, "AUFTRAGID");
            dateErstelltan = new TableColumn(this, "DATEERSTELLTAN");
            dateVon = new TableColumn(this, "DATEVON");
            dateBis = new TableColumn(this, "DATEBIS");
            eTyp = new TableColumn(this, "ETYP");
            dateGeandertan = new TableColumn(this, "DATEGEANDERTAN");
        }
    }

    public sealed class GrobplanungabhaengigepositionenTable : Table
    {
        public readonly TableColumn PosID;
        public readonly TableColumn TechposID;

        /// <summary>
        /// Both POSID and TECHPOSID are assigned to primaryKey, and autoInc is never set for this
        /// table.
        /// </summary>
        public GrobplanungabhaengigepositionenTable(String alias) : base("grobplanungabhaengigepositionen", alias)
        {
            PosID = new TableColumn(this, "POSID");
            primaryKey = PosID;
            TechposID = new TableColumn(this, "TECHPOSID");
            primaryKey = TechposID;
        }
    }

    public sealed class GrobplanungpositionenTable : Table
    {
        public readonly TableColumn PosID;
        public readonly TableColumn Posnr;
        public readonly TableColumn GrplID;
        public readonly TableColumn dateStart;
        public readonly TableColumn dateEnde;
        public readonly TableColumn dateRzende;
        public readonly TableColumn dateDzstart;
        public readonly TableColumn TechposID;
        public readonly TableColumn TechPosKomponentenID;

        /// <summary>
        /// Each position refers to its plan through GRPLID, the key column name of grobplanung.
        /// </summary>
        public GrobplanungpositionenTable(String alias) : base("grobplanungpositionen", alias)
        {
            PosID = new TableColumn(this, "POSID");
            primaryKey = PosID;
            autoInc = true;
            Posnr = new TableColumn(this, "POSNR");
            GrplID = new TableColumn(this, "GRPLID");
            dateStart = new TableColumn(this, "DATESTART");
            dateEnde = new TableColumn(this, "DATEENDE");
            dateRzende = new TableColumn(this, "DATERZENDE");
            dateDzstart = new TableColumn(this, "DATEDZSTART");
            TechposID = new TableColumn(this, "TECHPOSID");
            // This column name is mixed case while the other columns in this table are upper case.
            TechPosKomponentenID = new TableColumn(this, "techPosKomponentenID");
        }
    }

    public sealed class GrobplanungressourcenTable : Table
    {
        public readonly TableColumn GrplreID;
        public readonly TableColumn bEzeichnung;
        public readonly TableColumn Nummer;
        public readonly TableColumn dateVon;
        public readonly TableColumn dateBis;
        public readonly TableColumn GrplposID;
        public readonly TableColumn RessourcenID;

        /// <summary>
        /// Resources point to a planning position through GRPLPOSID. The interruptions table below
        /// points back here through GRPLREID.
        /// </summary>
        public GrobplanungressourcenTable(String alias) : base("grobplanungressourcen", alias)
        {
            GrplreID = new TableColumn(this, "GRPLREID");
            primaryKey = GrplreID;
            autoInc = true;
            bEzeichnung = new TableColumn(this, "BEZEICHNUNG");
            Nummer = new TableColumn(this, "NUMMER");
            dateVon = new TableColumn(this, "DATEVON");
            dateBis = new TableColumn(this, "DATEBIS");
            GrplposID = new TableColumn(this, "GRPLPOSID");
            // RessourcenID is the only mixed-case column name in this table.
            RessourcenID = new TableColumn(this, "RessourcenID");
        }
    }

    public sealed class GrobplanungressourcenunterbrechungenTable : Table
    {
        public readonly TableColumn GrplreunID;
        public readonly TableColumn GrplreID;
        public readonly TableColumn dateVon;
        public readonly TableColumn dateBis;

        /// <summary>
        /// Interruptions of a planning resource, keyed by GRPLREUNID and linked to a resource
        /// through GRPLREID.
        /// </summary>
        public GrobplanungressourcenunterbrechungenTable(String alias) : base("grobplanungressourcenunterbrechungen", alias)
        {
            GrplreunID = new TableColumn(this, "GRPLREUNID");
            primaryKey = GrplreunID;
            autoInc = true;
            GrplreID = new TableColumn(this, "GRPLREID");
            dateVon = new TableColumn(this, "DATEVON");
            dateBis = new TableColumn(this, "DATEBIS");
        }
    }

    public sealed class GrobplanungunterbrechungenTable : Table
    {
        public readonly TableColumn UnterbrID;
        public readonly TableColumn PosID;
        public readonly TableColumn dateStart;
        public readonly TableColumn dateEnde;

        /// <summary>
        /// Interruptions of a planning position, linked through POSID, the key column name of
        /// grobplanungpositionen.
        /// </summary>
        public GrobplanungunterbrechungenTable(String alias) : base("grobplanungunterbrechungen", alias)
        {
            UnterbrID = new TableColumn(this, "UNTERBRID");
            primaryKey = UnterbrID;
            autoInc = true;
            PosID = new TableColumn(this, "POSID");
            dateStart = new TableColumn(this, "DATESTART");
            dateEnde = new TableColumn(this, "DATEENDE");
        }
    }

    public sealed class GrobterminierungpositionTable : Table
    {
        public readonly TableColumn GtPositionID;
        public readonly TableColumn DateStart;
        public readonly TableColumn DateEnde;
        public readonly TableColumn Fapid;
        public readonly TableColumn ArbeitsgangID;
        public readonly TableColumn AuftragID;
        public readonly TableColumn fpDauer;
        public readonly TableColumn fpDauerWE;

        /// <summary>
        /// Column names here begin with both lower and upper case letters ("gtPositionID",
        /// "DateStart", "fapid"). Each string must match the database column name.
        /// </summary>
        public GrobterminierungpositionTable(String alias) : base("grobterminierungposition", alias)
        {
            GtPositionID = new TableColumn(this, "gtPositionID");
            primaryKey = GtPositionID;
            autoInc = true;
            DateStart = new TableColumn(this, "DateStart");
            DateEnde = new TableColumn(this, "DateEnde");
            Fapid = new TableColumn(this, "fapid");
            ArbeitsgangID = new TableColumn(this, "ArbeitsgangID");
            AuftragID = new TableColumn(this, "auftragID");
            fpDauer = new TableColumn(this, "fpDauer");
            fpDauerWE = new TableColumn(this, "fpDauerWE");
        }
    }

    public sealed class GuvTable : Table
    {
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn fpBetrag;

        /// <summary>
        /// This table sets neither a primary key nor the auto-increment flag, so both keep whatever
        /// defaults the Table base class gives them.
        /// </summary>
        public GuvTable(String alias) : base("guv", alias)
        {
            aBezeichnung = new TableColumn(this, "aBezeichnung");
            fpBetrag = new TableColumn(this, "fpBetrag");
        }
    }

    public sealed class GuvpositionenTable : Table
    {
        public readonly TableColumn GuVPositionID;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn GuVPosition;
        public readonly TableColumn aDetailliert;
        public readonly TableColumn aGuVZeile;
        public readonly TableColumn GruppeID1;
        public readonly TableColumn GruppeID2;
        public readonly TableColumn GruppeID3;
        public readonly TableColumn GruppeID4;
        public readonly TableColumn GruppeID5;
        public readonly TableColumn fpWert1;
        public readonly TableColumn fpWert2;
        public readonly TableColumn VersionHash;

        /// <summary>
        /// Profit-and-loss positions with five group references and two value columns, each
        /// declared as its own field.
        /// </summary>
        public GuvpositionenTable(String alias) : base("guvpositionen", alias)
        {
            GuVPositionID = new TableColumn(this, "GuVPositionID");
            primaryKey = GuVPositionID;
            autoInc = true;
            aBezeichnung = new TableColumn(this, "aBezeichnung");
            GuVPosition = new TableColumn(this, "GuVPosition");
            aDetailliert = new TableColumn(this, "aDetailliert");
            aGuVZeile = new TableColumn(this, "aGuVZeile");
            GruppeID1 = new TableColumn(this, "GruppeID1");
            GruppeID2 = new TableColumn(this, "GruppeID2");
            GruppeID3 = new TableColumn(this, "GruppeID3");
            GruppeID4 = new TableColumn(this, "GruppeID4");
            GruppeID5 = new TableColumn(this, "GruppeID5");
            fpWert1 = new TableColumn(this, "fpWert1");
            fpWert2 = new TableColumn(this, "fpWert2");
            VersionHash = new TableColumn(this, "VersionHash");
        }
    }

    public sealed class HandyTable : Table
    {
        public readonly TableColumn aVorwahl;
        public readonly TableColumn HandyID;

        /// <summary>
        /// HandyID is the primary key but autoInc is never set here, so this table does not take
        /// the auto-increment setting the other keyed tables use.
        /// </summary>
        public HandyTable(String alias) : base("handy", alias)
        {
            aVorwahl = new TableColumn(this, "aVorwahl");
            // The primary key is assigned only after its column exists, because primaryKey refers
            // to that TableColumn instance.
            HandyID = new TableColumn(this, "HandyID");
            primaryKey = HandyID;
        }
    }

    public sealed class HistoryTable : Table
    {
        public readonly TableColumn HistoryID;
        public readonly TableColumn UserID;
        public readonly TableColumn dateZeit;
        public readonly TableColumn eStatus;
        public readonly TableColumn aFeld;
        public readonly TableColumn aWert;

        /// <summary>
        /// History rows are keyed by an auto-increment HistoryID, and each row holds a user, a
        /// timestamp, a status, a field name and a value.
        /// </summary>
        public HistoryTable(String alias) : base("history", alias)
        {
            HistoryID = new TableColumn(this, "HistoryID");
            primaryKey = HistoryID;
            autoInc = true;
            UserID = new TableColumn(this, "UserID");
            dateZeit = new TableColumn(this, "dateZeit");
            eStatus = new TableColumn(this, "eStatus");
            aFeld = new TableColumn(this, "aFeld");
            aWert = new TableColumn(this, "aWert");
        }
    }

    public sealed class ImportexportpfadTable : Table
    {
        public readonly TableColumn ImportExportPfadID;
        public readonly TableColumn ePfadTyp;
        public readonly TableColumn aPfad;
        public readonly TableColumn aBezeichnung;

        /// <summary>
        /// Import/export paths, keyed by ImportExportPfadID, with a path type, a path and a
        /// description.
        /// </summary>
        public ImportexportpfadTable(String alias) : base("importexportpfad", alias)
        {
            ImportExportPfadID = new TableColumn(this, "ImportExportPfadID");
            primaryKey = ImportExportPfadID;
            autoInc = true;
            ePfadTyp = new TableColumn(this, "ePfadTyp");
            aPfad = new TableColumn(this, "aPfad");
            aBezeichnung = new TableColumn(this, "aBezeichnung");
        }
    }

    public sealed class ImportiertedateienTable : Table
    {
        public readonly TableColumn ImportierteDateienID;
        public readonly TableColumn aDateiname;

        /// <summary>
        /// Names of imported files, keyed by an auto-increment id.
        /// </summary>
        public ImportiertedateienTable(String alias) : base("importiertedateien", alias)
        {
            ImportierteDateienID = new TableColumn(this, "ImportierteDateienID");
            primaryKey = ImportierteDateienID;
            autoInc = true;
            aDateiname = new TableColumn(this, "aDateiname");
        }
    }

    public sealed class ImportsperreTable : Table
    {
        public readonly TableColumn ImportSperreID;
        public readonly TableColumn aDateiPfad;
        public readonly TableColumn MandConnID;

        /// <summary>
        /// Import lock rows pair a file path with MandConnID. The key is a separate auto-increment
        /// id, so the same path can appear in more than one row.
        /// </summary>
        public ImportsperreTable(String alias) : base("importsperre", alias)
        {
            ImportSperreID = new TableColumn(this, "ImportSperreID");
            primaryKey = ImportSperreID;
            autoInc = true;
            aDateiPfad = new TableColumn(this, "aDateiPfad");
            MandConnID = new TableColumn(this, "MandConnID");
        }
    }

    public sealed class IntrastatgeschaftsartTable : Table
    {
        public readonly TableColumn IntraGeschArtID;
        public readonly TableColumn GeschArtNr;
        public readonly TableColumn aGeschArtBeschreibung;

        /// <summary>
        /// The table name string is "intrastatgeschaftsart" and the class name follows it. Both
        /// must stay in step with the database name.
        /// </summary>
        public IntrastatgeschaftsartTable(String alias) : base("intrastatgeschaftsart", alias)
        {
            IntraGeschArtID = new TableColumn(this, "IntraGeschArtID");
            primaryKey = IntraGeschArtID;
            autoInc = true;
            GeschArtNr = new TableColumn(this, "GeschArtNr");
            aGeschArtBeschreibung = new TableColumn(this, "aGeschArtBeschreibung");
        }
    }

    public sealed class IntrastatmasseinheitTable : Table
    {
        public readonly TableColumn IntrastatMassEinheitID;
        public readonly TableColumn aBez;

        /// <summary>
        /// Units of measure for trade statistics, holding only an id and a description.
        /// </summary>
        public IntrastatmasseinheitTable(String alias) : base("intrastatmasseinheit", alias)
        {
            IntrastatMassEinheitID = new TableColumn(this, "IntrastatMassEinheitID");
            primaryKey = IntrastatMassEinheitID;
            autoInc = true;
            aBez = new TableColumn(this, "aBez");
        }
    }

    public sealed class IntrastatmeldungenTable : Table
    {
        public readonly TableColumn IntraMeldungsID;
        public readonly TableColumn Datum;
        public readonly TableColumn aBemerkungen;
        public readonly TableColumn bAbgeschlossen;
        public readonly TableColumn dateMeldungVon;
        public readonly TableColumn dateMeldungBis;
        public readonly TableColumn VersionHash;

        /// <summary>
        /// Trade statistics reports with a reporting period from dateMeldungVon to dateMeldungBis
        /// and a closed flag, bAbgeschlossen.
        /// </summary>
        public IntrastatmeldungenTable(String alias) : base("intrastatmeldungen", alias)
        {
            IntraMeldungsID = new TableColumn(this, "IntraMeldungsID");
            primaryKey = IntraMeldungsID;
            autoInc = true;
            // The column "Datum" has no date prefix, unlike the period columns in the same table.
            Datum = new TableColumn(this, "Datum");
            aBemerkungen = new TableColumn(this, "aBemerkungen");
            bAbgeschlossen = new TableColumn(this, "bAbgeschlossen");
            dateMeldungVon = new TableColumn(this, "dateMeldungVon");
            dateMeldungBis = new TableColumn(this, "dateMeldungBis");
            VersionHash = new TableColumn(this, "VersionHash");
        }
    }
}

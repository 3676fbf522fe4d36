/*
 * Describes a set of database tables as objects, so that other code can refer to tables and
 * columns through fields instead of raw name strings. Each class passes its fixed physical table
 * name and a caller-chosen alias to the Table base constructor. It then creates one readonly
 * TableColumn per column, handing each column the owning table instance and the exact column name
 * string. Where a class declares a key, the constructor assigns an already-built column to the
 * inherited primaryKey member, and for some tables it also sets the inherited autoInc flag to
 * true. Because every column field is readonly and filled only in the constructor, an instance's
 * column set is fixed once it exists, and two instances built with different aliases each hold
 * their own column objects.
 */
namespace Fenvito.Dal.Schema
{
	using DatabaseLibrary.Dal;



    /// <summary>
    /// Maps the lieferantenartikelstamm table. Its key is LieferantenArtikelstammID, marked
    /// auto-increment, and every other column gets a plain TableColumn field.
    /// </summary>
    public sealed class LieferantenartikelstammTable : Table
    {
        public readonly TableColumn LieferantenArtikelstammID;
        public readonly TableColumn LieferantID;
        public readonly TableColumn VariantenID;
        public readonly TableColumn WarengruppenID;
        public readonly TableColumn dateGueltig;
        public readonly TableColumn dateVon;
        public readonly TableColumn bSpezifischerPreis;
        public readonly TableColumn fpLieferzeit;
        public readonly TableColumn fpLieferzeitWE;
        public readonly TableColumn aBezeichnung1;
        public readonly TableColumn aBezeichnung2;
        public readonly TableColumn aLiefMatchcode;
        public readonly TableColumn WaehrungID;
        public readonly TableColumn aBestellnummer;
        public readonly TableColumn aZeichnungsnummer;
        public readonly TableColumn aBarcode;
        public readonly TableColumn aHerstellernummer;
        public readonly TableColumn aHersteller;
        public readonly TableColumn fpPreis;
        public readonly TableColumn fpEVP;
        public readonly TableColumn fpGebinde;
        public readonly TableColumn fpRabatt;
        public readonly TableColumn fpGewicht;
        public readonly TableColumn fpKupferpreis;
        public readonly TableColumn fpKupferzahl;
        public readonly TableColumn eKupfermerker;
        public readonly TableColumn GarantieEK;
        public readonly TableColumn aBemerkung;
        public readonly TableColumn aURL;
        public readonly TableColumn fpMinBestellmenge;
        public readonly TableColumn DeziLohnminuten;
        public readonly TableColumn Versionhash;
        public readonly TableColumn RohstoffID;
        public readonly TableColumn EKFaktorID;
        public readonly TableColumn aVersion;
        public readonly TableColumn bVerkaufKonsignation;
        public readonly TableColumn bEinkaufKonsignation;
        public readonly TableColumn bArchiv;
        public readonly TableColumn dateGeaendert;
        public readonly TableColumn dateLtzEinkauf;
        public readonly TableColumn dateLtzVerkauf;
        public readonly TableColumn eEkEinheitModus;

        /// <summary>
        /// Only the alias comes from the caller; the table name is hard-coded. Columns are built in
        /// declaration order, and every column passes this as its owner, so each column is tied to
        /// this aliased instance.
        /// </summary>
        public LieferantenartikelstammTable(string alias) : base("lieferantenartikelstamm", alias)
        {
            this.LieferantenArtikelstammID = new TableColumn(this, "LieferantenArtikelstammID");
            // This assignment must stay after the column is constructed. A readonly reference
            // field is null until it is assigned, so moving this line up would hand primaryKey a
            // null column.
            this.primaryKey = (LieferantenArtikelstammID);
            // Sets the inherited autoInc flag for this table. Several tables below set primaryKey
            // but leave this flag untouched, so they keep whatever value Table starts with.
            this.autoInc = (true);
            this.LieferantID = new TableColumn(this, "LieferantID");
            this.VariantenID = new TableColumn(this, "VariantenID");
            this.WarengruppenID = new TableColumn(this, "WarengruppenID");
            this.dateGueltig = new TableColumn(this, "dateGueltig");
            this.dateVon = new TableColumn(this, "dateVon");
            this.bSpezifischerPreis = new TableColumn(this, "bSpezifischerPreis");
            this.fpLieferzeit = new TableColumn(this, "fpLieferzeit");
            this.fpLieferzeitWE = new TableColumn(this, "fpLieferzeitWE");
            this.aBezeichnung1 = new TableColumn(this, "aBezeichnung1");
            this.aBezeichnung2 = new TableColumn(this, "aBezeichnung2");
            this.aLiefMatchcode = new TableColumn(this, "aLiefMatchcode");
            this.WaehrungID = new TableColumn(this, "WaehrungID");
            this.aBestellnummer = new TableColumn(this, "aBestellnummer");
            this.aZeichnungsnummer = new TableColumn(this, "aZeichnungsnummer");
            this.aBarcode = new TableColumn(this, "aBarcode");
            this.aHerstellernummer = new TableColumn(this, "aHerstellernummer");
            this.aHersteller = new TableColumn(this, "aHersteller");
            this.fpPreis = new TableColumn(this, "fpPreis");
            this.fpEVP = new TableColumn(this, "fpEVP");
            this.fpGebinde = new TableColumn(this, "fpGebinde");
            this.fpRabatt = new TableColumn(this, "fpRabatt");
            this.fpGewicht = new TableColumn(this, "fpGewicht");
            this.fpKupferpreis = new TableColumn(this, "fpKupferpreis");
            this.fpKupferzahl = new TableColumn(this, "fpKupferzahl");
            this.eKupfermerker = new TableColumn(this, "eKupfermerker");
            this.GarantieEK = new TableColumn(this, "GarantieEK");
            this.aBemerkung = new TableColumn(this, "aBemerkung");
            this.aURL = new TableColumn(this, "aURL");
            this.fpMinBestellmenge = new TableColumn(this, "fpMinBestellmenge");
            // The string begins with a lowercase letter while the field is DeziLohnminuten, and
            // the next line does the same for Versionhash. TableColumn receives the string, not
            // the field name, so a field can be renamed freely but the string has to keep matching
            // the stored column name.
            this.DeziLohnminuten = new TableColumn(this, "deziLohnminuten");
            this.Versionhash = new TableColumn(this, "versionhash");
            this.RohstoffID = new TableColumn(this, "RohstoffID");
            this.EKFaktorID = new TableColumn(this, "EKFaktorID");
            this.aVersion = new TableColumn(this, "aVersion");
            this.bVerkaufKonsignation = new TableColumn(this, "bVerkaufKonsignation");
            this.bEinkaufKonsignation = new TableColumn(this, "bEinkaufKonsignation");
            this.bArchiv = new TableColumn(this, "bArchiv");
            this.dateGeaendert = new TableColumn(this, "dateGeaendert");
            this.dateLtzEinkauf = new TableColumn(this, "dateLtzEinkauf");
            this.dateLtzVerkauf = new TableColumn(this, "dateLtzVerkauf");
            this.eEkEinheitModus = new TableColumn(this, "eEkEinheitModus");
        }
    }

    /// <summary>
    /// Maps the lieferbedingung table with an auto-increment LieferbedingungID key and three
    /// further columns.
    /// </summary>
    public sealed class LieferbedingungTable : Table
    {
        public readonly TableColumn LieferbedingungID;
        public readonly TableColumn aCode;
        public readonly TableColumn aBeschreibung;
        public readonly TableColumn TexteID;

        /// <summary>
        /// Builds the key column first, registers it as primaryKey with autoInc, and then creates
        /// the remaining columns, following the same order used in the other keyed tables.
        /// </summary>
        public LieferbedingungTable(string alias) : base("lieferbedingung", alias)
        {
            this.LieferbedingungID = new TableColumn(this, "LieferbedingungID");
            this.primaryKey = (LieferbedingungID);
            this.autoInc = (true);
            this.aCode = new TableColumn(this, "aCode");
            this.aBeschreibung = new TableColumn(this, "aBeschreibung");
            this.TexteID = new TableColumn(this, "TexteID");
        }
    }

    /// <summary>
    /// Maps the liefererfahrung table. It has a LiefererfahrungID key, but the constructor does not
    /// set autoInc.
    /// </summary>
    public sealed class LiefererfahrungTable : Table
    {
        public readonly TableColumn LiefererfahrungID;
        public readonly TableColumn aBez;

        /// <summary>
        /// Only two columns are built here, and primaryKey is assigned between them, right after
        /// the key column exists.
        /// </summary>
        public LiefererfahrungTable(string alias) : base("liefererfahrung", alias)
        {
            this.LiefererfahrungID = new TableColumn(this, "LiefererfahrungID");
            this.primaryKey = (LiefererfahrungID);
            this.aBez = new TableColumn(this, "aBez");
        }
    }

    /// <summary>
    /// Maps the listenposition table with an auto-increment PositionID key.
    /// </summary>
    public sealed class ListenpositionTable : Table
    {
        public readonly TableColumn PositionID;
        public readonly TableColumn WurzelbmID;
        public readonly TableColumn BlattbmID;
        public readonly TableColumn fpMengefixblatt;
        public readonly TableColumn fpMengefixblattWE;
        public readonly TableColumn fpMengevarblatt;
        public readonly TableColumn fpMengevarblattWE;
        public readonly TableColumn bKostenfix;
        public readonly TableColumn PositionNummer;
        public readonly TableColumn Level;

        /// <summary>
        /// Most column strings here are fully upper case (for example, PositionID is passed as
        /// "POSITIONID"), while PositionNummer and Level keep mixed case. Each string is passed
        /// exactly as written, so edits must keep the exact spelling the database uses.
        /// </summary>
        public ListenpositionTable(string alias) : base("listenposition", alias)
        {
            this.PositionID = new TableColumn(this, "POSITIONID");
            this.primaryKey = (PositionID);
            this.autoInc = (true);
            this.WurzelbmID = new TableColumn(this, "WURZELBMID");
            this.BlattbmID = new TableColumn(this, "BLATTBMID");
            this.fpMengefixblatt = new TableColumn(this, "FPMENGEFIXBLATT");
            this.fpMengefixblattWE = new TableColumn(this, "FPMENGEFIXBLATTWE");
            this.fpMengevarblatt = new TableColumn(this, "FPMENGEVARBLATT");
            this.fpMengevarblattWE = new TableColumn(this, "FPMENGEVARBLATTWE");
            this.bKostenfix = new TableColumn(this, "BKOSTENFIX");
            this.PositionNummer = new TableColumn(this, "PositionNummer");
            this.Level = new TableColumn(this, "Level");
        }

    }

    /// <summary>
    /// Maps the listviewcolumnindices table. Three columns are each handed to primaryKey, and
    /// autoInc is never set.
    /// </summary>
    public sealed class ListviewcolumnindicesTable : Table
    {
        public readonly TableColumn ListViewID;
        public readonly TableColumn PhysicalIndex;
        public readonly TableColumn Virtualindex;
        public readonly TableColumn Width;
        public readonly TableColumn bVisible;
        public readonly TableColumn aName;
        public readonly TableColumn ProfileID;

        /// <summary>
        /// ListViewID, PhysicalIndex and ProfileID are each assigned to primaryKey immediately
        /// after their own construction, so every assignment refers to a column that already
        /// exists. The columns in between are created without any key assignment.
        /// </summary>
        public ListviewcolumnindicesTable(string alias) : base("listviewcolumnindices", alias)
        {
            this.ListViewID = new TableColumn(this, "ListViewID");
            this.primaryKey = (ListViewID);
            this.PhysicalIndex = new TableColumn(this, "PhysicalIndex");
            this.primaryKey = (PhysicalIndex);
            this.Virtualindex = new TableColumn(this, "Virtualindex");
            this.Width = new TableColumn(this, "Width");
            this.bVisible = new TableColumn(this, "bVisible");
            this.aName = new TableColumn(this, "aName");
            this.ProfileID = new TableColumn(this, "ProfileID");
            this.primaryKey = (ProfileID);
        }

    }

    /// <summary>
    /// Maps the listviewcolumnsort table, following the same pattern as ListviewcolumnindicesTable
    /// with ListViewID and ProfileID.
    /// </summary>
    public sealed class ListviewcolumnsortTable : Table
    {
        public readonly TableColumn ListViewID;
        public readonly TableColumn SortColumnIdx;
        public readonly TableColumn bAsc;
        public readonly TableColumn ProfileID;

        /// <summary>
        /// ListViewID, SortColumnIdx and ProfileID are passed to primaryKey in that order, each
        /// right after it is built. bAsc gets no key assignment, and autoInc is not touched.
        /// </summary>
        public ListviewcolumnsortTable(string alias) : base("listviewcolumnsort", alias)
        {
            this.ListViewID = new TableColumn(this, "ListViewID");
            this.primaryKey = (ListViewID);
            this.SortColumnIdx = new TableColumn(this, "SortColumnIdx");
            this.primaryKey = (SortColumnIdx);
            this.bAsc = new TableColumn(this, "bAsc");
            this.ProfileID = new TableColumn(this, "ProfileID");
            this.primaryKey = (ProfileID);
        }

    }

    /// <summary>
    /// Maps the listviews table, which has only an auto-increment ListViewID key and an aName
    /// column.
    /// </summary>
    public sealed class ListviewsTable : Table
    {
        public readonly TableColumn ListViewID;
        public readonly TableColumn aName;

        public ListviewsTable(string alias) : base("listviews", alias)
        {
            this.ListViewID = new TableColumn(this, "ListViewID");
            this.primaryKey = (ListViewID);
            this.autoInc = (true);
            this.aName = new TableColumn(this, "aName");
        }
    }

    /// <summary>
    /// Maps the lizenzverwaltung table with an auto-increment LizenzID key.
    /// </summary>
    public sealed class LizenzverwaltungTable : Table
    {
        public readonly TableColumn LizenzID;
        public readonly TableColumn KundenID;
        public readonly TableColumn WaWi;
        public readonly TableColumn WaWiPers;
        public readonly TableColumn WaWiCRM;
        public readonly TableColumn Rw;
        public readonly TableColumn RWAlgBh;
        public readonly TableColumn RWCtrl;
        public readonly TableColumn Pps;
        public readonly TableColumn PPSKpzPln;
        public readonly TableColumn Terminal;
        public readonly TableColumn aZPVersion;
        public readonly TableColumn dateDatum;
        public readonly TableColumn aBemerkung;


        /// <summary>
        /// Several fields drop the underscore or change case relative to their column strings. For
        /// example, WaWiPers maps to "WaWi_Pers", Rw maps to "RW", and RWAlgBh maps to "RW_AlgBh".
        /// The string is the column name passed on, so the field names are only C# identifiers.
        /// </summary>
        public LizenzverwaltungTable(string alias) : base("lizenzverwaltung", alias)
        {
            this.LizenzID = new TableColumn(this, "LizenzID");
            this.primaryKey = (LizenzID);
            this.autoInc = (true);
            this.KundenID = new TableColumn(this, "KundenID");
            this.WaWi = new TableColumn(this, "WaWi");
            this.WaWiPers = new TableColumn(this, "WaWi_Pers");
            this.WaWiCRM = new TableColumn(this, "WaWi_CRM");
            this.Rw = new TableColumn(this, "RW");
            this.RWAlgBh = new TableColumn(this, "RW_AlgBh");
            this.RWCtrl = new TableColumn(this, "RW_Ctrl");
            this.Pps = new TableColumn(this, "PPS");
            this.PPSKpzPln = new TableColumn(this, "PPS_KpzPln");
            this.Terminal = new TableColumn(this, "Terminal");
            this.aZPVersion = new TableColumn(this, "aZPVersion");
            this.dateDatum = new TableColumn(this, "dateDatum");
            this.aBemerkung = new TableColumn(this, "aBemerkung");
        }
    }

    /// <summary>
    /// Maps the lockedtables table. LockedTableID is its key, and autoInc is not set.
    /// </summary>
    public sealed class LockedtablesTable : Table
    {
        public readonly TableColumn LockedTableID;
        public readonly TableColumn aTabelle;
        public readonly TableColumn UserID;
        public readonly TableColumn Version;

        /// <summary>
        /// Builds the key column and assigns it to primaryKey before creating aTabelle, UserID and
        /// Version.
        /// </summary>
        public LockedtablesTable(string alias) : base("lockedtables", alias)
        {
            this.LockedTableID = new TableColumn(this, "LockedTableID");
            this.primaryKey = (LockedTableID);
            this.aTabelle = new TableColumn(this, "aTabelle");
            this.UserID = new TableColumn(this, "UserID");
            this.Version = new TableColumn(this, "Version");
        }
    }

    /// <summary>
    /// Maps the loggingtabelle table with an auto-increment LogID key.
    /// </summary>
    public sealed class LoggingtabelleTable : Table
    {
        public readonly TableColumn LogID;
        public readonly TableColumn aUserName;
        public readonly TableColumn dateDatum;
        public readonly TableColumn TabellenID;
        public readonly TableColumn DatensatzID;
        public readonly TableColumn aBemerkung;

        /// <summary>
        /// After the key, it creates the user name, date, TabellenID, DatensatzID and remark
        /// columns, each bound to this instance.
        /// </summary>
        public LoggingtabelleTable(string alias) : base("loggingtabelle", alias)
        {
            this.LogID = new TableColumn(this, "LogID");
            this.primaryKey = (LogID);
            this.autoInc = (true);
            this.aUserName = new TableColumn(this, "aUserName");
            this.dateDatum = new TableColumn(this, "dateDatum");
            this.TabellenID = new TableColumn(this, "TabellenID");
            this.DatensatzID = new TableColumn(this, "DatensatzID");
            this.aBemerkung = new TableColumn(this, "aBemerkung");
        }
    }

    /// <summary>
    /// Maps the logistikeinrichtung table. Unlike the other classes here, it assigns neither
    /// primaryKey nor autoInc.
    /// </summary>
    public sealed class LogistikeinrichtungTable : Table
    {
        public readonly TableColumn TransportDienstID;
        public readonly TableColumn TransportArtID;
        public readonly TableColumn WrTransportArtID;
        public readonly TableColumn PackerID;
        public readonly TableColumn aDatenbank;
        public readonly TableColumn Direktversand;
        public readonly TableColumn VersionHash;
        public readonly TableColumn aLieferabrufArchivPfad;


        /// <summary>
        /// Only creates the eight columns, in declaration order. Any key information for this table
        /// comes solely from whatever Table sets by default.
        /// </summary>
        public LogistikeinrichtungTable(string alias) : base("logistikeinrichtung", alias)
        {
            this.TransportDienstID = new TableColumn(this, "TransportDienstID");
            this.TransportArtID = new TableColumn(this, "TransportArtID");
            this.WrTransportArtID = new TableColumn(this, "WrTransportArtID");
            this.PackerID = new TableColumn(this, "PackerID");
            this.aDatenbank = new TableColumn(this, "aDatenbank");
            this.Direktversand = new TableColumn(this, "Direktversand");
            this.VersionHash = new TableColumn(this, "VersionHash");
            this.aLieferabrufArchivPfad = new TableColumn(this, "aLieferabrufArchivPfad");
        }

    }

    /// <summary>
    /// Maps the lohnart table with an auto-increment LohnartID key.
    /// </summary>
    public sealed class LohnartTable : Table
    {
        public readonly TableColumn LohnartID;
        public readonly TableColumn aUfschlag;
        public readonly TableColumn bEzeichnung;

        /// <summary>
        /// The fields aUfschlag and bEzeichnung map to the column strings "AUFSCHLAG" and
        /// "BEZEICHNUNG", and the key maps to "LOHNARTID". Renaming the fields leaves the mapping
        /// unchanged, but editing the strings changes which columns are addressed.
        /// </summary>
        public LohnartTable(string alias) : base("lohnart", alias)
        {
            this.LohnartID = new TableColumn(this, "LOHNARTID");
            this.primaryKey = (LohnartID);
            this.autoInc = (true);
            this.aUfschlag = new TableColumn(this, "AUFSCHLAG");
            this.bEzeichnung = new TableColumn(this, "BEZEICHNUNG");
        }
    }

    /// <summary>
    /// Maps the lohngruppe table. It has a LohngruppeID key without autoInc, plus the single column
    /// aLohngruppe.
    /// </summary>
    public sealed class LohngruppeTable : Table
    {
        public readonly TableColumn LohngruppeID;
        public readonly TableColumn aLohngruppe;

        public LohngruppeTable(string alias) : base("lohngruppe", alias)
        {
            this.LohngruppeID = new TableColumn(this, "LohngruppeID");
            this.primaryKey = (LohngruppeID);
            this.aLohngruppe = new TableColumn(this, "aLohngruppe");
        }
    }

    /// <summary>
    /// Maps the mahnstufe table with an auto-increment MahnStufeID key.
    /// </summary>
    public sealed class MahnstufeTable : Table
    {
        public readonly TableColumn MahnStufeID;
        public readonly TableColumn MahntextID;
        public readonly TableColumn KulanzTage;
        public readonly TableColumn fpZinssatz;
        public readonly TableColumn fpGebuehr;
        public readonly TableColumn bMaxMahnStufe;
        public readonly TableColumn Nummer;
        public readonly TableColumn MahnstufentextID;


        /// <summary>
        /// After the key is registered, the constructor builds MahntextID, KulanzTage, fpZinssatz,
        /// fpGebuehr, bMaxMahnStufe, Nummer and MahnstufentextID, all passed by their exact column
        /// strings.
        /// </summary>
        public MahnstufeTable(string alias) : base("mahnstufe", alias)
        {
            this.MahnStufeID = new TableColumn(this, "MahnStufeID");
            this.primaryKey = (MahnStufeID);
            this.autoInc = (true);
            this.MahntextID = new TableColumn(this, "MahntextID");
            this.KulanzTage = new TableColumn(this, "KulanzTage");
            this.fpZinssatz = new TableColumn(this, "fpZinssatz");
            this.fpGebuehr = new TableColumn(this, "fpGebuehr");
            this.bMaxMahnStufe = new TableColumn(this, "bMaxMahnStufe");
            this.Nummer = new TableColumn(this, "Nummer");
            this.MahnstufentextID = new TableColumn(this, "MahnstufentextID");
        }
    }

}

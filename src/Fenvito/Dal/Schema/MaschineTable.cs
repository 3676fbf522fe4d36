using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Class providing access to system table 'MASCHINE'.
    /// </summary>
    public sealed class MaschineTable : Table {
        /// <summary>
        /// Provides access to system column 'MASCHINENID'.
        /// </summary>
        public readonly TableColumn MaschinenID;

        /// <summary>
        /// Provides access to system column 'RESSOURCENHEADERID'.
        /// </summary>
        public readonly TableColumn RessourcenHeaderID;

        /// <summary>
        /// Provides access to system column 'SCHICHTMODELLSETID'.
        /// </summary>
        public readonly TableColumn SchichtModellSetID;

        /// <summary>
        /// Provides access to system column 'BILDID'.
        /// </summary>
        public readonly TableColumn BildID;

        /// <summary>
        /// Provides access to system column 'UNTERTYPID'.
        /// </summary>
        public readonly TableColumn UntertypID;

        /// <summary>
        /// Provides access to system column 'DETAILID'.
        /// </summary>
        public readonly TableColumn DetailID;

        /// <summary>
        /// Provides access to system column 'WARTUNGID'.
        /// </summary>
        public readonly TableColumn WartungID;

        /// <summary>
        /// Provides access to system column 'KOSTENTRAEGERID'.
        /// </summary>
        public readonly TableColumn KostentraegerID;

        /// <summary>
        /// Provides access to system column 'KOSTENSTELLEID'.
        /// </summary>
        public readonly TableColumn KostenstelleID;

        /// <summary>
        /// Provides access to system column 'ASERIENNUMMER'.
        /// </summary>
        public readonly TableColumn aSeriennummer;

        /// <summary>
        /// Provides access to system column 'ABEMERKUNG'.
        /// </summary>
        public readonly TableColumn aBemerkung;

        /// <summary>
        /// Provides access to system column 'ABEMERKUNGHISTORY'.
        /// </summary>
        public readonly TableColumn aBemerkunghistory;

        /// <summary>
        /// Provides access to system column 'LANGTEXTID'.
        /// </summary>
        public readonly TableColumn LangtextID;

        /// <summary>
        /// Provides access to system column 'FPLAUFZEITTAGEPROJAHR'.
        /// </summary>
        public readonly TableColumn fpLaufzeitTageProJahr;

        /// <summary>
        /// Provides access to system column 'FPRUESTENSTUNDENPROTAG'.
        /// </summary>
        public readonly TableColumn fpRuestenStundenProTag;

        /// <summary>
        /// Provides access to system column 'FPBEARBEITENSTUNDENPROTAG'.
        /// </summary>
        public readonly TableColumn fpBearbeitenStundenProTag;

        /// <summary>
        /// Provides access to system column 'FPFLAECHENBEDARF'.
        /// </summary>
        public readonly TableColumn fpFlaechenBedarf;

        /// <summary>
        /// Provides access to system column 'FPSTROMRUESTEN'.
        /// </summary>
        public readonly TableColumn fpStromRuesten;

        /// <summary>
        /// Provides access to system column 'FPSTROMBEARBEITEN'.
        /// </summary>
        public readonly TableColumn fpStromBearbeiten;

        /// <summary>
        /// Provides access to system column 'FPSONSTKOSTENSTUNDERUESTEN'.
        /// </summary>
        public readonly TableColumn fpSonstKostenStundeRuesten;

        /// <summary>
        /// Provides access to system column 'FPSONSTKOSTENSTUNDEBEARBEITEN'.
        /// </summary>
        public readonly TableColumn fpSonstKostenStundeBearbeiten;

        /// <summary>
        /// Provides access to system column 'FPSONSTKOSTENJAHR'.
        /// </summary>
        public readonly TableColumn fpSonstKostenJahr;

        /// <summary>
        /// Provides access to system column 'ANLAGENGUTID'.
        /// </summary>
        public readonly TableColumn AnlagenGutID;

        /// <summary>
        /// Provides access to system column 'FPINSTANDHALTUNGKOSTENJAHR'.
        /// </summary>
        public readonly TableColumn fpInstandhaltungKostenJahr;

        /// <summary>
        /// Provides access to system column 'NUTZUNGSDAUERKALKULATORISCH'.
        /// </summary>
        public readonly TableColumn NutzungsdauerKalkulatorisch;

        /// <summary>
        /// Provides access to system column 'NUTZUNGSDAUERBILANZIELL'.
        /// </summary>
        public readonly TableColumn NutzungsdauerBilanziell;

        /// <summary>
        /// Provides access to system column 'ANSCHAFFUNGSJAHR'.
        /// </summary>
        public readonly TableColumn Anschaffungsjahr;

        /// <summary>
        /// Provides access to system column 'FPANSCHAFFUNGSKOSTEN'.
        /// </summary>
        public readonly TableColumn fpAnschaffungskosten;

        /// <summary>
        /// Provides access to system column 'FPWIEDERBESCHAFFUNGSKOSTEN'.
        /// </summary>
        public readonly TableColumn fpWiederbeschaffungskosten;

        /// <summary>
        /// Provides access to system column 'FPSCHROTTWERT'.
        /// </summary>
        public readonly TableColumn fpSchrottwert;

        /// <summary>
        /// Provides access to system column 'FPZINSSATZ'.
        /// </summary>
        public readonly TableColumn fpZinssatz;

        /// <summary>
        /// Provides access to system column 'BARCHIV'.
        /// </summary>
        public readonly TableColumn bArchiv;

        /// <summary>
        /// Provides access to system column 'DATESTILLGELEGT'.
        /// </summary>
        public readonly TableColumn dateStillgelegt;

        /// <summary>
        /// Provides access to system column 'BLEITSTAND'.
        /// </summary>
        public readonly TableColumn bLeitstand;

        /// <summary>
        /// Creates the table with the given alias.
        /// </summary>
        public MaschineTable( string alias ) : base( "maschine", alias ) {
            // The key column is created first and then assigned to primaryKey, since primaryKey
            // must refer to an existing column instance of this table; autoInc marks the key as
            // generated by the database, so inserts should not supply MaschinenID.
            MaschinenID = new TableColumn( this, "MASCHINENID" );
            primaryKey = MaschinenID;
            autoInc = true;
            // Column names are passed with mixed casing exactly as given here; they are not
            // normalized in this constructor, so keep each spelling when editing.
            RessourcenHeaderID = new TableColumn( this, "RessourcenHeaderID" );
            SchichtModellSetID = new TableColumn( this, "SchichtModellSetID" );
            BildID = new TableColumn( this, "BILDID" );
            UntertypID = new TableColumn( this, "UNTERTYPID" );
            DetailID = new TableColumn( this, "DETAILID" );
            WartungID = new TableColumn( this, "WARTUNGID" );
            KostentraegerID = new TableColumn( this, "KOSTENTRAEGERID" );
            KostenstelleID = new TableColumn( this, "KOSTENSTELLEID" );
            // The columns from here on follow the naming prefixes of the schema, for example a for
            // text, fp for floating point, b for flags and date for dates; the field name keeps
            // the prefix so code and column stay aligned.
            aSeriennummer = new TableColumn( this, "ASERIENNUMMER" );
            aBemerkung = new TableColumn( this, "ABEMERKUNG" );
            aBemerkunghistory = new TableColumn( this, "ABEMERKUNGHISTORY" );
            LangtextID = new TableColumn( this, "LangtextID" );
            // The fp columns hold per-machine planning and cost figures that are stored as they
            // are; no value is derived in this class.
            fpLaufzeitTageProJahr = new TableColumn( this, "fpLaufzeitTageProJahr" );
            fpRuestenStundenProTag = new TableColumn( this, "fpRuestenStundenProTag" );
            fpBearbeitenStundenProTag = new TableColumn( this, "fpBearbeitenStundenProTag" );
            fpFlaechenBedarf = new TableColumn( this, "fpFlaechenBedarf" );
            fpStromRuesten = new TableColumn( this, "fpStromRuesten" );
            fpStromBearbeiten = new TableColumn( this, "fpStromBearbeiten" );
            fpSonstKostenStundeRuesten = new TableColumn( this, "fpSonstKostenStundeRuesten" );
            fpSonstKostenStundeBearbeiten = new TableColumn( this, "fpSonstKostenStundeBearbeiten" );
            fpSonstKostenJahr = new TableColumn( this, "fpSonstKostenJahr" );
            // The field is AnlagenGutID while the column string starts in lower case as
            // anlagenGutID; the field name and the column string are separate, so renaming one
            // does not change the other.
            AnlagenGutID = new TableColumn( this, "anlagenGutID" );
            fpInstandhaltungKostenJahr = new TableColumn( this, "fpInstandhaltungKostenJahr" );
            NutzungsdauerKalkulatorisch = new TableColumn( this, "NutzungsdauerKalkulatorisch" );
            NutzungsdauerBilanziell = new TableColumn( this, "NutzungsdauerBilanziell" );
            Anschaffungsjahr = new TableColumn( this, "Anschaffungsjahr" );
            fpAnschaffungskosten = new TableColumn( this, "fpAnschaffungskosten" );
            fpWiederbeschaffungskosten = new TableColumn( this, "fpWiederbeschaffungskosten" );
            fpSchrottwert = new TableColumn( this, "fpSchrottwert" );
            fpZinssatz = new TableColumn( this, "fpZinssatz" );
            // bArchiv and dateStillgelegt are separate columns, so archiving a machine and
            // recording its shutdown date are stored independently of each other.
            bArchiv = new TableColumn( this, "bArchiv" );
            dateStillgelegt = new TableColumn( this, "dateStillgelegt" );
            // Every readonly field must be assigned in this constructor; a field added above
            // without a matching line here stays null.
            bLeitstand = new TableColumn( this, "bLeitstand" );
        }
    }
}

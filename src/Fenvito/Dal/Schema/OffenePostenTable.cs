/*
 * Maps the offene_posten table, which has 46 columns, as a sealed Table subclass. The constructor
 * passes the fixed table name and a caller-chosen alias to the base class. It then builds a
 * TableColumn for every readonly field, each bound to this instance. The OPID column is created
 * first and set as the primary key with autoInc on. Three other schema classes here,
 * OpauslandszvTable, OpmahnungzuordnungTable and OpmeldedatensatzTable, each declare a column
 * under the same "OPID" name.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Sealed, and every column field below is readonly, so the table shape is fixed once the
    /// constructor returns.
    /// </summary>
    public sealed class OffenePostenTable : Table
    {

        /// <summary>
        /// The C# field is OpID, while the string passed at construction is "OPID"; code using this
        /// field gets the uppercase column name.
        /// </summary>
        public readonly TableColumn OpID;
        public readonly TableColumn BuchungID;
        public readonly TableColumn KundenID;
        public readonly TableColumn SachKontoID;
        public readonly TableColumn eOPTyp;
        public readonly TableColumn eStatus;
        public readonly TableColumn eZahlungsart;
        public readonly TableColumn eKontoArt;
        public readonly TableColumn aBelegNr1;
        public readonly TableColumn aBelegNr2;
        public readonly TableColumn dateBelegDatum;
        public readonly TableColumn dateErzeugt;
        public readonly TableColumn dateAusgleich;
        public readonly TableColumn dateFaelligmitSK2;
        public readonly TableColumn dateFaelligmitSK1;
        public readonly TableColumn dateFaelligohneSK;
        public readonly TableColumn fpSkontoBetrag2;
        public readonly TableColumn fpSkontoBetrag1;
        public readonly TableColumn fpUmsatzSoll;
        public readonly TableColumn fpUmsatzHaben;
        public readonly TableColumn fpRestbetragSoll;
        public readonly TableColumn fpRestbetragHaben;
        public readonly TableColumn dateNeuFaellig;
        public readonly TableColumn bMahnStatus;
        public readonly TableColumn MahnStufe;
        public readonly TableColumn dateLtzMahn;
        public readonly TableColumn fpZinsen;
        public readonly TableColumn bMahnVorschlag;
        public readonly TableColumn bStunden;
        public readonly TableColumn bZVEinzel;
        public readonly TableColumn bZVSammel;
        public readonly TableColumn fpZahlungsBetrag;
        public readonly TableColumn fpSkontoabzug;
        public readonly TableColumn bZahlungGesperrt;
        public readonly TableColumn bZusammenfassen;
        public readonly TableColumn BankVerbindungID;
        public readonly TableColumn aVerwZweck1;
        public readonly TableColumn aVerwZweck2;
        public readonly TableColumn aVerwZweck3;
        public readonly TableColumn aVerwZweck4;
        public readonly TableColumn fpKurs;
        public readonly TableColumn fpZahlungsKurs;
        public readonly TableColumn WaehrungID;
        public readonly TableColumn VersionHash;
        public readonly TableColumn bZahlungAusgeblendet;
        public readonly TableColumn SkontoSteuerschluessel;


        /// <summary>
        /// The alias parameter is the only thing a caller chooses; the table name "offene_posten"
        /// is fixed, so every instance names the same table under possibly different aliases.
        /// </summary>
        public OffenePostenTable(string alias) 
            : base("offene_posten", alias)
        { 
            // The string differs in case from the field name; only the string reaches TableColumn,
            // so keep "OPID" as written.
            OpID = new TableColumn(this, "OPID");
            // primaryKey is assigned after the column exists; moving this above the previous line
            // would store null.
            this.primaryKey = this.OpID;
            // autoInc is enabled together with the key and is not changed anywhere else in this
            // class.
            autoInc = true;

            // From here on each string equals its field name, and construction follows the
            // declaration order, which makes a missing or extra field easy to spot by comparing
            // the two lists.
            BuchungID = new TableColumn(this, "BuchungID");
            KundenID = new TableColumn(this, "KundenID");
            SachKontoID = new TableColumn(this, "SachKontoID");
            eOPTyp = new TableColumn(this, "eOPTyp");
            eStatus = new TableColumn(this, "eStatus");
            eZahlungsart = new TableColumn(this, "eZahlungsart");
            eKontoArt = new TableColumn(this, "eKontoArt");
            aBelegNr1 = new TableColumn(this, "aBelegNr1");
            aBelegNr2 = new TableColumn(this, "aBelegNr2");
            dateBelegDatum = new TableColumn(this, "dateBelegDatum");
            dateErzeugt = new TableColumn(this, "dateErzeugt");
            dateAusgleich = new TableColumn(this, "dateAusgleich");
            dateFaelligmitSK2 = new TableColumn(this, "dateFaelligmitSK2");
            dateFaelligmitSK1 = new TableColumn(this, "dateFaelligmitSK1");
            dateFaelligohneSK = new TableColumn(this, "dateFaelligohneSK");
            fpSkontoBetrag2 = new TableColumn(this, "fpSkontoBetrag2");
            fpSkontoBetrag1 = new TableColumn(this, "fpSkontoBetrag1");
            fpUmsatzSoll = new TableColumn(this, "fpUmsatzSoll");
            fpUmsatzHaben = new TableColumn(this, "fpUmsatzHaben");
            fpRestbetragSoll = new TableColumn(this, "fpRestbetragSoll");
            fpRestbetragHaben = new TableColumn(this, "fpRestbetragHaben");
            dateNeuFaellig = new TableColumn(this, "dateNeuFaellig");
            bMahnStatus = new TableColumn(this, "bMahnStatus");
            MahnStufe = new TableColumn(this, "MahnStufe");
            dateLtzMahn = new TableColumn(this, "dateLtzMahn");
            fpZinsen = new TableColumn(this, "fpZinsen");
            bMahnVorschlag = new TableColumn(this, "bMahnVorschlag");
            bStunden = new TableColumn(this, "bStunden");
            bZVEinzel = new TableColumn(this, "bZVEinzel");
            bZVSammel = new TableColumn(this, "bZVSammel");
            fpZahlungsBetrag = new TableColumn(this, "fpZahlungsBetrag");
            fpSkontoabzug = new TableColumn(this, "fpSkontoabzug");
            bZahlungGesperrt = new TableColumn(this, "bZahlungGesperrt");
            bZusammenfassen = new TableColumn(this, "bZusammenfassen");
            BankVerbindungID = new TableColumn(this, "BankVerbindungID");
            aVerwZweck1 = new TableColumn(this, "aVerwZweck1");
            aVerwZweck2 = new TableColumn(this, "aVerwZweck2");
            aVerwZweck3 = new TableColumn(this, "aVerwZweck3");
            aVerwZweck4 = new TableColumn(this, "aVerwZweck4");
            fpKurs = new TableColumn(this, "fpKurs");
            fpZahlungsKurs = new TableColumn(this, "fpZahlungsKurs");
            WaehrungID = new TableColumn(this, "WaehrungID");
            VersionHash = new TableColumn(this, "VersionHash");
            bZahlungAusgeblendet = new TableColumn(this, "bZahlungAusgeblendet");
            // This is the last of the 46 columns; a new column needs both a readonly field above
            // and an assignment here, since a readonly field can only be set in the constructor.
            SkontoSteuerschluessel = new TableColumn(this, "SkontoSteuerschluessel");
        }
    }
}

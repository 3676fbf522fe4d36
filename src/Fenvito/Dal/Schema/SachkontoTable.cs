/*
 * Maps the sachkonto table, the widest in this folder with 49 columns. The constructor passes name
 * and alias to Table and creates one TableColumn per field, bound to this instance. It also
 * registers SachKontoID as the primary key with autoInc set. The class only names columns and
 * computes nothing from the period, year and prior-year figures it lists.
 */
using DatabaseLibrary.Dal;


namespace Fenvito.Dal.Schema
{
    public sealed class SachkontoTable : Table
    {

        /// <summary>
        /// The fields are declared in the same order as the constructor assigns them, which makes a
        /// field left without an assignment easy to spot.
        /// </summary>
        public readonly TableColumn SachKontoID;
        public readonly TableColumn Nummer;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn eFunktion;
        public readonly TableColumn KontoKlasse;
        /// <summary>
        /// bWa is the only field in this class whose column string differs from the field name.
        /// </summary>
        public readonly TableColumn bWa;
        public readonly TableColumn GuV;
        public readonly TableColumn Bilanz1;
        public readonly TableColumn Bilanz2;
        public readonly TableColumn Bilanz3;
        public readonly TableColumn Bilanz4;
        public readonly TableColumn StSchl;
        public readonly TableColumn bDatevsperre;
        public readonly TableColumn bSperre;
        public readonly TableColumn bKST;
        public readonly TableColumn bKassekonto;
        public readonly TableColumn bOPKonto;
        public readonly TableColumn bSaldouebernahme;
        public readonly TableColumn bUSTVA;
        /// <summary>
        /// The turnover, carry-forward and plan figures each have their own column, and this class
        /// keeps no relation between them.
        /// </summary>
        public readonly TableColumn fpUmsatzHabenAktPeriode;
        public readonly TableColumn fpUmsatzSollAktPeriode;
        public readonly TableColumn fpUmsatzSollJahr;
        public readonly TableColumn fpUmsatzHabenJahr;
        public readonly TableColumn fpUmsatzHabenVorjahr;
        public readonly TableColumn fpUmsatzSollVorjahr;
        public readonly TableColumn fpUmsatzHaben2Vorjahr;
        public readonly TableColumn fpUmsatzSoll2Vorjahr;
        public readonly TableColumn fpVortrag;
        public readonly TableColumn fpVortragVorjahr;
        /// <summary>
        /// fpVortrag2VorJahr has a capital J, unlike the other 2Vorjahr fields, and its column
        /// string is spelled the same way.
        /// </summary>
        public readonly TableColumn fpVortrag2VorJahr;
        public readonly TableColumn fpUmsatzSollVorperiode;
        public readonly TableColumn fpUmsatzHabenVorperiode;
        public readonly TableColumn fpSaldo2Vorjahr;
        public readonly TableColumn fpUmsatzSollFolgeperiode;
        public readonly TableColumn fpUmsatzHabenFolgeperiode;
        public readonly TableColumn fpUmsatzSollLMVorjahr;
        public readonly TableColumn fpUmsatzHabenLMVorjahr;
        /// <summary>
        /// VersionHash also appears under the same column name in RessourcenheaderTable and
        /// SchichtmodellTable.
        /// </summary>
        public readonly TableColumn VersionHash;
        public readonly TableColumn fpPlanMonat;
        public readonly TableColumn fpPlanJahr;
        public readonly TableColumn bDatevAusgelagert;
        public readonly TableColumn bDatevAutomatikkonto;
        /// <summary>
        /// SKRNummer uses the same column string as SachkontenrahmennamenTable.SKRNummer.
        /// </summary>
        public readonly TableColumn SKRNummer;
        public readonly TableColumn KategorieID;
        public readonly TableColumn Jahr;
        /// <summary>
        /// SubSachKontoID, FolgeVStSachKontoID and FolgeMwStSachKontoID are plain columns; this
        /// class declares no link between them and SachKontoID.
        /// </summary>
        public readonly TableColumn SubSachKontoID;
        public readonly TableColumn bFolgebuchung;
        public readonly TableColumn FolgeVStSachKontoID;
        public readonly TableColumn FolgeMwStSachKontoID;

        public SachkontoTable(string alias)
          : base("sachkonto", alias)
        {

            this.SachKontoID = new TableColumn(this, "SachKontoID");
            // The key column has to exist before it is registered, so primaryKey and autoInc come
            // right after SachKontoID is created.
            this.primaryKey = this.SachKontoID;
            this.autoInc = true;
            this.Nummer = new TableColumn(this, "Nummer");
            this.aBezeichnung = new TableColumn(this, "aBezeichnung");
            this.eFunktion = new TableColumn(this, "eFunktion");
            this.KontoKlasse = new TableColumn(this, "KontoKlasse");
            // The column string "BWA" is passed as written, independent of the field name bWa.
            this.bWa = new TableColumn(this, "BWA");
            this.GuV = new TableColumn(this, "GuV");
            this.Bilanz1 = new TableColumn(this, "Bilanz1");
            this.Bilanz2 = new TableColumn(this, "Bilanz2");
            this.Bilanz3 = new TableColumn(this, "Bilanz3");
            this.Bilanz4 = new TableColumn(this, "Bilanz4");
            this.StSchl = new TableColumn(this, "StSchl");
            this.bDatevsperre = new TableColumn(this, "bDatevsperre");
            this.bSperre = new TableColumn(this, "bSperre");
            this.bKST = new TableColumn(this, "bKST");
            this.bKassekonto = new TableColumn(this, "bKassekonto");
            this.bOPKonto = new TableColumn(this, "bOPKonto");
            this.bSaldouebernahme = new TableColumn(this, "bSaldouebernahme");
            this.bUSTVA = new TableColumn(this, "bUSTVA");
            this.fpUmsatzHabenAktPeriode = new TableColumn(this, "fpUmsatzHabenAktPeriode");
            this.fpUmsatzSollAktPeriode = new TableColumn(this, "fpUmsatzSollAktPeriode");
            this.fpUmsatzSollJahr = new TableColumn(this, "fpUmsatzSollJahr");
            this.fpUmsatzHabenJahr = new TableColumn(this, "fpUmsatzHabenJahr");
            this.fpUmsatzHabenVorjahr = new TableColumn(this, "fpUmsatzHabenVorjahr");
            this.fpUmsatzSollVorjahr = new TableColumn(this, "fpUmsatzSollVorjahr");
            this.fpUmsatzHaben2Vorjahr = new TableColumn(this, "fpUmsatzHaben2Vorjahr");
            this.fpUmsatzSoll2Vorjahr = new TableColumn(this, "fpUmsatzSoll2Vorjahr");
            this.fpVortrag = new TableColumn(this, "fpVortrag");
            this.fpVortragVorjahr = new TableColumn(this, "fpVortragVorjahr");
            this.fpVortrag2VorJahr = new TableColumn(this, "fpVortrag2VorJahr");
            this.fpUmsatzSollVorperiode = new TableColumn(this, "fpUmsatzSollVorperiode");
            this.fpUmsatzHabenVorperiode = new TableColumn(this, "fpUmsatzHabenVorperiode");
            this.fpSaldo2Vorjahr = new TableColumn(this, "fpSaldo2Vorjahr");
            this.fpUmsatzSollFolgeperiode = new TableColumn(this, "fpUmsatzSollFolgeperiode");
            this.fpUmsatzHabenFolgeperiode = new TableColumn(this, "fpUmsatzHabenFolgeperiode");
            this.fpUmsatzSollLMVorjahr = new TableColumn(this, "fpUmsatzSollLMVorjahr");
            this.fpUmsatzHabenLMVorjahr = new TableColumn(this, "fpUmsatzHabenLMVorjahr");
            this.VersionHash = new TableColumn(this, "VersionHash");
            this.fpPlanMonat = new TableColumn(this, "fpPlanMonat");
            this.fpPlanJahr = new TableColumn(this, "fpPlanJahr");
            this.bDatevAusgelagert = new TableColumn(this, "bDatevAusgelagert");
            this.bDatevAutomatikkonto = new TableColumn(this, "bDatevAutomatikkonto");
            this.SKRNummer = new TableColumn(this, "SKRNummer");
            this.KategorieID = new TableColumn(this, "KategorieID");
            this.Jahr = new TableColumn(this, "Jahr");
            this.SubSachKontoID = new TableColumn(this, "SubSachKontoID");
            this.bFolgebuchung = new TableColumn(this, "bFolgebuchung");
            this.FolgeVStSachKontoID = new TableColumn(this, "FolgeVStSachKontoID");
            // This is the last assignment, and each of the 49 fields declared above has exactly
            // one assignment in this constructor.
            this.FolgeMwStSachKontoID = new TableColumn(this, "FolgeMwStSachKontoID");
        }
    }
}

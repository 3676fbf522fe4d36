/*
 * Describes the leiharbeiter table to the data layer: the constructor creates one TableColumn per
 * column and stores each in a readonly field that other code can reference. LeihArbID is stored as
 * primaryKey with autoInc set. The remaining fields are plain columns: many IDs of other records,
 * then names, contact numbers, dates, rates and flags. Every column object is made with this
 * instance as its owner, so each instance, with its own alias, has its own set of columns.
 */
using DatabaseLibrary.Dal;
namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Adding a column takes two steps: a field below and a matching line in the constructor.
    /// Without the constructor line the readonly field stays null, since it cannot be assigned
    /// anywhere else.
    /// </summary>
    public sealed class LeiharbeiterTable : Table
    {
        /// <summary>
        /// Key column of the table, and the object that primaryKey refers to once the constructor
        /// has run.
        /// </summary>
        public readonly TableColumn LeihArbID;
        public readonly TableColumn Nummer;
        public readonly TableColumn PersBildID;
        public readonly TableColumn TitelID;
        public readonly TableColumn AnredeID;
        public readonly TableColumn PersGrupID;
        public readonly TableColumn AnschriftID;
        public readonly TableColumn AusGrundID;
        public readonly TableColumn FunkID;
        public readonly TableColumn AbtID;
        public readonly TableColumn SprachID;
        public readonly TableColumn KostenstelleID;
        public readonly TableColumn KostentraegerID;
        public readonly TableColumn SchichtModellID;
        public readonly TableColumn SchichtModellSetID;
        public readonly TableColumn BetriebskalenderID;
        public readonly TableColumn KSatzEinheitID;
        public readonly TableColumn LieferantID;
        public readonly TableColumn PMonatsabschlussID;
        public readonly TableColumn UJahresabschlussID;
        public readonly TableColumn aLieferantNummer;
        public readonly TableColumn aVName;
        public readonly TableColumn aName;
        public readonly TableColumn Matchcode;
        public readonly TableColumn aVorw;
        public readonly TableColumn aTel;
        public readonly TableColumn aFaxVorw;
        public readonly TableColumn aFax;
        public readonly TableColumn aPagerVorw;
        public readonly TableColumn aPager;
        public readonly TableColumn aHandyVorw;
        public readonly TableColumn aHandy;
        public readonly TableColumn aEMail;
        public readonly TableColumn aWeb;
        public readonly TableColumn aPrivTelVorw;
        public readonly TableColumn aPrivTel;
        public readonly TableColumn aPrivFaxVorw;
        public readonly TableColumn aPrivFax;
        public readonly TableColumn aPrivHandyVorw;
        public readonly TableColumn aPrivHandy;
        public readonly TableColumn aPrivPagerVorw;
        public readonly TableColumn aPrivPager;
        public readonly TableColumn aPrivEMail;
        /// <summary>
        /// The field is named SozialversNr, but its column string is sozialvers_nr. When matching
        /// against SQL, search for the string in the constructor, not for the field name.
        /// </summary>
        public readonly TableColumn SozialversNr;
        public readonly TableColumn aText;
        public readonly TableColumn dateAustritt;
        public readonly TableColumn dateEintritt;
        public readonly TableColumn fpKostensatz;
        public readonly TableColumn fpUeberstunden;
        public readonly TableColumn bNochaktiv;
        public readonly TableColumn bPPS;
        public readonly TableColumn VersionHash;
        public readonly TableColumn BereichID;
        public readonly TableColumn eDokArt;
        public readonly TableColumn DokNr;
        public readonly TableColumn SteuerID;
        /// <summary>
        /// The fixed table name leiharbeiter goes to the base together with the alias supplied by
        /// the caller. The columns created below then take this instance as their owner.
        /// </summary>
        public LeiharbeiterTable(string alias) : base("leiharbeiter", alias)
        {
            LeihArbID = new TableColumn(this, "LeihArbID");
            // Must follow the assignment above: before it LeihArbID is still null, and primaryKey
            // would keep that null.
            primaryKey = LeihArbID;
            autoInc = true;
            // Apart from sozialvers_nr, every column string in this constructor matches its field
            // name exactly, in the same case. Keep field and string in step when renaming either
            // one.
            Nummer = new TableColumn(this, "Nummer");
            PersBildID = new TableColumn(this, "PersBildID");
            TitelID = new TableColumn(this, "TitelID");
            AnredeID = new TableColumn(this, "AnredeID");
            PersGrupID = new TableColumn(this, "PersGrupID");
            AnschriftID = new TableColumn(this, "AnschriftID");
            AusGrundID = new TableColumn(this, "AusGrundID");
            FunkID = new TableColumn(this, "FunkID");
            AbtID = new TableColumn(this, "AbtID");
            SprachID = new TableColumn(this, "SprachID");
            KostenstelleID = new TableColumn(this, "KostenstelleID");
            KostentraegerID = new TableColumn(this, "KostentraegerID");
            SchichtModellID = new TableColumn(this, "SchichtModellID");
            SchichtModellSetID = new TableColumn(this, "SchichtModellSetID");
            BetriebskalenderID = new TableColumn(this, "BetriebskalenderID");
            KSatzEinheitID = new TableColumn(this, "KSatzEinheitID");
            // LieferantID and the other ID columns above are created as plain TableColumn objects.
            // Nothing in this class links them to another table.
            LieferantID = new TableColumn(this, "LieferantID");
            PMonatsabschlussID = new TableColumn(this, "PMonatsabschlussID");
            UJahresabschlussID = new TableColumn(this, "UJahresabschlussID");
            aLieferantNummer = new TableColumn(this, "aLieferantNummer");
            aVName = new TableColumn(this, "aVName");
            aName = new TableColumn(this, "aName");
            Matchcode = new TableColumn(this, "Matchcode");
            aVorw = new TableColumn(this, "aVorw");
            aTel = new TableColumn(this, "aTel");
            aFaxVorw = new TableColumn(this, "aFaxVorw");
            aFax = new TableColumn(this, "aFax");
            aPagerVorw = new TableColumn(this, "aPagerVorw");
            aPager = new TableColumn(this, "aPager");
            aHandyVorw = new TableColumn(this, "aHandyVorw");
            aHandy = new TableColumn(this, "aHandy");
            aEMail = new TableColumn(this, "aEMail");
            aWeb = new TableColumn(this, "aWeb");
            aPrivTelVorw = new TableColumn(this, "aPrivTelVorw");
            aPrivTel = new TableColumn(this, "aPrivTel");
            aPrivFaxVorw = new TableColumn(this, "aPrivFaxVorw");
            aPrivFax = new TableColumn(this, "aPrivFax");
            aPrivHandyVorw = new TableColumn(this, "aPrivHandyVorw");
            aPrivHandy = new TableColumn(this, "aPrivHandy");
            aPrivPagerVorw = new TableColumn(this, "aPrivPagerVorw");
            aPrivPager = new TableColumn(this, "aPrivPager");
            aPrivEMail = new TableColumn(this, "aPrivEMail");
            // This is the one column string here that differs from its field: it is lower case and
            // contains an underscore.
            SozialversNr = new TableColumn(this, "sozialvers_nr");
            aText = new TableColumn(this, "aText");
            dateAustritt = new TableColumn(this, "dateAustritt");
            dateEintritt = new TableColumn(this, "dateEintritt");
            fpKostensatz = new TableColumn(this, "fpKostensatz");
            fpUeberstunden = new TableColumn(this, "fpUeberstunden");
            bNochaktiv = new TableColumn(this, "bNochaktiv");
            bPPS = new TableColumn(this, "bPPS");
            // VersionHash is created like any other column; this class gives it no special role.
            VersionHash = new TableColumn(this, "VersionHash");
            BereichID = new TableColumn(this, "BereichID");
            eDokArt = new TableColumn(this, "eDokArt");
            DokNr = new TableColumn(this, "DokNr");
            SteuerID = new TableColumn(this, "SteuerID");
        }
    }
}

/*
 * Maps the ansprechpartner table, the widest table in this namespace. All 47 readonly fields get a
 * TableColumn owned by this instance and are created in the order they are declared. Each field
 * name matches its column string exactly. AnspID is set as the primary key and marked
 * auto-incremented. The fixed table name and the caller's alias go to the Table base constructor.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class AnsprechpartnerTable : Table
    {
        public readonly TableColumn    AnspID;
        public readonly TableColumn    KundenID;
        public readonly TableColumn    SprachID;
        public readonly TableColumn    AnschriftID;
        public readonly TableColumn    AnredeID;
        public readonly TableColumn    TitelID;
        public readonly TableColumn    PersID;
        public readonly TableColumn    dateGeburtstag;
        public readonly TableColumn    aFirmBez1;
        public readonly TableColumn    aFirmBez2;
        public readonly TableColumn    aFirmBez3;
        public readonly TableColumn    aVName;
        public readonly TableColumn    aName;
        public readonly TableColumn    aVorw;
        public readonly TableColumn    aTelefon;
        public readonly TableColumn    aHandyVorw;
        public readonly TableColumn    aHandy;
        public readonly TableColumn    aFaxVorw;
        public readonly TableColumn    aFax;
        public readonly TableColumn    aEMail;
        public readonly TableColumn    aFunktion;
        public readonly TableColumn    aNotizen;
        public readonly TableColumn    bGutschrift;
        public readonly TableColumn    bLieferschein;
        public readonly TableColumn    bRueckgabe;
        public readonly TableColumn    bRechnung;
        public readonly TableColumn    bAngebot;
        public readonly TableColumn    bAuftrag;
        public readonly TableColumn    bVersandInfo;
        public readonly TableColumn    bMahnung;
        public readonly TableColumn    bPost;
        public readonly TableColumn    bPostSperre;
        public readonly TableColumn    bMailSperre;
        public readonly TableColumn    bFaxSperre;
        public readonly TableColumn    bPerFax;
        public readonly TableColumn    bPerEmail;
        public readonly TableColumn    Nummer;
        public readonly TableColumn    bEigeneAnschrift;
        public readonly TableColumn    bArchiviert;
        public readonly TableColumn    aVDAcode;
        public readonly TableColumn    aFrachtPLZ;
        public readonly TableColumn    aFrachtFPZ;
        public readonly TableColumn    aFrachtStrasse;
        public readonly TableColumn    aFrachtHausNr;
        public readonly TableColumn    eRechnungsversand;
        public readonly TableColumn    bBeistellung;
        public readonly TableColumn    aVDAzusatzdaten;

        /// <summary>
        /// The alias is the only input. Constructing the class twice with different aliases gives
        /// two independent sets of column objects for the same table name.
        /// </summary>
        public AnsprechpartnerTable(string alias)
            : base("ansprechpartner", alias)
        {
            // primaryKey is assigned right after this line because it must point at the
            // TableColumn object already stored in AnspID. If the order were swapped, it would
            // point at null.
            this.AnspID = new TableColumn(this, "AnspID");
            primaryKey = this.AnspID;
            // autoInc is a table-level setting made once here. It sits between the key column and
            // the remaining columns but has no effect on how they are created.
            this.autoInc = true;
            // KundenID, SprachID, AnschriftID, AnredeID, TitelID and PersID are plain columns to
            // this class. AnschriftID and AnredeID share their names with the primary keys of
            // AnschriftTable and AnredeTable, and PersID also appears in AnwesenheitTable. Nothing
            // here ties these columns together, so queries have to pair them explicitly.
            this.KundenID = new TableColumn(this, "KundenID");
            this.SprachID = new TableColumn(this, "SprachID");
            this.AnschriftID = new TableColumn(this, "AnschriftID");
            this.AnredeID = new TableColumn(this, "AnredeID");
            this.TitelID = new TableColumn(this, "TitelID");
            this.PersID = new TableColumn(this, "PersID");
            this.dateGeburtstag = new TableColumn(this, "dateGeburtstag");
            this.aFirmBez1 = new TableColumn(this, "aFirmBez1");
            this.aFirmBez2 = new TableColumn(this, "aFirmBez2");
            this.aFirmBez3 = new TableColumn(this, "aFirmBez3");
            this.aVName = new TableColumn(this, "aVName");
            this.aName = new TableColumn(this, "aName");
            this.aVorw = new TableColumn(this, "aVorw");
            this.aTelefon = new TableColumn(this, "aTelefon");
            this.aHandyVorw = new TableColumn(this, "aHandyVorw");
            this.aHandy = new TableColumn(this, "aHandy");
            this.aFaxVorw = new TableColumn(this, "aFaxVorw");
            this.aFax = new TableColumn(this, "aFax");
            this.aEMail = new TableColumn(this, "aEMail");
            this.aFunktion = new TableColumn(this, "aFunktion");
            this.aNotizen = new TableColumn(this, "aNotizen");
            // The run of b-prefixed columns from here on is created in declaration order, one
            // TableColumn each. Adding a column here needs both a new readonly field above and a
            // matching line in this constructor, or the field stays null.
            this.bGutschrift = new TableColumn(this, "bGutschrift");
            this.bLieferschein = new TableColumn(this, "bLieferschein");
            this.bRueckgabe = new TableColumn(this, "bRueckgabe");
            this.bRechnung = new TableColumn(this, "bRechnung");
            this.bAngebot = new TableColumn(this, "bAngebot");
            this.bAuftrag = new TableColumn(this, "bAuftrag");
            this.bVersandInfo = new TableColumn(this, "bVersandInfo");
            this.bMahnung = new TableColumn(this, "bMahnung");
            this.bPost = new TableColumn(this, "bPost");
            this.bPostSperre = new TableColumn(this, "bPostSperre");
            this.bMailSperre = new TableColumn(this, "bMailSperre");
            this.bFaxSperre = new TableColumn(this, "bFaxSperre");
            this.bPerFax = new TableColumn(this, "bPerFax");
            this.bPerEmail = new TableColumn(this, "bPerEmail");
            // Nummer is created here, after the bPerEmail column, rather than next to the ID
            // columns. This keeps the constructor in the same order as the field list.
            this.Nummer = new TableColumn(this, "Nummer");
            this.bEigeneAnschrift = new TableColumn(this, "bEigeneAnschrift");
            this.bArchiviert = new TableColumn(this, "bArchiviert");
            this.aVDAcode = new TableColumn(this, "aVDAcode");
            this.aFrachtPLZ = new TableColumn(this, "aFrachtPLZ");
            this.aFrachtFPZ = new TableColumn(this, "aFrachtFPZ");
            this.aFrachtStrasse = new TableColumn(this, "aFrachtStrasse");
            this.aFrachtHausNr = new TableColumn(this, "aFrachtHausNr");
            this.eRechnungsversand = new TableColumn(this, "eRechnungsversand");
            this.bBeistellung = new TableColumn(this, "bBeistellung");
            // This is the last of the 47 columns. Any column added after it must still be created
            // inside this constructor, because readonly fields cannot be assigned anywhere else.
            this.aVDAzusatzdaten = new TableColumn(this, "aVDAzusatzdaten");
        }
    }
}

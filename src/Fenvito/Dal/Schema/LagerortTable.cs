/*
 * Maps the lagerort table. The constructor forwards the table name and alias to the Table base and
 * creates one TableColumn per column, tied to this instance. It marks LagerOrtID as primaryKey and
 * sets autoInc. Query code reaches the columns through the readonly fields, which cannot be
 * reassigned after construction.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class LagerortTable : Table
    {
        public readonly TableColumn LagerOrtID;
        public readonly TableColumn PersIDSachbearbeiter;
        public readonly TableColumn AnschriftID;
        public readonly TableColumn aNummer;
        public readonly TableColumn aBez;
        public readonly TableColumn aNotizen;
        public readonly TableColumn Durchlaufzeit;
        public readonly TableColumn LetzteLagerBewegung;
        public readonly TableColumn AngelegtAm;
        public readonly TableColumn bLagerSperre;
        public readonly TableColumn LagerWert;
        public readonly TableColumn aPostfach;
        public readonly TableColumn aEmail;
        public readonly TableColumn aFax;
        public readonly TableColumn aTel;
        public readonly TableColumn aVorw;
        public readonly TableColumn aMobil;
        public readonly TableColumn aMobilvorw;
        public readonly TableColumn VersionHash;
        public readonly TableColumn eTyp;
        public readonly TableColumn bBedarfsliste;

        /// <summary>
        /// Each alias gets its own instance and its own TableColumn objects, so two aliases of
        /// lagerort never share column objects.
        /// </summary>
        public LagerortTable(string alias)
            : base("lagerort", alias)
        {
            LagerOrtID = new TableColumn(this, "LagerOrtID");
            // primaryKey refers to the column created just above. If this line came first, it
            // would hold null.
            primaryKey = LagerOrtID;
            autoInc = true;
            PersIDSachbearbeiter = new TableColumn(this, "PersIDSachbearbeiter");
            AnschriftID = new TableColumn(this, "AnschriftID");
            aNummer = new TableColumn(this, "aNummer");
            aBez = new TableColumn(this, "aBez");
            aNotizen = new TableColumn(this, "aNotizen");
            Durchlaufzeit = new TableColumn(this, "Durchlaufzeit");
            // The strings for LetzteLagerBewegung and AngelegtAm start lower-case while the fields
            // start upper-case. TableColumn receives the string, so renaming these fields leaves
            // the mapped columns unchanged.
            LetzteLagerBewegung = new TableColumn(this, "letzteLagerBewegung");
            AngelegtAm = new TableColumn(this, "angelegtAm");
            bLagerSperre = new TableColumn(this, "bLagerSperre");
            LagerWert = new TableColumn(this, "LagerWert");
            aPostfach = new TableColumn(this, "aPostfach");
            aEmail = new TableColumn(this, "aEmail");
            aFax = new TableColumn(this, "aFax");
            aTel = new TableColumn(this, "aTel");
            aVorw = new TableColumn(this, "aVorw");
            aMobil = new TableColumn(this, "aMobil");
            aMobilvorw = new TableColumn(this, "aMobilvorw");
            VersionHash = new TableColumn(this, "VersionHash");
            eTyp = new TableColumn(this, "eTyp");
            bBedarfsliste = new TableColumn(this, "bBedarfsliste");
        }
    }
}

/*
 * Describes the skripte table for the data layer, keyed on the auto-increment SKRIPTID column. The
 * constructor passes the fixed table name and the caller's alias to Table. It then builds each
 * TableColumn with this table as its owner, so every column instance belongs to the one table
 * alias it was created for. The fields are readonly, so the set of columns is fixed once the
 * constructor returns.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class SkripteTable : Table
    {
        public SkripteTable(string alias)
            : base("skripte", alias)
        {
            // Column names are verbatim strings used exactly as written. The columns up to
            // VERSIONHASH are upper case, while bfolgebelegeanlegen and the columns after it keep
            // mixed case.
            SkriptID = new TableColumn(this, @"SKRIPTID");
            // This is set only after SkriptID exists; if it came earlier, primaryKey would receive
            // null.
            primaryKey = SkriptID;
            autoInc = true;
            ProfilID = new TableColumn(this, @"PROFILID");
            aArt = new TableColumn(this, @"AART");
            aCodierung = new TableColumn(this, @"ACODIERUNG");
            aKommentar = new TableColumn(this, @"AKOMMENTAR");
            Trennzeichen = new TableColumn(this, @"TRENNZEICHEN");
            Zusatztrennzeichen = new TableColumn(this, @"ZUSATZTRENNZEICHEN");
            Startindex = new TableColumn(this, @"STARTINDEX");
            aDateityp = new TableColumn(this, @"ADATEITYP");
            aTransferpfad = new TableColumn(this, @"ATRANSFERPFAD");
            aNummer = new TableColumn(this, @"ANUMMER");
            aFunktionen = new TableColumn(this, @"AFUNKTIONEN");
            Versionhash = new TableColumn(this, @"VERSIONHASH");
            // The field name starts with an upper-case B, but the string passed to TableColumn is
            // all lower case; the two differ, and the string is what the column is given.
            Bfolgebelegeanlegen = new TableColumn(this, @"bfolgebelegeanlegen");
            aLangtextpfad = new TableColumn(this, @"aLangtextpfad");
            bFunktionAktiviert = new TableColumn(this, @"bFunktionAktiviert");
            bSkriptImportieren = new TableColumn(this, @"bSkriptImportieren");
            // bTrimmen is the last column. A new column needs both a readonly field below and a
            // line here, because readonly fields can only be set in a constructor or an
            // initializer.
            bTrimmen = new TableColumn(this, @"bTrimmen");
        }

        public readonly TableColumn SkriptID;
        public readonly TableColumn ProfilID;
        public readonly TableColumn aArt;
        public readonly TableColumn aCodierung;
        public readonly TableColumn aKommentar;
        public readonly TableColumn Trennzeichen;
        public readonly TableColumn Zusatztrennzeichen;
        public readonly TableColumn Startindex;
        public readonly TableColumn aDateityp;
        public readonly TableColumn aTransferpfad;
        public readonly TableColumn aNummer;
        public readonly TableColumn aFunktionen;
        public readonly TableColumn Versionhash;
        public readonly TableColumn Bfolgebelegeanlegen;
        public readonly TableColumn aLangtextpfad;
        public readonly TableColumn bFunktionAktiviert;
        public readonly TableColumn bSkriptImportieren;
        public readonly TableColumn bTrimmen;
    }
}

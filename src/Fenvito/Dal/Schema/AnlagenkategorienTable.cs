/*
 * Maps the anlagenkategorien table for the DatabaseLibrary data layer. The constructor creates one
 * TableColumn per column, each bound to this instance, and keeps it in a readonly field so callers
 * name columns by field rather than by string. KategorieID becomes the primary key and is marked
 * auto-incremented.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class AnlagenkategorienTable : Table
    {
        public readonly TableColumn    KategorieID;
        public readonly TableColumn    KategorieNr;
        public readonly TableColumn    aKategorieName;
        public readonly TableColumn    bDefault;
        public readonly TableColumn    Lft;
        public readonly TableColumn    Rgt;
        public readonly TableColumn    Root;
        public readonly TableColumn    AnlageKontoID;
        public readonly TableColumn    AbschrKontoID;
        public readonly TableColumn    VersionHash;

        public AnlagenkategorienTable(string alias)
            : base("anlagenkategorien", alias)
        {
            this.KategorieID = new TableColumn(this, "KategorieID");
            // primaryKey holds the same TableColumn object as KategorieID, so it has to be set
            // after that field is created; placed earlier, it would receive null.
            primaryKey = this.KategorieID;
            this.autoInc = true;
            this.KategorieNr = new TableColumn(this, "KategorieNr");
            this.aKategorieName = new TableColumn(this, "aKategorieName");
            this.bDefault = new TableColumn(this, "bDefault");
            // The strings passed here are the column names; they differ in case from the field
            // names Lft, Rgt and Root.
            this.Lft = new TableColumn(this, "lft");
            this.Rgt = new TableColumn(this, "rgt");
            this.Root = new TableColumn(this, "root");
            this.AnlageKontoID = new TableColumn(this, "AnlageKontoID");
            this.AbschrKontoID = new TableColumn(this, "AbschrKontoID");
            this.VersionHash = new TableColumn(this, "VersionHash");
        }
    }
}

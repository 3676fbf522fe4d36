/*
 * Maps the "laufendenummern" table to nine column handles, all created in the constructor and
 * bound to this instance, with the caller's alias passed to the base class. aBez is the primary
 * key, and autoInc is never assigned here, so this table is not flagged as auto-incrementing.
 */
using database = DatabaseLibrary.Dal.Database;
using table = DatabaseLibrary.Dal.Table;
using tableColumn = DatabaseLibrary.Dal.TableColumn;

namespace Fenvito.Dal.Schema
{
    public sealed class LaufendenummernTable : table
    {
        public readonly tableColumn aBez ;
        public readonly tableColumn aBeschreibung ;
        public readonly tableColumn aWert ;
        public readonly tableColumn bAlpha ;
        public readonly tableColumn bAllowAlpha ;
        public readonly tableColumn Maxlen ;
        public readonly tableColumn eTyp ;
        public readonly tableColumn eKategorie ;
        public readonly tableColumn Nummernindex ;

        public LaufendenummernTable(string alias) : base("laufendenummern", alias)
        {
            this.aBez = new tableColumn(this, "aBez");
            // Set directly after aBez is created, so primaryKey is never given the unset field.
            this.primaryKey = aBez;
            this.aBeschreibung = new tableColumn(this, "aBeschreibung");
            this.aWert = new tableColumn(this, "aWert");
            this.bAlpha = new tableColumn(this, "bAlpha");
            this.bAllowAlpha = new tableColumn(this, "bAllowAlpha");
            // Maxlen and Nummernindex are stored under the lowercase names "maxlen" and
            // "nummernindex"; queries see the literal, not the field name.
            this.Maxlen = new tableColumn(this, "maxlen");
            this.eTyp = new tableColumn(this, "eTyp");
            this.eKategorie = new tableColumn(this, "eKategorie");
            this.Nummernindex = new tableColumn(this, "nummernindex");
        }
    }
}

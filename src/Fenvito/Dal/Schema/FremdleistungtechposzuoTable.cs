/*
 * Defines the "fremdleistungtechposzuo" table as a Table subclass with eight readonly columns.
 * ZuordnungID is set as the auto-increment primaryKey immediately after it is constructed.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class FremdleistungtechposzuoTable : Table
    {
        public readonly TableColumn ZuordnungID;
        public readonly TableColumn aArtikelNummer;
        public readonly TableColumn aArtikelBezeichnung;
        public readonly TableColumn aArtikelBemerkung;
        public readonly TableColumn TechPosID;
        public readonly TableColumn aArtikelBezeichnung2;
        public readonly TableColumn Beistellwert;
        public readonly TableColumn bTechnologieRabatte;

        public FremdleistungtechposzuoTable(string alias)
            : base("fremdleistungtechposzuo", alias)
        {
            // The key column is named "zuordnungID" in lower-case-first form, while the other
            // column strings keep the field's casing or start with a lower-case prefix.
            this.ZuordnungID = new TableColumn(this, "zuordnungID");
            this.primaryKey = this.ZuordnungID;
            this.autoInc = true;
            this.aArtikelNummer = new TableColumn(this, "aArtikelNummer");
            this.aArtikelBezeichnung = new TableColumn(this, "aArtikelBezeichnung");
            this.aArtikelBemerkung = new TableColumn(this, "aArtikelBemerkung");
            this.TechPosID = new TableColumn(this, "techPosID");
            this.aArtikelBezeichnung2 = new TableColumn(this, "aArtikelBezeichnung2");
            this.Beistellwert = new TableColumn(this, "beistellwert");
            this.bTechnologieRabatte = new TableColumn(this, "bTechnologieRabatte");
        }
    }
}

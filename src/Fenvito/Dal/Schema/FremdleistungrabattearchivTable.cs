/*
 * Describes the database table "fremdleistungrabattearchiv" for the query layer as a Table
 * subclass. Each readonly TableColumn field is bound to this instance and to a column name string.
 * The constructor hands the table name and the caller's alias to the base constructor, then builds
 * every column in turn. It marks RabatteArchivID as primaryKey and sets autoInc, and it must do
 * this once that column exists.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class FremdleistungrabattearchivTable : Table
    {
        public readonly TableColumn RabatteArchivID;
        public readonly TableColumn VariantenID;
        public readonly TableColumn LieferantID;
        public readonly TableColumn LieferantenArtikelID;
        public readonly TableColumn Lieferzeit;
        public readonly TableColumn LieferzeitWE;
        public readonly TableColumn fpPreis;
        public readonly TableColumn Rabatttyp;
        public readonly TableColumn dateVon;
        public readonly TableColumn dateBis;
        public readonly TableColumn FapID;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn aBeschreibung;
        public readonly TableColumn aKurztext;

        public FremdleistungrabattearchivTable(string alias)
            : base("fremdleistungrabattearchiv", alias)
        {
            this.RabatteArchivID = new TableColumn(this, "RabatteArchivID");
            // primaryKey is assigned only after RabatteArchivID has been built, because assigning
            // it one line earlier would store null.
            this.primaryKey = this.RabatteArchivID;
            this.autoInc = true;
            this.VariantenID = new TableColumn(this, "VariantenID");
            this.LieferantID = new TableColumn(this, "LieferantID");
            this.LieferantenArtikelID = new TableColumn(this, "LieferantenArtikelID");
            this.Lieferzeit = new TableColumn(this, "Lieferzeit");
            this.LieferzeitWE = new TableColumn(this, "LieferzeitWE");
            this.fpPreis = new TableColumn(this, "fpPreis");
            this.Rabatttyp = new TableColumn(this, "Rabatttyp");
            this.dateVon = new TableColumn(this, "dateVon");
            this.dateBis = new TableColumn(this, "dateBis");
            // The string passed to TableColumn is the column identifier, and the field name never
            // reaches it, so the field FapID maps to the upper-case "FAPID".
            this.FapID = new TableColumn(this, "FAPID");
            this.aBezeichnung = new TableColumn(this, "aBezeichnung");
            this.aBeschreibung = new TableColumn(this, "aBeschreibung");
            this.aKurztext = new TableColumn(this, "aKurztext");
        }
    }
}

/*
 * Maps the anlageteile table: the readonly fields hold one TableColumn per column, all created in
 * the constructor with this table as owner. The table name is fixed, while the alias comes from
 * the caller and is passed unchanged to the Table base constructor. AnlageTeileID is the primary
 * key and is marked auto-incremented.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class AnlageteileTable : Table
    {
        public readonly TableColumn    AnlageTeileID;
        public readonly TableColumn    AnlagegutID;
        public readonly TableColumn    aBezeichnung;
        public readonly TableColumn    dateKaufdatum;
        public readonly TableColumn    dateVerkaufdatum;
        public readonly TableColumn    fpEinkaufspreis;
        public readonly TableColumn    fpVerkaufspreis;
        public readonly TableColumn    fpANK;
        public readonly TableColumn    fpPreisnachlass;
        public readonly TableColumn    LieferantID;
        public readonly TableColumn    dateBaubeginn;
        public readonly TableColumn    dateBauende;
        public readonly TableColumn    BelegNr;
        public readonly TableColumn    VersionHash;
        public readonly TableColumn    ArtAkVeraenderungID;

        public AnlageteileTable(string alias)
            : base("anlageteile", alias)
        {
            // Because every column field is readonly, it can only be assigned here. A field
            // declared above but left out of this constructor would stay null for every instance.
            this.AnlageTeileID = new TableColumn(this, "AnlageTeileID");
            primaryKey = this.AnlageTeileID;
            // autoInc is set on the table, not on a column, and is set after primaryKey has been
            // pointed at AnlageTeileID.
            this.autoInc = true;
            this.AnlagegutID = new TableColumn(this, "AnlagegutID");
            this.aBezeichnung = new TableColumn(this, "aBezeichnung");
            this.dateKaufdatum = new TableColumn(this, "dateKaufdatum");
            this.dateVerkaufdatum = new TableColumn(this, "dateVerkaufdatum");
            this.fpEinkaufspreis = new TableColumn(this, "fpEinkaufspreis");
            this.fpVerkaufspreis = new TableColumn(this, "fpVerkaufspreis");
            this.fpANK = new TableColumn(this, "fpANK");
            this.fpPreisnachlass = new TableColumn(this, "fpPreisnachlass");
            // The column string starts with a lowercase letter, unlike the field name LieferantID.
            // Any change to the string changes which column this field refers to.
            this.LieferantID = new TableColumn(this, "lieferantID");
            this.dateBaubeginn = new TableColumn(this, "dateBaubeginn");
            this.dateBauende = new TableColumn(this, "dateBauende");
            this.BelegNr = new TableColumn(this, "BelegNr");
            this.VersionHash = new TableColumn(this, "VersionHash");
            // ArtAkVeraenderungID is declared after VersionHash and is created last, so the
            // creation order here follows the field declarations.
            this.ArtAkVeraenderungID = new TableColumn(this, "ArtAkVeraenderungID");
        }
    }
}

/*
 * Describes the database table "land" as a sealed table subclass whose public readonly fields each
 * hold a tableColumn bound to this instance under its stored column name. Callers build it with an
 * alias and then use the fields as named handles for the table's columns. Because the fields are
 * readonly, the constructor is the only place they can be set. LandID is registered as the primary
 * key and the table is flagged with autoInc.
 */
using database = DatabaseLibrary.Dal.Database;
using table = DatabaseLibrary.Dal.Table;
using tableColumn = DatabaseLibrary.Dal.TableColumn;

namespace Fenvito.Dal.Schema
{
    public sealed class LandTable : table
    {
        public readonly tableColumn LandID ;
        public readonly tableColumn SprachID ;
        public readonly tableColumn aLandname ;
        public readonly tableColumn aVorwahl ;
        public readonly tableColumn aKrzZeichen ;
        public readonly tableColumn WaehrungID ;
        public readonly tableColumn LandArtID ;
        public readonly tableColumn LandRegionID ;
        public readonly tableColumn BundeslandBezeichnungID ;
        public readonly tableColumn VersionHash ;
        public readonly tableColumn BlobFlagge ;
        public readonly tableColumn aIntrastatKrzZeichen ;
        public readonly tableColumn Druckflags ;
        public readonly tableColumn aLandnameENG ;
        public readonly tableColumn aLandnameSPA ;
        public readonly tableColumn aLandnameFRE ;
        public readonly tableColumn CsvLangTags ;
        public readonly tableColumn aISO3166A3 ;

        /// <summary>
        /// The table name "land" is fixed here, so only the alias differs from one instance to
        /// another.
        /// </summary>
        public LandTable(string alias) : base("land", alias)
        {
            this.LandID = new tableColumn(this, "LandID");
            // primaryKey is assigned only after LandID has been constructed; moved above that line
            // it would receive the field's default null instead of the column.
            this.primaryKey = LandID;
            this.autoInc = true;
            this.SprachID = new tableColumn(this, "SprachID");
            this.aLandname = new tableColumn(this, "aLandname");
            this.aVorwahl = new tableColumn(this, "aVorwahl");
            this.aKrzZeichen = new tableColumn(this, "aKrzZeichen");
            this.WaehrungID = new tableColumn(this, "WaehrungID");
            this.LandArtID = new tableColumn(this, "LandArtID");
            this.LandRegionID = new tableColumn(this, "LandRegionID");
            this.BundeslandBezeichnungID = new tableColumn(this, "BundeslandBezeichnungID");
            this.VersionHash = new tableColumn(this, "VersionHash");
            // The field name and the stored name differ in case here ("blobFlagge"), as they do
            // for CsvLangTags ("csvLangTags") and aISO3166A3 ("aISO3166_A3"); the string literal,
            // not the field name, is what each column receives.
            this.BlobFlagge = new tableColumn(this, "blobFlagge");
            this.aIntrastatKrzZeichen = new tableColumn(this, "aIntrastatKrzZeichen");
            this.Druckflags = new tableColumn(this, "Druckflags");
            this.aLandnameENG = new tableColumn(this, "aLandnameENG");
            this.aLandnameSPA = new tableColumn(this, "aLandnameSPA");
            this.aLandnameFRE = new tableColumn(this, "aLandnameFRE");
            this.CsvLangTags = new tableColumn(this, "csvLangTags");
            this.aISO3166A3 = new tableColumn(this, "aISO3166_A3");
        }
    }
}

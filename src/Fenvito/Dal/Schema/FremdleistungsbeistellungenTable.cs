/*
 * Maps the "fremdleistungsbeistellungen" table onto readonly TableColumn fields that the
 * constructor creates against this instance, using the alias supplied by the caller. PositionID is
 * registered as primaryKey with autoInc set. All other columns are plain fields with no further
 * configuration.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class FremdleistungsbeistellungenTable : Table
    {
        public readonly TableColumn PositionID;
        public readonly TableColumn ArbeitsgangID;
        public readonly TableColumn VariantenID;
        public readonly TableColumn Artikelnummer2;
        public readonly TableColumn Bezeichnung;
        public readonly TableColumn ZiellagerplatzID;
        public readonly TableColumn AusgangslagerplatzID;
        public readonly TableColumn Menge;
        public readonly TableColumn Einheit;
        public readonly TableColumn Bewertungsgrundlage;
        public readonly TableColumn Zuschlag;
        public readonly TableColumn Zuschlageinheit;
        public readonly TableColumn Etyp;
        public readonly TableColumn Emengefix;
        public FremdleistungsbeistellungenTable(string alias)
            : base("fremdleistungsbeistellungen", alias)
        {
            // The column strings begin in lower case ("positionID") while the fields use Pascal
            // case, so code that builds SQL by hand must use the strings given here and not the
            // field names.
            this.PositionID = new TableColumn(this, "positionID");
            this.primaryKey = this.PositionID;
            this.autoInc = true;
            this.ArbeitsgangID = new TableColumn(this, "arbeitsgangID");
            this.VariantenID = new TableColumn(this, "variantenID");
            this.Artikelnummer2 = new TableColumn(this, "artikelnummer2");
            this.Bezeichnung = new TableColumn(this, "bezeichnung");
            this.ZiellagerplatzID = new TableColumn(this, "ziellagerplatzID");
            this.AusgangslagerplatzID = new TableColumn(this, "ausgangslagerplatzID");
            this.Menge = new TableColumn(this, "menge");
            this.Einheit = new TableColumn(this, "einheit");
            // "Bewertungsgrundlage" is the one column string in this table that starts with an
            // upper-case letter, matching its field name exactly.
            this.Bewertungsgrundlage = new TableColumn(this, "Bewertungsgrundlage");
            this.Zuschlag = new TableColumn(this, "zuschlag");
            this.Zuschlageinheit = new TableColumn(this, "zuschlageinheit");
            this.Etyp = new TableColumn(this, "etyp");
            this.Emengefix = new TableColumn(this, "emengefix");
        }
    }
}

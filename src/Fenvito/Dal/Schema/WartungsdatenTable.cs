/*
 * Gives code typed handles on the columns of the table "wartungsdaten". The constructor passes the
 * table name and alias to Table, creates each TableColumn bound to this instance, and makes
 * WartungID the auto-incremented primary key. Most column names are written as upper-case literals
 * rather than taken from nameof, so field names and column names are kept apart.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class WartungsdatenTable : Table
    {
        public readonly TableColumn WartungID;
        public readonly TableColumn dateLastinspektion;
        public readonly TableColumn dateNextinspektion;
        public readonly TableColumn dateLastprueflauf;
        public readonly TableColumn dateNextprueflauf;
        public readonly TableColumn dateLastwartung;
        public readonly TableColumn dateNextwartung;
        public readonly TableColumn fpInspektnachmenge;
        public readonly TableColumn fpInspektnachwochen;
        public readonly TableColumn fpPruefnachmenge;
        public readonly TableColumn fpPruefnachwochen;
        public readonly TableColumn fpWartnachmenge;
        public readonly TableColumn fpWartnachwochen;
        public readonly TableColumn aBeanstandungprueflauf;
        public readonly TableColumn aBeanstandunginspektion;
        public readonly TableColumn aWartungtext;
        public readonly TableColumn DatelastInspektionBis;
        public readonly TableColumn DatelastPrueflaufBis;
        public readonly TableColumn DatelastWartungBis;

        public WartungsdatenTable(string alias)
            : base("wartungsdaten", alias)
        {
            // The name "WARTUNGID" is a fixed literal, like every column name in this constructor,
            // so renaming a field never changes the column it points to. Keep the literals
            // unchanged when renaming fields.
            this.WartungID = new TableColumn(this, "WARTUNGID");
            // This must follow the creation of WartungID, because primaryKey receives the field's
            // current value, which is still null beforehand.
            this.primaryKey = this.WartungID;
            this.autoInc = true;
            this.dateLastinspektion = new TableColumn(this, "DATELASTINSPEKTION");
            this.dateNextinspektion = new TableColumn(this, "DATENEXTINSPEKTION");
            this.dateLastprueflauf = new TableColumn(this, "DATELASTPRUEFLAUF");
            this.dateNextprueflauf = new TableColumn(this, "DATENEXTPRUEFLAUF");
            this.dateLastwartung = new TableColumn(this, "DATELASTWARTUNG");
            this.dateNextwartung = new TableColumn(this, "DATENEXTWARTUNG");
            this.fpInspektnachmenge = new TableColumn(this, "FPINSPEKTNACHMENGE");
            this.fpInspektnachwochen = new TableColumn(this, "FPINSPEKTNACHWOCHEN");
            this.fpPruefnachmenge = new TableColumn(this, "FPPRUEFNACHMENGE");
            this.fpPruefnachwochen = new TableColumn(this, "FPPRUEFNACHWOCHEN");
            this.fpWartnachmenge = new TableColumn(this, "FPWARTNACHMENGE");
            this.fpWartnachwochen = new TableColumn(this, "FPWARTNACHWOCHEN");
            this.aBeanstandungprueflauf = new TableColumn(this, "ABEANSTANDUNGPRUEFLAUF");
            this.aBeanstandunginspektion = new TableColumn(this, "ABEANSTANDUNGINSPEKTION");
            this.aWartungtext = new TableColumn(this, "AWARTUNGTEXT");
            // These three use mixed-case literals that differ from their field names only in the
            // first letter. For example, field DatelastInspektionBis maps to
            // "datelastInspektionBis", not to an upper-case form like the columns above.
            this.DatelastInspektionBis = new TableColumn(this, "datelastInspektionBis");
            this.DatelastPrueflaufBis = new TableColumn(this, "datelastPrueflaufBis");
            this.DatelastWartungBis = new TableColumn(this, "datelastWartungBis");
        }
    }
}

/*
 * Describes the "geschaeftsjahr" table with ten readonly columns. JahrID is created first and
 * becomes the auto-increment primaryKey. The date, flag, enum-prefixed and ID columns are then
 * bound to this instance under the same strings as their field names.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class GeschaeftsjahrTable : Table
    {
        public readonly TableColumn JahrID;
        public readonly TableColumn dateBeginn;
        public readonly TableColumn dateEnde;
        public readonly TableColumn bRumpfJahr;
        public readonly TableColumn eJahresabschluss;
        public readonly TableColumn dateAbschluss;
        public readonly TableColumn AbschlussBearbeiterID;
        public readonly TableColumn LtzBuchungID;
        public readonly TableColumn eJahrTyp;
        public readonly TableColumn VersionHash;

        public GeschaeftsjahrTable(string alias)
            : base("geschaeftsjahr", alias)
        {
            this.JahrID = new TableColumn(this, "JahrID");
            this.primaryKey = this.JahrID;
            // autoInc is set only after primaryKey, which in turn follows construction of JahrID;
            // moving either assignment above the column creation would reference a null field.
            this.autoInc = true;
            this.dateBeginn = new TableColumn(this, "dateBeginn");
            this.dateEnde = new TableColumn(this, "dateEnde");
            this.bRumpfJahr = new TableColumn(this, "bRumpfJahr");
            this.eJahresabschluss = new TableColumn(this, "eJahresabschluss");
            this.dateAbschluss = new TableColumn(this, "dateAbschluss");
            // AbschlussBearbeiterID and LtzBuchungID are plain columns, and nothing in this class
            // links them to another Table.
            this.AbschlussBearbeiterID = new TableColumn(this, "AbschlussBearbeiterID");
            this.LtzBuchungID = new TableColumn(this, "LtzBuchungID");
            this.eJahrTyp = new TableColumn(this, "eJahrTyp");
            this.VersionHash = new TableColumn(this, "VersionHash");
        }
    }
}

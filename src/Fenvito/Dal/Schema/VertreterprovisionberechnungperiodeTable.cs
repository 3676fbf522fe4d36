/*
 * Gives code typed handles on the columns of the table "vertreterprovisionberechnungperiode". The
 * constructor passes the table name and the caller's alias to Table, then creates one TableColumn
 * per column, each bound to this instance. It marks the ID column as the auto-incremented primary
 * key.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class VertreterprovisionberechnungperiodeTable : Table
    {
        public readonly TableColumn ProvisionberechnungperiodeID;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn MonatAnfang;
        public readonly TableColumn MonatEnde;
        public readonly TableColumn JahrAnfang;
        public readonly TableColumn JahrEnde;

        public VertreterprovisionberechnungperiodeTable(string alias)
            : base("vertreterprovisionberechnungperiode", alias)
        {
            // This column name is a literal that starts in lower case, so renaming the field
            // leaves it unchanged. The other columns use nameof and follow their field names.
            this.ProvisionberechnungperiodeID = new TableColumn(this, "provisionberechnungperiodeID");
            this.primaryKey = this.ProvisionberechnungperiodeID;
            this.autoInc = true;
            this.aBezeichnung = new TableColumn(this, nameof(aBezeichnung));
            this.MonatAnfang = new TableColumn(this, nameof(MonatAnfang));
            this.MonatEnde = new TableColumn(this, nameof(MonatEnde));
            this.JahrAnfang = new TableColumn(this, nameof(JahrAnfang));
            this.JahrEnde = new TableColumn(this, nameof(JahrEnde));
        }
    }
}

/*
 * Maps the rohstoffaufpreis table: the constructor passes name and alias to Table, creates six
 * TableColumn handles bound to this instance, and makes RohstoffAufpreisID the primary key with
 * autoInc set. RohstoffpreisID here uses the same column string as the key of RohstoffpreiseTable.
 */
using DatabaseLibrary.Dal;


namespace Fenvito.Dal.Schema
{
    public sealed class RohstoffaufpreisTable : Table
    {

        public readonly TableColumn RohstoffAufpreisID;
        public readonly TableColumn RohstoffpreisID;
        public readonly TableColumn VariantenID;
        public readonly TableColumn fpGewichtsanteil;
        public readonly TableColumn fpGewichtsmerker;
        public readonly TableColumn fpAnteilBasis;

        public RohstoffaufpreisTable(string alias)
          : base("rohstoffaufpreis", alias)
        {

            this.RohstoffAufpreisID = new TableColumn(this, "RohstoffAufpreisID");
            this.primaryKey = this.RohstoffAufpreisID;
            this.autoInc = true;
            this.RohstoffpreisID = new TableColumn(this, "RohstoffpreisID");
            this.VariantenID = new TableColumn(this, "VariantenID");
            this.fpGewichtsanteil = new TableColumn(this, "fpGewichtsanteil");
            this.fpGewichtsmerker = new TableColumn(this, "fpGewichtsmerker");
            this.fpAnteilBasis = new TableColumn(this, "fpAnteilBasis");
        }
    }
}

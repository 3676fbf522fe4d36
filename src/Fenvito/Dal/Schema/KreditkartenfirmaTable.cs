/*
 * Describes the kreditkartenfirma table: the autoInc key KredFirmID plus the aKredName column,
 * both created as TableColumn objects bound to this instance.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class KreditkartenfirmaTable : Table
    {
        public readonly TableColumn KredFirmID, aKredName;

        public KreditkartenfirmaTable(string alias) : base(@"kreditkartenfirma", alias)
        {
            KredFirmID = new TableColumn(this, @"KredFirmID");
            primaryKey = KredFirmID; autoInc = true;
            aKredName = new TableColumn(this, @"aKredName");
        }
    }
}

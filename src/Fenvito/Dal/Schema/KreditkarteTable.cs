/*
 * Describes the kreditkarte table with KredID as the autoInc primary key and nine further columns,
 * all bound to this instance.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class KreditkarteTable : Table
    {
        public readonly TableColumn KredID, KreditkartenID, KredFirmID, aNummer, Cvv2, dateGueltigVon, dateGueltigBis, aInhaberVName, aInhaberName, bStandard;

        public KreditkarteTable(string alias) : base(@"kreditkarte", alias)
        {
            KredID = new TableColumn(this, @"KredID");
            primaryKey = KredID; autoInc = true;
            // KreditkartenID and KredFirmID share their names with the keys of KreditkartenTable
            // and KreditkartenfirmaTable.
            KreditkartenID = new TableColumn(this, @"KreditkartenID");
            KredFirmID = new TableColumn(this, @"KredFirmID");
            aNummer = new TableColumn(this, @"aNummer");
            // Field Cvv2 carries the upper-case string CVV2.
            Cvv2 = new TableColumn(this, @"CVV2");
            dateGueltigVon = new TableColumn(this, @"dateGueltigVon");
            dateGueltigBis = new TableColumn(this, @"dateGueltigBis");
            aInhaberVName = new TableColumn(this, @"aInhaberVName");
            aInhaberName = new TableColumn(this, @"aInhaberName");
            bStandard = new TableColumn(this, @"bStandard");
        }
    }
}

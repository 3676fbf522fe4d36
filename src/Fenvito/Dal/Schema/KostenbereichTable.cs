/*
 * Describes the kostenbereich table with KostenbereichID as the autoInc primary key and seven
 * further columns bound to this instance; KostenstelleTable holds a column with the same name as
 * this key.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class KostenbereichTable : Table
    {
        public readonly TableColumn KostenbereichID, Nummer, aBezeichnung, aBemerkung, fpGKF, bStandard, bObligatorisch, VersionHash;

        public KostenbereichTable(string alias) : base(@"kostenbereich", alias)
        {
            KostenbereichID = new TableColumn(this, @"KostenbereichID");
            // Set directly after the key column exists, so primaryKey is not left pointing at
            // null.
            primaryKey = KostenbereichID; autoInc = true;
            Nummer = new TableColumn(this, @"Nummer");
            aBezeichnung = new TableColumn(this, @"aBezeichnung");
            aBemerkung = new TableColumn(this, @"aBemerkung");
            fpGKF = new TableColumn(this, @"fpGKF");
            bStandard = new TableColumn(this, @"bStandard");
            bObligatorisch = new TableColumn(this, @"bObligatorisch");
            VersionHash = new TableColumn(this, @"VersionHash");
        }
    }
}

/*
 * Describes the kontaktadressenbild table: the key KontakteBildID, flagged autoInc, plus the
 * KontakteID and Passbild columns, all bound to this instance.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class KontaktadressenbildTable : Table
    {
        public readonly TableColumn KontakteBildID, KontakteID, Passbild;

        public KontaktadressenbildTable(string alias) : base(@"kontaktadressenbild", alias)
        {
            KontakteBildID = new TableColumn(this, @"KontakteBildID");
            primaryKey = KontakteBildID; autoInc = true;
            // Same column name as the key of KontaktadressenTable.
            KontakteID = new TableColumn(this, @"KontakteID");
            Passbild = new TableColumn(this, @"Passbild");
        }
    }
}

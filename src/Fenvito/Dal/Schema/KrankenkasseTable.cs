/*
 * Describes the krankenkasse table: the autoInc key KrankenkasseID, the aKrankenkasse column and
 * LandID, each created as a TableColumn bound to this instance.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class KrankenkasseTable : Table
    {
        public readonly TableColumn KrankenkasseID, aKrankenkasse, LandID;

        public KrankenkasseTable(string alias) : base(@"krankenkasse", alias)
        {
            KrankenkasseID = new TableColumn(this, @"KrankenkasseID");
            primaryKey = KrankenkasseID; autoInc = true;
            aKrankenkasse = new TableColumn(this, @"aKrankenkasse");
            LandID = new TableColumn(this, @"LandID");
        }
    }
}

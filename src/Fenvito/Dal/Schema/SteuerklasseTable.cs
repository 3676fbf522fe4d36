/*
 * Describes the steuerklasse table with a SteuerklasseID key and an aSteuerklasse column; autoInc
 * is not set.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class SteuerklasseTable : Table
    {
        public SteuerklasseTable(string alias)
            : base("steuerklasse", alias)
        {
            SteuerklasseID = new TableColumn(this, @"SteuerklasseID");
            primaryKey = SteuerklasseID;
            aSteuerklasse = new TableColumn(this, @"aSteuerklasse");
        }

        public readonly TableColumn SteuerklasseID;
        public readonly TableColumn aSteuerklasse;
    }
}

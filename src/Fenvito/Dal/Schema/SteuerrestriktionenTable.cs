/*
 * Describes the steuerrestriktionen table, keyed on the auto-increment SteuerrestriktionenID. The
 * constructor gives Table the fixed name and the caller's alias, then builds the five further
 * columns, all owned by this instance.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class SteuerrestriktionenTable : Table
    {
        public SteuerrestriktionenTable(string alias)
            : base("steuerrestriktionen", alias)
        {
            SteuerrestriktionenID = new TableColumn(this, @"SteuerrestriktionenID");
            primaryKey = SteuerrestriktionenID;
            autoInc = true;
            eSchluesselart = new TableColumn(this, @"eSchluesselart");
            eSteuerregelungKunde = new TableColumn(this, @"eSteuerregelungKunde");
            eSteuerregelungLieferant = new TableColumn(this, @"eSteuerregelungLieferant");
            // QStSchlID is a plain column and is not assigned to primaryKey, so it does not change
            // the key.
            QStSchlID = new TableColumn(this, @"QStSchlID");
            bQStBefreitLieferant = new TableColumn(this, @"bQStBefreitLieferant");
        }

        public readonly TableColumn SteuerrestriktionenID;
        public readonly TableColumn eSchluesselart;
        public readonly TableColumn eSteuerregelungKunde;
        public readonly TableColumn eSteuerregelungLieferant;
        public readonly TableColumn QStSchlID;
        public readonly TableColumn bQStBefreitLieferant;
    }
}

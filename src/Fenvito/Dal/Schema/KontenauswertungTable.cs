/*
 * Describes the kontenauswertung table with an autoInc key KontenauswertungID and six further
 * columns. Each is a TableColumn bound to this instance, so separate aliases of the table get
 * separate column objects.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class KontenauswertungTable : Table
    {
        /// <summary>
        /// All seven fields are readonly and set only in the constructor below.
        /// </summary>
        public readonly TableColumn KontenauswertungID, PositionID, Nummer, aBezeichnung, fpWert1, fpWert2, SachkontoID;

        public KontenauswertungTable(string alias) : base(@"kontenauswertung", alias)
        {
            KontenauswertungID = new TableColumn(this, @"KontenauswertungID");
            primaryKey = KontenauswertungID; autoInc = true;
            PositionID = new TableColumn(this, @"PositionID");
            Nummer = new TableColumn(this, @"Nummer");
            aBezeichnung = new TableColumn(this, @"aBezeichnung");
            fpWert1 = new TableColumn(this, @"fpWert1");
            fpWert2 = new TableColumn(this, @"fpWert2");
            SachkontoID = new TableColumn(this, @"SachkontoID");
        }
    }
}

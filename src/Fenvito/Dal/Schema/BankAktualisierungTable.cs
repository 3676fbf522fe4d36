/*
 * Maps the "bank_aktualisierung" table with three columns: PIdx as the autoInc key, plus YearQrt
 * and dateAktualisierung.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    #pragma warning disable

    public sealed class BankAktualisierungTable : Table
    {
        public BankAktualisierungTable(string alias)
            : base("bank_aktualisierung", alias)
        {  
            PIdx = new TableColumn(this, "PIdx");
            // PIdx must already exist when it is stored as primaryKey, so this line follows its
            // construction.
            primaryKey = PIdx;
			autoInc = true;
            YearQrt = new TableColumn(this, "YearQrt");
            dateAktualisierung = new TableColumn(this, "dateAktualisierung");
        }

        public readonly TableColumn PIdx;
        public readonly TableColumn YearQrt;
        public readonly TableColumn dateAktualisierung;
    }
}

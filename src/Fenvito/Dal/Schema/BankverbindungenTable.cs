/*
 * Maps the "bankverbindungen" table, which has a single column, BankVerbindungenID, set as its
 * primaryKey with autoInc on.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    #pragma warning disable

    public sealed class BankverbindungenTable : Table
    {
        public BankverbindungenTable(string alias)
            : base("bankverbindungen", alias)
        {  
            BankVerbindungenID = new TableColumn(this, "BankVerbindungenID");
            primaryKey = BankVerbindungenID;
			autoInc = true;
        }

        public readonly TableColumn BankVerbindungenID;
    }
}

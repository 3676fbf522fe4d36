/*
 * Maps the "bank_update" table with twelve columns. Like the other schema classes, the constructor
 * names the table, takes an alias, builds the columns and marks BankUpdID as the autoInc key. Most
 * of its column names, such as aBLZ, aSWIFT, aNeueBLZ, BBID, BBFlag, Status and YearQrt, match
 * columns in the bank table.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    #pragma warning disable

    public sealed class BankUpdateTable : Table
    {
        public BankUpdateTable(string alias)
            : base("bank_update", alias)
        {  
            BankUpdID = new TableColumn(this, "BankUpdID");
            primaryKey = BankUpdID;
			autoInc = true;
            aBLZ = new TableColumn(this, "aBLZ");
            aBankname = new TableColumn(this, "aBankname");
            aPLZ = new TableColumn(this, "aPLZ");
            aOrt = new TableColumn(this, "aOrt");
            aSWIFT = new TableColumn(this, "aSWIFT");
            aNeueBLZ = new TableColumn(this, "aNeueBLZ");
            // The field BbID maps to the column string "BBID". The string, not the field name, is
            // what identifies the column.
            BbID = new TableColumn(this, "BBID");
            BBFlag = new TableColumn(this, "BBFlag");
            Status = new TableColumn(this, "Status");
            YearQrt = new TableColumn(this, "YearQrt");
            // aSPARE is the only column here that has no column of the same name in the bank
            // table.
            aSPARE = new TableColumn(this, "aSPARE");
        }

        public readonly TableColumn BankUpdID;
        public readonly TableColumn aBLZ;
        public readonly TableColumn aBankname;
        public readonly TableColumn aPLZ;
        public readonly TableColumn aOrt;
        public readonly TableColumn aSWIFT;
        public readonly TableColumn aNeueBLZ;
        public readonly TableColumn BbID;
        public readonly TableColumn BBFlag;
        public readonly TableColumn Status;
        public readonly TableColumn YearQrt;
        public readonly TableColumn aSPARE;
    }
}

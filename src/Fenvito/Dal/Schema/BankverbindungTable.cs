/*
 * Maps the "bankverbindung" table with twelve columns. The constructor passes the name and alias
 * to Table, creates the columns and makes BankVerbindungID the autoInc primary key. Two of its
 * columns share names with other tables' keys: BankID with bank and BankVerbindungenID with
 * bankverbindungen.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    #pragma warning disable

    public sealed class BankverbindungTable : Table
    {
        public BankverbindungTable(string alias)
            : base("bankverbindung", alias)
        {  
            BankVerbindungID = new TableColumn(this, "BankVerbindungID");
            primaryKey = BankVerbindungID;
			autoInc = true;
            // This column has the same name as the primary key column of the bank table.
            BankID = new TableColumn(this, "BankID");
            // This column has the same name as the only column of the bankverbindungen table,
            // which is that table's key.
            BankVerbindungenID = new TableColumn(this, "BankVerbindungenID");
            aKontonummer = new TableColumn(this, "aKontonummer");
            bStandard = new TableColumn(this, "bStandard");
            aBemerkung = new TableColumn(this, "aBemerkung");
            aIBAN = new TableColumn(this, "aIBAN");
            aSWIFT = new TableColumn(this, "aSWIFT");
            // The field BlobIBAN uses the lower-case column string "blobIBAN". The string is what
            // names the column, so the field and the string can differ.
            BlobIBAN = new TableColumn(this, "blobIBAN");
            bIBANgeprueft = new TableColumn(this, "bIBANgeprueft");
            bIBANverifiziertOP = new TableColumn(this, "bIBANverifiziertOP");
            eKontotyp = new TableColumn(this, "eKontotyp");
        }

        public readonly TableColumn BankVerbindungID;
        public readonly TableColumn BankID;
        public readonly TableColumn BankVerbindungenID;
        public readonly TableColumn aKontonummer;
        public readonly TableColumn bStandard;
        public readonly TableColumn aBemerkung;
        public readonly TableColumn aIBAN;
        public readonly TableColumn aSWIFT;
        public readonly TableColumn BlobIBAN;
        public readonly TableColumn bIBANgeprueft;
        public readonly TableColumn bIBANverifiziertOP;
        public readonly TableColumn eKontotyp;
    }
}

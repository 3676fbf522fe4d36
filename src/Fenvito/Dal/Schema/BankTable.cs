/*
 * Maps the "bank" table, the widest table in this group with eighteen columns. The constructor
 * calls Table with the table name and alias, creates each TableColumn bound to this instance, and
 * sets BankID as primaryKey with autoInc on. Each instance has its own column objects tied to its
 * own alias.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    #pragma warning disable

    public sealed class BankTable : Table
    {
        public BankTable(string alias)
            : base("bank", alias)
        {  
            BankID = new TableColumn(this, "BankID");
            // This assignment follows the creation of BankID because the field is still null until
            // that line runs.
            primaryKey = BankID;
			autoInc = true;
            aSWIFT = new TableColumn(this, "aSWIFT");
            aBankname = new TableColumn(this, "aBankname");
            aBLZ = new TableColumn(this, "aBLZ");
            AnschriftID = new TableColumn(this, "AnschriftID");
            aVorwahl = new TableColumn(this, "aVorwahl");
            aTelefon = new TableColumn(this, "aTelefon");
            aFax = new TableColumn(this, "aFax");
            aEMail = new TableColumn(this, "aEMail");
            aWeb = new TableColumn(this, "aWeb");
            aNotizen = new TableColumn(this, "aNotizen");
            aAnsprechpartner = new TableColumn(this, "aAnsprechpartner");
            // The field BbID is bound to the column string "BBID". Only the string names the
            // column, so the differing case in the C# name has no effect on it.
            BbID = new TableColumn(this, "BBID");
            BBFlag = new TableColumn(this, "BBFlag");
            Status = new TableColumn(this, "Status");
            YearQrt = new TableColumn(this, "YearQrt");
            VersionHash = new TableColumn(this, "VersionHash");
            aNeueBLZ = new TableColumn(this, "aNeueBLZ");
        }

        /// <summary>
        /// These fields are readonly, so the column objects are fixed once the constructor returns.
        /// Callers reach the columns only through these fields.
        /// </summary>
        public readonly TableColumn BankID;
        public readonly TableColumn aSWIFT;
        public readonly TableColumn aBankname;
        public readonly TableColumn aBLZ;
        public readonly TableColumn AnschriftID;
        public readonly TableColumn aVorwahl;
        public readonly TableColumn aTelefon;
        public readonly TableColumn aFax;
        public readonly TableColumn aEMail;
        public readonly TableColumn aWeb;
        public readonly TableColumn aNotizen;
        public readonly TableColumn aAnsprechpartner;
        public readonly TableColumn BbID;
        public readonly TableColumn BBFlag;
        public readonly TableColumn Status;
        /// <summary>
        /// The column name YearQrt also appears in bank_update and bank_aktualisierung.
        /// </summary>
        public readonly TableColumn YearQrt;
        public readonly TableColumn VersionHash;
        public readonly TableColumn aNeueBLZ;
    }
}

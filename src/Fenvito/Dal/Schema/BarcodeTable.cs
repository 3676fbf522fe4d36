/*
 * Maps the "barcode" table with ten columns. The constructor passes the table name and alias to
 * Table, creates each TableColumn against this instance and sets BarcodeID as the autoInc primary
 * key.
 */
using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    #pragma warning disable

    public sealed class BarcodeTable : Table
    {
        public BarcodeTable(string alias)
            : base("barcode", alias)
        {  
            BarcodeID = new TableColumn(this, "BarcodeID");
            // This must follow the creation of BarcodeID so that primaryKey refers to the
            // constructed column rather than null.
            primaryKey = BarcodeID;
			autoInc = true;
            BasisartikelID = new TableColumn(this, "BasisartikelID");
            KundenID = new TableColumn(this, "KundenID");
            // The field CodeUnique maps to the column string "Code_Unique", which has an
            // underscore. Only the string gives the column name.
            CodeUnique = new TableColumn(this, "Code_Unique");
            Code = new TableColumn(this, "Code");
            eTyp = new TableColumn(this, "eTyp");
            Flags = new TableColumn(this, "Flags");
            VersionHash = new TableColumn(this, "VersionHash");
            HerstellerID = new TableColumn(this, "HerstellerID");
            bMandant = new TableColumn(this, "bMandant");
        }

        /// <summary>
        /// These fields are readonly and set only in the constructor, so each instance's columns
        /// stay tied to the alias given at construction.
        /// </summary>
        public readonly TableColumn BarcodeID;
        public readonly TableColumn BasisartikelID;
        public readonly TableColumn KundenID;
        public readonly TableColumn CodeUnique;
        public readonly TableColumn Code;
        public readonly TableColumn eTyp;
        public readonly TableColumn Flags;
        public readonly TableColumn VersionHash;
        public readonly TableColumn HerstellerID;
        public readonly TableColumn bMandant;
    }
}

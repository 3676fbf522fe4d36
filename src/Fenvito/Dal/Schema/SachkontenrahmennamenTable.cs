/*
 * Maps the sachkontenrahmennamen table with four columns bound to this instance and the given
 * alias.
 */
using DatabaseLibrary.Dal;


namespace Fenvito.Dal.Schema
{
    public sealed class SachkontenrahmennamenTable : Table
    {

        public readonly TableColumn KontenRahmenID;
        public readonly TableColumn KontenKlasse;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn SKRNummer;

        public SachkontenrahmennamenTable(string alias)
          : base("sachkontenrahmennamen", alias)
        {

            this.KontenRahmenID = new TableColumn(this, "KontenRahmenID");
            // KontenRahmenID is the primary key, but autoInc is not set, unlike most tables in
            // this folder.
            this.primaryKey = this.KontenRahmenID;
            this.KontenKlasse = new TableColumn(this, "KontenKlasse");
            this.aBezeichnung = new TableColumn(this, "aBezeichnung");
            // SKRNummer uses the same column string as SachkontoTable.SKRNummer.
            this.SKRNummer = new TableColumn(this, "SKRNummer");
        }
    }
}

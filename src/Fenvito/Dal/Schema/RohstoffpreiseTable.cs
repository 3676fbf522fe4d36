/*
 * Maps the rohstoffpreise table with six columns created in the constructor against this instance
 * and the given alias, with RohstoffpreisID as the primary key and autoInc set.
 */
using DatabaseLibrary.Dal;


namespace Fenvito.Dal.Schema
{
    public sealed class RohstoffpreiseTable : Table
    {

        public readonly TableColumn RohstoffpreisID;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn fpWert;
        public readonly TableColumn fpProKilogramm;
        public readonly TableColumn dateLetzteAenderung;
        public readonly TableColumn fpAufschlag;

        public RohstoffpreiseTable(string alias)
          : base("rohstoffpreise", alias)
        {

            // This has the same column string as RohstoffaufpreisTable.RohstoffpreisID, but the
            // two are separate TableColumn objects, each bound to its own table instance.
            this.RohstoffpreisID = new TableColumn(this, "RohstoffpreisID");
            this.primaryKey = this.RohstoffpreisID;
            this.autoInc = true;
            this.aBezeichnung = new TableColumn(this, "aBezeichnung");
            this.fpWert = new TableColumn(this, "fpWert");
            this.fpProKilogramm = new TableColumn(this, "fpProKilogramm");
            this.dateLetzteAenderung = new TableColumn(this, "dateLetzteAenderung");
            this.fpAufschlag = new TableColumn(this, "fpAufschlag");
        }
    }
}

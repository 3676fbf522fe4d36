/*
 * Maps the ressourcenheader table: the constructor forwards the table name and alias to Table,
 * creates a TableColumn for each of the eleven fields bound to this instance, and makes
 * RessourcenHeaderID the primary key with autoInc set.
 */
using DatabaseLibrary.Dal;


namespace Fenvito.Dal.Schema
{
    public sealed class RessourcenheaderTable : Table
    {

        public readonly TableColumn RessourcenHeaderID;
        public readonly TableColumn RessourcenID;
        public readonly TableColumn TypID;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn aNummer;
        public readonly TableColumn aMatchCode;
        public readonly TableColumn dateAngelegtAm;
        public readonly TableColumn dateLetzteAenderung;
        public readonly TableColumn eStatus;
        public readonly TableColumn VersionHash;
        public readonly TableColumn WerkbereichID;

        public RessourcenheaderTable(string alias)
          : base("ressourcenheader", alias)
        {

            // Unlike the upper-case strings in RessourcendetaildatensatzTable, the column names
            // here are spelled exactly like the field names, in mixed case.
            this.RessourcenHeaderID = new TableColumn(this, "RessourcenHeaderID");
            // The key column has to exist before it can be registered, so primaryKey and autoInc
            // follow immediately after its creation.
            this.primaryKey = this.RessourcenHeaderID;
            this.autoInc = true;
            this.RessourcenID = new TableColumn(this, "RessourcenID");
            this.TypID = new TableColumn(this, "TypID");
            this.aBezeichnung = new TableColumn(this, "aBezeichnung");
            this.aNummer = new TableColumn(this, "aNummer");
            this.aMatchCode = new TableColumn(this, "aMatchCode");
            this.dateAngelegtAm = new TableColumn(this, "dateAngelegtAm");
            this.dateLetzteAenderung = new TableColumn(this, "dateLetzteAenderung");
            this.eStatus = new TableColumn(this, "eStatus");
            this.VersionHash = new TableColumn(this, "VersionHash");
            this.WerkbereichID = new TableColumn(this, "WerkbereichID");
        }
    }
}

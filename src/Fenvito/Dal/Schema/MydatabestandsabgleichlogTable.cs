/*
 * Maps the mydatabestandsabgleichlog table as a sealed Table subclass. The constructor gives the
 * base class the fixed table name and an alias. It creates the LoggingID key column first, marks
 * it as the primary key with autoInc on, then adds the remaining columns.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class MydatabestandsabgleichlogTable : Table
    {

        public readonly TableColumn LoggingID;
        public readonly TableColumn ZeitpunktStart;
        public readonly TableColumn ZeitpunktEnde;
        public readonly TableColumn UserID;
        public readonly TableColumn Etyp;
        public readonly TableColumn AnzahlDatensaetze;
        public readonly TableColumn eStatus;
        public readonly TableColumn AMeldung;


        public MydatabestandsabgleichlogTable(string alias) 
            : base("mydatabestandsabgleichlog", alias)
        { 
            // primaryKey is assigned right after this line because it needs the already created
            // column.
            LoggingID = new TableColumn(this, "LoggingID");
            this.primaryKey = this.LoggingID;
            autoInc = true;

            ZeitpunktStart = new TableColumn(this, "ZeitpunktStart");
            ZeitpunktEnde = new TableColumn(this, "ZeitpunktEnde");
            UserID = new TableColumn(this, "UserID");
            // The field is Etyp but the string is lowercase "etyp"; only the string reaches
            // TableColumn, so keep that casing when editing.
            Etyp = new TableColumn(this, "etyp");
            AnzahlDatensaetze = new TableColumn(this, "AnzahlDatensaetze");
            eStatus = new TableColumn(this, "eStatus");
            AMeldung = new TableColumn(this, "AMeldung");
        }
    }
}

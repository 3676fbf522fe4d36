/*
 * Describes the opzahlungzuordnung table as an aliased Table with five columns, each created
 * against this instance in the constructor and never reassigned because they are readonly.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class OpzahlungzuordnungTable : Table
    {
        public readonly TableColumn OPZahlungID;
        public readonly TableColumn ZahlungspositionID;
        public readonly TableColumn OpID;
        public readonly TableColumn fpZahlungsBetrag;
        public readonly TableColumn fpSkontoabzug;

        public OpzahlungzuordnungTable(string alias)
            : base("opzahlungzuordnung", alias)
        {
            OPZahlungID = new TableColumn(this, "OPZahlungID");
            // primaryKey is assigned after OPZahlungID is constructed, because assigning it
            // earlier would store null.
            primaryKey = OPZahlungID;
            autoInc = true;
            ZahlungspositionID = new TableColumn(this, "ZahlungspositionID");
            // The field is named OpID while the column string is "OPID", so code uses the field
            // and only the string reaches the column object.
            OpID = new TableColumn(this, "OPID");
            fpZahlungsBetrag = new TableColumn(this, "fpZahlungsBetrag");
            fpSkontoabzug = new TableColumn(this, "fpSkontoabzug");
        }
    }
}

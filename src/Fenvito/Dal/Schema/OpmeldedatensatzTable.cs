/*
 * Maps the opmeldedatensatz table as a sealed Table subclass. The constructor passes the fixed
 * table name and an alias to the base class. It creates OPMeldedatensatzID as the primary key with
 * autoInc on, then the remaining readonly columns, each bound to this instance. One of them
 * carries the same "OPID" name as OffenePostenTable's key column.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Sealed with readonly column fields, so a built instance always exposes the same 20
    /// TableColumn objects.
    /// </summary>
    public sealed class OpmeldedatensatzTable : Table
    {

        public readonly TableColumn OPMeldedatensatzID;
        public readonly TableColumn OpID;
        public readonly TableColumn bTransithandel;
        public readonly TableColumn aWarenbezeichnungE;
        public readonly TableColumn KapitelNrE;
        public readonly TableColumn aLand1;
        public readonly TableColumn aLaenderschluessel1;
        public readonly TableColumn fpBetrag;
        public readonly TableColumn bVerkaufAnFremde;
        public readonly TableColumn bVerkaufAnAnsaessige;
        public readonly TableColumn bLagerAusland;
        public readonly TableColumn aWarenbezeichnungV;
        public readonly TableColumn KapitelNrV;
        public readonly TableColumn dateFallig;
        public readonly TableColumn aLand2;
        public readonly TableColumn aLaenderschluessel2;
        public readonly TableColumn fpVerkaufspreis;
        public readonly TableColumn aAngaben;
        public readonly TableColumn eBelegart;
        public readonly TableColumn Kennzahl;


        public OpmeldedatensatzTable(string alias) 
            : base("opmeldedatensatz", alias)
        { 
            // The key column comes first because primaryKey on the next line must reference an
            // existing column; reversing them would leave it null.
            OPMeldedatensatzID = new TableColumn(this, "OPMeldedatensatzID");
            this.primaryKey = this.OPMeldedatensatzID;
            // autoInc is turned on together with the key and is not touched again in this class.
            autoInc = true;

            // The field is OpID but the string is "OPID", matching the name of OffenePostenTable's
            // key column; only the string is passed, so keep its case.
            OpID = new TableColumn(this, "OPID");
            bTransithandel = new TableColumn(this, "bTransithandel");
            // The columns with E and V suffixes and those numbered 1 and 2 are separate columns
            // with their own fields; editing one of a pair changes nothing in the other.
            aWarenbezeichnungE = new TableColumn(this, "aWarenbezeichnungE");
            KapitelNrE = new TableColumn(this, "KapitelNrE");
            aLand1 = new TableColumn(this, "aLand1");
            aLaenderschluessel1 = new TableColumn(this, "aLaenderschluessel1");
            fpBetrag = new TableColumn(this, "fpBetrag");
            bVerkaufAnFremde = new TableColumn(this, "bVerkaufAnFremde");
            bVerkaufAnAnsaessige = new TableColumn(this, "bVerkaufAnAnsaessige");
            bLagerAusland = new TableColumn(this, "bLagerAusland");
            aWarenbezeichnungV = new TableColumn(this, "aWarenbezeichnungV");
            KapitelNrV = new TableColumn(this, "KapitelNrV");
            // The string is "dateFallig", spelled exactly like the field; both must stay as
            // written because only the string names the column.
            dateFallig = new TableColumn(this, "dateFallig");
            aLand2 = new TableColumn(this, "aLand2");
            aLaenderschluessel2 = new TableColumn(this, "aLaenderschluessel2");
            fpVerkaufspreis = new TableColumn(this, "fpVerkaufspreis");
            aAngaben = new TableColumn(this, "aAngaben");
            eBelegart = new TableColumn(this, "eBelegart");
            // Kennzahl is the last column; adding one means declaring a readonly field above and
            // assigning it here, since readonly fields can only be set in the constructor.
            Kennzahl = new TableColumn(this, "Kennzahl");
        }
    }
}

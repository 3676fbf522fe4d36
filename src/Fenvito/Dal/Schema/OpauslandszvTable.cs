/*
 * Maps the opauslandszv table as a sealed Table subclass. The constructor passes the fixed table
 * name and an alias to the base class. It creates OPAuslandsZVID as the primary key with autoInc
 * on, then builds the remaining columns, including an "OPID" column named like OffenePostenTable's
 * key column.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class OpauslandszvTable : Table
    {

        public readonly TableColumn OPAuslandsZVID;
        public readonly TableColumn OpID;
        public readonly TableColumn WeisungsSchluessel;
        public readonly TableColumn eKostenverrechnung;
        public readonly TableColumn aZusatzInfo;
        public readonly TableColumn bAngabenBeschraenken;
        public readonly TableColumn bZahlungspflichtig;
        public readonly TableColumn aAnsprechpartner;
        public readonly TableColumn aBundesland;
        public readonly TableColumn aFirmennummer;
        public readonly TableColumn aZahlungsartschluessel;


        public OpauslandszvTable(string alias) 
            : base("opauslandszv", alias)
        { 
            // The key column is created first so that primaryKey on the next line refers to a real
            // column and not null.
            OPAuslandsZVID = new TableColumn(this, "OPAuslandsZVID");
            this.primaryKey = this.OPAuslandsZVID;
            autoInc = true;

            // The field is OpID but the string is "OPID", the same column name OffenePostenTable
            // uses for its primary key; keep the uppercase spelling.
            OpID = new TableColumn(this, "OPID");
            WeisungsSchluessel = new TableColumn(this, "WeisungsSchluessel");
            eKostenverrechnung = new TableColumn(this, "eKostenverrechnung");
            aZusatzInfo = new TableColumn(this, "aZusatzInfo");
            bAngabenBeschraenken = new TableColumn(this, "bAngabenBeschraenken");
            bZahlungspflichtig = new TableColumn(this, "bZahlungspflichtig");
            aAnsprechpartner = new TableColumn(this, "aAnsprechpartner");
            aBundesland = new TableColumn(this, "aBundesland");
            aFirmennummer = new TableColumn(this, "aFirmennummer");
            aZahlungsartschluessel = new TableColumn(this, "aZahlungsartschluessel");
        }
    }
}

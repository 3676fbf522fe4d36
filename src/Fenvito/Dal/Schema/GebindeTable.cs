/*
 * Describes the "gebinde" table as a Table subclass with seventeen readonly TableColumn fields,
 * all created in the constructor against this instance and the caller's alias. GebindeID is built
 * first and becomes the auto-increment primaryKey. Several measurement columns come in pairs, a
 * value column and a matching "WE" column.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class GebindeTable : Table
    {
        public readonly TableColumn GebindeID;
        public readonly TableColumn VariantenID;
        public readonly TableColumn LagerPlatzID;
        public readonly TableColumn FapID;
        public readonly TableColumn aGebindenummer;
        public readonly TableColumn aBeschreibung;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn bArchiv;
        public readonly TableColumn fpLaenge;
        public readonly TableColumn fpLaengeWE;
        public readonly TableColumn fpBreite;
        public readonly TableColumn fpBreiteWE;
        public readonly TableColumn fpHoehe;
        public readonly TableColumn fpHoeheWE;
        public readonly TableColumn fpMenge;
        public readonly TableColumn fpMengeWE;
        public readonly TableColumn GebindedefinitionID;

        public GebindeTable(string alias)
            : base("gebinde", alias)
        {
            this.GebindeID = new TableColumn(this, "GebindeID");
            this.primaryKey = this.GebindeID;
            // autoInc is set right after the key is chosen, as in the other tables that set both;
            // the order relative to the later columns does not matter, because only primaryKey
            // needs the column to exist.
            this.autoInc = true;
            this.VariantenID = new TableColumn(this, "VariantenID");
            this.LagerPlatzID = new TableColumn(this, "LagerPlatzID");
            // Here FapID maps to the column string "FapID", whereas
            // FremdleistungrabattearchivTable binds its FapID field to "FAPID", so each table's
            // own string is the one that counts.
            this.FapID = new TableColumn(this, "FapID");
            this.aGebindenummer = new TableColumn(this, "aGebindenummer");
            this.aBeschreibung = new TableColumn(this, "aBeschreibung");
            this.aBezeichnung = new TableColumn(this, "aBezeichnung");
            this.bArchiv = new TableColumn(this, "bArchiv");
            this.fpLaenge = new TableColumn(this, "fpLaenge");
            this.fpLaengeWE = new TableColumn(this, "fpLaengeWE");
            this.fpBreite = new TableColumn(this, "fpBreite");
            this.fpBreiteWE = new TableColumn(this, "fpBreiteWE");
            this.fpHoehe = new TableColumn(this, "fpHoehe");
            this.fpHoeheWE = new TableColumn(this, "fpHoeheWE");
            this.fpMenge = new TableColumn(this, "fpMenge");
            this.fpMengeWE = new TableColumn(this, "fpMengeWE");
            // The string "GebindedefinitionID" is the same name that GebindedefinitionTable uses
            // for its primary key column.
            this.GebindedefinitionID = new TableColumn(this, "GebindedefinitionID");
        }
    }
}

/*
 * Describes the "gedrucktemahn" table with eighteen readonly TableColumn fields. The constructor
 * passes the table name and alias to the base, then creates MahnungID and registers it as the
 * auto-increment primaryKey. All other columns follow in declaration order. Every column string
 * here is spelled exactly like its field name.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class GedrucktemahnTable : Table
    {
        public readonly TableColumn MahnungID;
        public readonly TableColumn KundenID;
        public readonly TableColumn MahnungNr;
        public readonly TableColumn aFirma;
        public readonly TableColumn AnspID;
        public readonly TableColumn AnschriftID;
        public readonly TableColumn MahnStufe;
        public readonly TableColumn AnzahlOP;
        public readonly TableColumn dateMahnung;
        public readonly TableColumn dateZahlungsziel;
        public readonly TableColumn dateLtzBuch;
        public readonly TableColumn fpBetragM;
        public readonly TableColumn fpGebuehrM;
        public readonly TableColumn fpZinsenM;
        public readonly TableColumn bArchiv;
        public readonly TableColumn aText;
        public readonly TableColumn VersionHash;
        public readonly TableColumn bSeitenumbruch;

        public GedrucktemahnTable(string alias)
            : base("gedrucktemahn", alias)
        {
            this.MahnungID = new TableColumn(this, "MahnungID");
            this.primaryKey = this.MahnungID;
            // autoInc follows the primaryKey assignment, which must come after MahnungID is
            // constructed so that the key does not end up null.
            this.autoInc = true;
            this.KundenID = new TableColumn(this, "KundenID");
            this.MahnungNr = new TableColumn(this, "MahnungNr");
            this.aFirma = new TableColumn(this, "aFirma");
            this.AnspID = new TableColumn(this, "AnspID");
            this.AnschriftID = new TableColumn(this, "AnschriftID");
            this.MahnStufe = new TableColumn(this, "MahnStufe");
            this.AnzahlOP = new TableColumn(this, "AnzahlOP");
            this.dateMahnung = new TableColumn(this, "dateMahnung");
            this.dateZahlungsziel = new TableColumn(this, "dateZahlungsziel");
            this.dateLtzBuch = new TableColumn(this, "dateLtzBuch");
            // The three fp... amount columns, fpBetragM, fpGebuehrM and fpZinsenM, share the M
            // suffix and are separate column strings, and the field name never reaches
            // TableColumn.
            this.fpBetragM = new TableColumn(this, "fpBetragM");
            this.fpGebuehrM = new TableColumn(this, "fpGebuehrM");
            this.fpZinsenM = new TableColumn(this, "fpZinsenM");
            this.bArchiv = new TableColumn(this, "bArchiv");
            this.aText = new TableColumn(this, "aText");
            // "VersionHash" is capitalised here, unlike "versionHash" in GebaeudeafastufeTable, so
            // the two tables cannot share one hard-coded column string.
            this.VersionHash = new TableColumn(this, "VersionHash");
            this.bSeitenumbruch = new TableColumn(this, "bSeitenumbruch");
        }
    }
}

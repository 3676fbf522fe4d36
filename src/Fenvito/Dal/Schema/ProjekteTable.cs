/*
 * Describes the projekte table under a caller-given alias. The Table base receives the table name
 * and alias, and thirteen readonly TableColumn fields are each created against this instance, with
 * the column name given as a string. ProjektID becomes the inherited primaryKey and autoInc is set
 * to true; here each field name matches its string exactly.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ProjekteTable : Table
    {
        public readonly TableColumn ProjektID;
        public readonly TableColumn BearbeiterID;
        public readonly TableColumn Nummer;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn aBeschreibung;
        public readonly TableColumn dateStart;
        public readonly TableColumn dateAbschluss;
        public readonly TableColumn bSperre;
        public readonly TableColumn eStatus;
        public readonly TableColumn fpSollstunden;
        public readonly TableColumn aText;
        public readonly TableColumn VersionHash;
        public readonly TableColumn aBezeichnungID;

        public ProjekteTable(string alias) : base("projekte", alias)
        {
            ProjektID = new TableColumn(this, "ProjektID");
            // Assigned only after ProjektID exists: the readonly field is null before its own
            // assignment, so primaryKey would otherwise hold null.
            primaryKey = ProjektID;
            autoInc = true;
            BearbeiterID = new TableColumn(this, "BearbeiterID");
            Nummer = new TableColumn(this, "Nummer");
            aBezeichnung = new TableColumn(this, "aBezeichnung");
            aBeschreibung = new TableColumn(this, "aBeschreibung");
            dateStart = new TableColumn(this, "dateStart");
            dateAbschluss = new TableColumn(this, "dateAbschluss");
            bSperre = new TableColumn(this, "bSperre");
            eStatus = new TableColumn(this, "eStatus");
            fpSollstunden = new TableColumn(this, "fpSollstunden");
            aText = new TableColumn(this, "aText");
            VersionHash = new TableColumn(this, "VersionHash");
            aBezeichnungID = new TableColumn(this, "aBezeichnungID");
        }
    }
}

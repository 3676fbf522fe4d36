/*
 * Maps the lagerplatz table. The constructor hands the table name and alias to Table and creates
 * one TableColumn per column, bound to this instance. It then marks LagerplatzID as primaryKey and
 * sets autoInc.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class LagerplatzTable : Table
    {
        public readonly TableColumn LagerplatzID;
        public readonly TableColumn LagerbereichID;
        public readonly TableColumn VariantenID;
        public readonly TableColumn LagerortID;
        public readonly TableColumn Nummer;
        public readonly TableColumn aBez;
        public readonly TableColumn Kapazitaet;
        public readonly TableColumn fpTragkraft;
        public readonly TableColumn fpTragkraftWE;
        public readonly TableColumn fpLaenge;
        public readonly TableColumn fpLaengeWE;
        public readonly TableColumn fpBreite;
        public readonly TableColumn fpBreiteWE;
        public readonly TableColumn fpHoehe;
        public readonly TableColumn fpHoeheWE;
        public readonly TableColumn bDefault;

        /// <summary>
        /// Each instance, one per alias, builds its own TableColumn objects.
        /// </summary>
        public LagerplatzTable(string alias)
            : base("lagerplatz", alias)
        {
            LagerplatzID = new TableColumn(this, "LagerplatzID");
            // The key is set only after its column exists, so it never holds null.
            primaryKey = LagerplatzID;
            autoInc = true;
            LagerbereichID = new TableColumn(this, "LagerbereichID");
            VariantenID = new TableColumn(this, "VariantenID");
            LagerortID = new TableColumn(this, "LagerortID");
            Nummer = new TableColumn(this, "Nummer");
            aBez = new TableColumn(this, "aBez");
            // The string is lower-case kapazitaet while the field is Kapazitaet. TableColumn
            // receives the string, so the field name by itself does not name the database column.
            Kapazitaet = new TableColumn(this, "kapazitaet");
            fpTragkraft = new TableColumn(this, "fpTragkraft");
            fpTragkraftWE = new TableColumn(this, "fpTragkraftWE");
            fpLaenge = new TableColumn(this, "fpLaenge");
            fpLaengeWE = new TableColumn(this, "fpLaengeWE");
            fpBreite = new TableColumn(this, "fpBreite");
            fpBreiteWE = new TableColumn(this, "fpBreiteWE");
            fpHoehe = new TableColumn(this, "fpHoehe");
            fpHoeheWE = new TableColumn(this, "fpHoeheWE");
            bDefault = new TableColumn(this, "bDefault");
        }
    }
}

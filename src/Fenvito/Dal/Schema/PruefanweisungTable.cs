/*
 * Describes the pruefanweisung table. The Table base gets the table name and alias, and eighteen
 * readonly TableColumn fields are created against this instance, with PruefAnwID as the inherited
 * primaryKey and autoInc set to true. Several field names begin upper case while the string passed
 * to TableColumn begins lower case, so any lookup by column name has to use the string.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class PruefanweisungTable : Table
    {
        public readonly TableColumn PruefAnwID;
        public readonly TableColumn PruefplanID;
        public readonly TableColumn Posnummer;
        public readonly TableColumn aPruefmerkmal;
        public readonly TableColumn Einheit;
        public readonly TableColumn bAttributiv;
        public readonly TableColumn fpPruefUmfang;
        public readonly TableColumn fpSollwert;
        public readonly TableColumn fpToleranzMin;
        public readonly TableColumn fpToleranzMax;
        public readonly TableColumn fpUGW;
        public readonly TableColumn fpOGW;
        public readonly TableColumn Frequenz;
        public readonly TableColumn PruefmittelID;
        public readonly TableColumn DokuArtID;
        public readonly TableColumn aSollwertAttr;
        public readonly TableColumn PruefortID;
        public readonly TableColumn aKurztext;

        public PruefanweisungTable(string alias) : base("pruefanweisung", alias)
        {
            PruefAnwID = new TableColumn(this, "pruefAnwID");
            // Assigned after PruefAnwID is built, so primaryKey does not capture null.
            primaryKey = PruefAnwID;
            autoInc = true;
            // The preceding pruefAnwID is the same string PruefanwBildTable uses for its link
            // column.
            PruefplanID = new TableColumn(this, "pruefplanID");
            Posnummer = new TableColumn(this, "posnummer");
            aPruefmerkmal = new TableColumn(this, "aPruefmerkmal");
            Einheit = new TableColumn(this, "einheit");
            bAttributiv = new TableColumn(this, "bAttributiv");
            fpPruefUmfang = new TableColumn(this, "fpPruefUmfang");
            fpSollwert = new TableColumn(this, "fpSollwert");
            // fpToleranzMin, fpToleranzMax, fpUGW and fpOGW are four separate columns; this class
            // neither relates nor checks their values.
            fpToleranzMin = new TableColumn(this, "fpToleranzMin");
            fpToleranzMax = new TableColumn(this, "fpToleranzMax");
            fpUGW = new TableColumn(this, "fpUGW");
            fpOGW = new TableColumn(this, "fpOGW");
            Frequenz = new TableColumn(this, "frequenz");
            PruefmittelID = new TableColumn(this, "pruefmittelID");
            DokuArtID = new TableColumn(this, "dokuArtID");
            aSollwertAttr = new TableColumn(this, "aSollwertAttr");
            PruefortID = new TableColumn(this, "pruefortID");
            aKurztext = new TableColumn(this, "aKurztext");
        }
    }
}

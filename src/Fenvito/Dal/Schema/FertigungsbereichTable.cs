/*
 * Maps the "fertigungsbereich" table under a given alias, giving each of its nine columns a
 * readonly TableColumn bound to this instance, with FertbereichID as the primary key. Each
 * instance creates its own column objects, so two aliases of the table never share them.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the table/view "fertigungsbereich"
    /// </summary>
    public sealed class FertigungsbereichTable : Table
    {


        public readonly TableColumn FertbereichID;
        public readonly TableColumn FertortID;
        public readonly TableColumn aNummer;
        public readonly TableColumn aBzeichnung;
        public readonly TableColumn Zeichnungsnummer;
        public readonly TableColumn fpBreite;
        public readonly TableColumn fpLaenge;
        public readonly TableColumn fpHoehe;
        public readonly TableColumn fpMaxgewicht;

        public FertigungsbereichTable(string alias) : base("fertigungsbereich", alias)
        {
            // The column name strings here are upper case while the field names are mixed case.
            // Only the string is handed to TableColumn, so renaming a field leaves the column name
            // unchanged.
            FertbereichID = new TableColumn(this, "FERTBEREICHID");
            this.primaryKey = FertbereichID;
            FertortID = new TableColumn(this, "FERTORTID");
            aNummer = new TableColumn(this, "ANUMMER");
            aBzeichnung = new TableColumn(this, "ABZEICHNUNG");
            Zeichnungsnummer = new TableColumn(this, "ZEICHNUNGSNUMMER");
            fpBreite = new TableColumn(this, "FPBREITE");
            fpLaenge = new TableColumn(this, "FPLAENGE");
            fpHoehe = new TableColumn(this, "FPHOEHE");
            fpMaxgewicht = new TableColumn(this, "FPMAXGEWICHT");
        }
    }
}

/*
 * Describes the table fertigungsauftragsucheinstellungen to the base Table with an alias supplied
 * by the caller, and exposes its eighteen columns as read-only TableColumn fields that each
 * reference this instance. Unlike the other two schema classes here, the constructor assigns
 * neither primaryKey nor autoInc, so those inherited fields keep whatever the base sets.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class FertigungsauftragsucheinstellungenTable : Table
    {
        public readonly TableColumn UserID;
        public readonly TableColumn aSuchstring;
        public readonly TableColumn aSuchfeld;
        /// <summary>
        /// Field names and column strings differ in case here: ArtikelID through Art map to strings
        /// with a lower-case first letter, such as artikelID and erstellt, while UserID and the
        /// fields starting with a or date keep the field's own spelling.
        /// </summary>
        public readonly TableColumn ArtikelID;
        public readonly TableColumn KundeID;
        public readonly TableColumn Erstellt;
        public readonly TableColumn Terminiert;
        public readonly TableColumn Disponiert;
        public readonly TableColumn Eingesteuert;
        public readonly TableColumn Ausgesteuert;
        public readonly TableColumn Abgeschlossen;
        public readonly TableColumn Archiviert;
        public readonly TableColumn Art;
        public readonly TableColumn aMin;
        public readonly TableColumn aMax;
        public readonly TableColumn dateLiefernbis;
        public readonly TableColumn dateEinsteuernbis;
        public readonly TableColumn dateFertigbis;

        /// <summary>
        /// Column objects are created in the same order as the field declarations, and alias goes
        /// to the base unchanged.
        /// </summary>
        public FertigungsauftragsucheinstellungenTable(string alias)
          : base("fertigungsauftragsucheinstellungen", alias)
        {
            UserID = new TableColumn(this, "UserID");
            aSuchstring = new TableColumn(this, "aSuchstring");
            aSuchfeld = new TableColumn(this, "aSuchfeld");
            ArtikelID = new TableColumn(this, "artikelID");
            KundeID = new TableColumn(this, "kundeID");
            Erstellt = new TableColumn(this, "erstellt");
            Terminiert = new TableColumn(this, "terminiert");
            Disponiert = new TableColumn(this, "disponiert");
            Eingesteuert = new TableColumn(this, "eingesteuert");
            Ausgesteuert = new TableColumn(this, "ausgesteuert");
            Abgeschlossen = new TableColumn(this, "abgeschlossen");
            Archiviert = new TableColumn(this, "archiviert");
            Art = new TableColumn(this, "art");
            aMin = new TableColumn(this, "aMin");
            aMax = new TableColumn(this, "aMax");
            dateLiefernbis = new TableColumn(this, "dateLiefernbis");
            dateEinsteuernbis = new TableColumn(this, "dateEinsteuernbis");
            dateFertigbis = new TableColumn(this, "dateFertigbis");
        }
    }
}

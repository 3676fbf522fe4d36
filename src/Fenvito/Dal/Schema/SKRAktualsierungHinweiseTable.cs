using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Fenvito Schema View Definition for SKRAktualsierung_Hinweise
    /// </summary>
    public sealed class SKRAktualsierungHinweiseTable : Table
    {

        /// <summary>
        /// Fenvito Schema Column Definition for SKRAktualsierung_Hinweise.id
        /// </summary>
        public readonly TableColumn id;

        /// <summary>
        /// Fenvito Schema Column Definition for SKRAktualsierung_Hinweise.name
        /// </summary>
        public readonly TableColumn name;

        /// <summary>
        /// Fenvito Schema Column Definition for SKRAktualsierung_Hinweise.erklaerung
        /// </summary>
        public readonly TableColumn erklärung;

        /// <summary>
        /// Fenvito Schema Column Definition for SKRAktualsierung_Hinweise.skraktualisierungid
        /// </summary>
        public readonly TableColumn skraktualisierungid;

        public SKRAktualsierungHinweiseTable(string alias)
            : base("skraktualsierung_hinweise", alias)
        {
            // The id column is built first and then set as the primary key, so lookups by key use
            // this column.
            this.id = new TableColumn(this, "id");
            this.primaryKey = this.id;

            this.name = new TableColumn(this, "name");
            // The field is spelled with an umlaut, but the database column name is the ASCII form
            // "erklaerung"; keep the string as it is.
            this.erklärung = new TableColumn(this, "erklaerung");
            // This holds the id of the parent update row in the skraktualsierung table.
            this.skraktualisierungid = new TableColumn(this, "skraktualisierungid");
        }
    }
}

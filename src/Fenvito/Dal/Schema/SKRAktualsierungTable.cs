using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Fenvito Schema View Definition for SKRAktualsierung
    /// </summary>
    public sealed class SKRAktualsierungTable : Table
    {
         /// <summary>
        /// Fenvito Schema Column Definition for SKRAktualsierung.id
        /// </summary>
        public readonly TableColumn id;

        /// <summary>
        /// Fenvito Schema Column Definition for SKRAktualsierung.Bezeichnung
        /// </summary>
        public readonly TableColumn Bezeichnung;

        /// <summary>
        /// Fenvito Schema Column Definition for SKRAktualsierung.Jahr
        /// </summary>
        public readonly TableColumn Jahr;

        /// <summary>
        /// Fenvito Schema Column Definition for SKRAktualsierung.Aktualisierungsdatum
        /// </summary>
        public readonly TableColumn Aktualisierungsdatum;

        /// <summary>
        /// Fenvito Schema constructor for SKRAktualsierung.
        /// </summary>
        /// <param name="alias">The table alias to use for this instance.</param>
        public SKRAktualsierungTable(string alias)
            : base("skraktualsierung", alias)
        {
            // The column is created before it is assigned as the primary key, so the base class
            // receives a built column bound to this table and its alias.
            this.id = new TableColumn(this, "id");
            this.primaryKey = this.id;

            // Column names are passed exactly as stored in the database; renaming a field leaves
            // the query text unchanged, but changing the string breaks the mapping.
            this.Bezeichnung = new TableColumn(this, "Bezeichnung");
            this.Jahr = new TableColumn(this, "Jahr");
            this.Aktualisierungsdatum = new TableColumn(this, "Aktualisierungsdatum");

        }     

    }
}

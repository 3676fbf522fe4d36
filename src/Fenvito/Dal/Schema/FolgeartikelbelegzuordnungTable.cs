using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Schema mit dem Tabellenaliasnamen \"folgeartikelbelegzuordnung\".
    /// </summary>
    public sealed class FolgeartikelbelegzuordnungTable : Table {
         /// <summary>Die Spalte \"bestellposid\".</summary>
         public readonly TableColumn Bestellposid;
         /// <summary>Die Spalte \"folgeartikelposid\".</summary>
         public readonly TableColumn Folgeartikelposid;
         /// <summary>Die Spalte \"eparam\".</summary>
         public readonly TableColumn Eparam;
         /// <summary>Die Spalte \"folgeartikelid\".</summary>
         public readonly TableColumn Folgeartikelid;
        /// <summary>
        /// Erstellt ein neues Schema.
        /// </summary>
        /// <param name="alias">Alias dieser Tabelle</param>
        public FolgeartikelbelegzuordnungTable(string alias) : base("folgeartikelbelegzuordnung", alias) {
             // No primaryKey or autoInc is set here. The table is described without a key column.
             Bestellposid = new TableColumn(this, "bestellposid");
             // The field names are capitalised, but the column strings are all lowercase. Only the
             // strings map to the database.
             Folgeartikelposid = new TableColumn(this, "folgeartikelposid");
             Eparam = new TableColumn(this, "eparam");
             Folgeartikelid = new TableColumn(this, "folgeartikelid");
        }
    }
}

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Schema mit dem Tabellenaliasnamen \"fremdleistercache\".
    /// </summary>
    public sealed class FremdleistercacheTable : Table {
         /// <summary>Die Spalte \"UserID\".</summary>
         public readonly TableColumn UserID;
         /// <summary>Die Spalte \"LieferantID\".</summary>
         public readonly TableColumn LieferantID;
         /// <summary>Die Spalte \"aFremdleistungID\".</summary>
         public readonly TableColumn aFremdleistungID;
        /// <summary>
        /// Erstellt ein neues Schema.
        /// </summary>
        /// <param name="alias">Alias dieser Tabelle</param>
        public FremdleistercacheTable(string alias) : base("fremdleistercache", alias) {
             // No primaryKey or autoInc is set. The table is described without a key column.
             UserID = new TableColumn(this, "UserID");
             LieferantID = new TableColumn(this, "LieferantID");
             // aFremdleistungID keeps its "a" prefix as given in the column string.
             aFremdleistungID = new TableColumn(this, "aFremdleistungID");
        }
    }
}

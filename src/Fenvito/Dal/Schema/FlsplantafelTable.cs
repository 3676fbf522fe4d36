using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Schema mit dem Tabellenaliasnamen \"flsplantafel\".
    /// </summary>
    public sealed class FlsplantafelTable : Table {
         /// <summary>Die Spalte \"FlsID\".</summary>
         public readonly TableColumn FlsID;
         /// <summary>Die Spalte \"VersionHash\".</summary>
         public readonly TableColumn VersionHash;
         /// <summary>Die Spalte \"UserID\".</summary>
         public readonly TableColumn UserID;
        /// <summary>
        /// Erstellt ein neues Schema.
        /// </summary>
        /// <param name="alias">Alias dieser Tabelle</param>
        public FlsplantafelTable(string alias) : base("flsplantafel", alias) {
             // This constructor sets no primaryKey and no autoInc. The table is described without
             // a key column.
             FlsID = new TableColumn(this, "FlsID");
             // VersionHash is just another column here; nothing in this type computes or checks
             // it.
             VersionHash = new TableColumn(this, "VersionHash");
             UserID = new TableColumn(this, "UserID");
        }
    }
}

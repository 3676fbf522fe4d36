using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Schema mit dem Tabellenaliasnamen \"flsfeinzuordnung\".
    /// </summary>
    public sealed class FlsfeinzuordnungTable : Table {
         /// <summary>Die Spalte \"FEINID\".</summary>
         public readonly TableColumn FeinID;
         /// <summary>Die Spalte \"RESSOURCENHEADERID\".</summary>
         public readonly TableColumn RessourcenheaderID;
        /// <summary>
        /// Erstellt ein neues Schema.
        /// </summary>
        /// <param name="alias">Alias dieser Tabelle</param>
        public FlsfeinzuordnungTable(string alias) : base("flsfeinzuordnung", alias) {
             // The database column names here are uppercase ("FEINID", "RESSOURCENHEADERID"),
             // while the fields use mixed case. Only the string decides the mapped column.
             FeinID = new TableColumn(this, "FEINID");
                primaryKey = FeinID;
             RessourcenheaderID = new TableColumn(this, "RESSOURCENHEADERID");
                primaryKey = RessourcenheaderID;
        }
    }
}

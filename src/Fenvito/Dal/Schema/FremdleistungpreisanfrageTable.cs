using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Schema mit dem Tabellenaliasnamen \"fremdleistungpreisanfrage\".
    /// </summary>
    public sealed class FremdleistungpreisanfrageTable : Table {
         /// <summary>Die Spalte \"FremdleistungPreisanfrageID\".</summary>
         public readonly TableColumn FremdleistungPreisanfrageID;
         /// <summary>Die Spalte \"BAPID\".</summary>
         public readonly TableColumn BapID;
         /// <summary>Die Spalte \"TechposID\".</summary>
         public readonly TableColumn TechposID;
        /// <summary>
        /// Erstellt ein neues Schema.
        /// </summary>
        /// <param name="alias">Alias dieser Tabelle</param>
        public FremdleistungpreisanfrageTable(string alias) : base("fremdleistungpreisanfrage", alias) {
             // The key column is constructed before primaryKey is assigned.
             FremdleistungPreisanfrageID = new TableColumn(this, "FremdleistungPreisanfrageID");
                primaryKey = FremdleistungPreisanfrageID;
                // The key is auto-incremented.
                this.autoInc = true;
             // The field BapID maps to the uppercase column "BAPID", as in fremdleistung.
             BapID = new TableColumn(this, "BAPID");
             TechposID = new TableColumn(this, "TechposID");
        }
    }
}

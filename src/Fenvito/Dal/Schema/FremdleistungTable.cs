using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Schema mit dem Tabellenaliasnamen \"fremdleistung\".
    /// </summary>
    public sealed class FremdleistungTable : Table {
         /// <summary>Die Spalte \"FLID\".</summary>
         public readonly TableColumn FlID;
         /// <summary>Die Spalte \"FAPID\".</summary>
         public readonly TableColumn FapID;
         /// <summary>Die Spalte \"BestellBelegID\".</summary>
         public readonly TableColumn BestellBelegID;
         /// <summary>Die Spalte \"BAPID\".</summary>
         public readonly TableColumn BapID;
         /// <summary>Die Spalte \"EinkaufvorschlagID\".</summary>
         public readonly TableColumn EinkaufvorschlagID;
        /// <summary>
        /// Erstellt ein neues Schema.
        /// </summary>
        /// <param name="alias">Alias dieser Tabelle</param>
        public FremdleistungTable(string alias) : base("fremdleistung", alias) {
             // The fields FlID, FapID and BapID map to the uppercase column strings "FLID",
             // "FAPID" and "BAPID".
             FlID = new TableColumn(this, "FLID");
                primaryKey = FlID;
                // The key is auto-incremented, so inserts leave FLID to the database.
                this.autoInc = true;
             FapID = new TableColumn(this, "FAPID");
             BestellBelegID = new TableColumn(this, "BestellBelegID");
             // BAPID also appears in fremdleistungpreisanfrage, with the same column string.
             BapID = new TableColumn(this, "BAPID");
             EinkaufvorschlagID = new TableColumn(this, "EinkaufvorschlagID");
        }
    }
}

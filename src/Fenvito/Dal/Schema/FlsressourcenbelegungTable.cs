using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Schema mit dem Tabellenaliasnamen \"flsressourcenbelegung\".
    /// </summary>
    public sealed class FlsressourcenbelegungTable : Table {
         /// <summary>Die Spalte \"FlsRessbelegungID\".</summary>
         public readonly TableColumn FlsRessbelegungID;
         /// <summary>Die Spalte \"FaID\".</summary>
         public readonly TableColumn FaID;
         /// <summary>Die Spalte \"TechPosID\".</summary>
         public readonly TableColumn TechPosID;
         /// <summary>Die Spalte \"NettoMinuten\".</summary>
         public readonly TableColumn NettoMinuten;
         /// <summary>Die Spalte \"aKommentar\".</summary>
         public readonly TableColumn aKommentar;
         /// <summary>Die Spalte \"RessourcenbelegungID\".</summary>
         public readonly TableColumn RessourcenbelegungID;
         /// <summary>Die Spalte \"eBearbeitungstyp\".</summary>
         public readonly TableColumn eBearbeitungstyp;
         /// <summary>Die Spalte \"aBezeichnung\".</summary>
         public readonly TableColumn aBezeichnung;
         /// <summary>Die Spalte \"eZuordnungtyp\".</summary>
         public readonly TableColumn eZuordnungtyp;
         /// <summary>Die Spalte \"VariantenID\".</summary>
         public readonly TableColumn VariantenID;
        /// <summary>
        /// Erstellt ein neues Schema.
        /// </summary>
        /// <param name="alias">Alias dieser Tabelle</param>
        public FlsressourcenbelegungTable(string alias) : base("flsressourcenbelegung", alias) {
             // The key column is constructed before primaryKey is assigned. Assigning first would
             // store null.
             FlsRessbelegungID = new TableColumn(this, "FlsRessbelegungID");
                primaryKey = FlsRessbelegungID;
                // The key is auto-incremented, so new rows get their ID from the database.
                this.autoInc = true;
             FaID = new TableColumn(this, "FaID");
             TechPosID = new TableColumn(this, "TechPosID");
             NettoMinuten = new TableColumn(this, "NettoMinuten");
             aKommentar = new TableColumn(this, "aKommentar");
             // RessourcenbelegungID is distinct from the key FlsRessbelegungID. The names differ
             // only slightly, so pick the right field when writing queries.
             RessourcenbelegungID = new TableColumn(this, "RessourcenbelegungID");
             eBearbeitungstyp = new TableColumn(this, "eBearbeitungstyp");
             aBezeichnung = new TableColumn(this, "aBezeichnung");
             eZuordnungtyp = new TableColumn(this, "eZuordnungtyp");
             // The column is "VariantenID", while flsplanungvariante names its key "varianteID".
             // The spellings differ, so name-based matching would fail.
             VariantenID = new TableColumn(this, "VariantenID");
        }
    }
}

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Schema mit dem Tabellenaliasnamen \"flsmaschzeiterfassung\".
    /// </summary>
    public sealed class FlsmaschzeiterfassungTable : Table {
         /// <summary>Die Spalte \"FLSmaschZeitErfassungID\".</summary>
         public readonly TableColumn FLSmaschZeitErfassungID;
         /// <summary>Die Spalte \"FAPosID\".</summary>
         public readonly TableColumn FAPosID;
         /// <summary>Die Spalte \"MaschineID\".</summary>
         public readonly TableColumn MaschineID;
         /// <summary>Die Spalte \"MitarbeiterID\".</summary>
         public readonly TableColumn MitarbeiterID;
         /// <summary>Die Spalte \"bBearbeiTyp\".</summary>
         public readonly TableColumn bBearbeiTyp;
         /// <summary>Die Spalte \"DateStart\".</summary>
         public readonly TableColumn DateStart;
         /// <summary>Die Spalte \"DateEnde\".</summary>
         public readonly TableColumn DateEnde;
        /// <summary>
        /// Erstellt ein neues Schema.
        /// </summary>
        /// <param name="alias">Alias dieser Tabelle</param>
        public FlsmaschzeiterfassungTable(string alias) : base("flsmaschzeiterfassung", alias) {
             // The key column must exist before primaryKey refers to it. Otherwise the field would
             // still be null at assignment.
             FLSmaschZeitErfassungID = new TableColumn(this, "FLSmaschZeitErfassungID");
                primaryKey = FLSmaschZeitErfassungID;
                // The key is auto-incremented, so inserts should leave this column to the
                // database.
                this.autoInc = true;
             FAPosID = new TableColumn(this, "FAPosID");
             MaschineID = new TableColumn(this, "MaschineID");
             // MitarbeiterID and MaschineID are separate columns. A time entry can carry both
             // references at once.
             MitarbeiterID = new TableColumn(this, "MitarbeiterID");
             bBearbeiTyp = new TableColumn(this, "bBearbeiTyp");
             DateStart = new TableColumn(this, "DateStart");
             DateEnde = new TableColumn(this, "DateEnde");
        }
    }
}

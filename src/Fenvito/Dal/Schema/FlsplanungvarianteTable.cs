using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Schema mit dem Tabellenaliasnamen \"flsplanungvariante\".
    /// </summary>
    public sealed class FlsplanungvarianteTable : Table {
         /// <summary>Die Spalte \"varianteID\".</summary>
         public readonly TableColumn VarianteID;
         /// <summary>Die Spalte \"aBezeichnung\".</summary>
         public readonly TableColumn aBezeichnung;
         /// <summary>Die Spalte \"Von\".</summary>
         public readonly TableColumn Von;
         /// <summary>Die Spalte \"Bis\".</summary>
         public readonly TableColumn Bis;
         /// <summary>Die Spalte \"belegung\".</summary>
         public readonly TableColumn Belegung;
         /// <summary>Die Spalte \"Nummer\".</summary>
         public readonly TableColumn Nummer;
        /// <summary>
        /// Erstellt ein neues Schema.
        /// </summary>
        /// <param name="alias">Alias dieser Tabelle</param>
        public FlsplanungvarianteTable(string alias) : base("flsplanungvariante", alias) {
             // The field is VarianteID, but the column string is "varianteID". The string is what
             // maps to the database.
             VarianteID = new TableColumn(this, "varianteID");
                primaryKey = VarianteID;
                // Auto-increment is set after primaryKey so that it applies to this key.
                this.autoInc = true;
             aBezeichnung = new TableColumn(this, "aBezeichnung");
             // Von and Bis are separate columns; this type enforces no ordering between them.
             Von = new TableColumn(this, "Von");
             Bis = new TableColumn(this, "Bis");
             Belegung = new TableColumn(this, "belegung");
             Nummer = new TableColumn(this, "Nummer");
        }
    }
}

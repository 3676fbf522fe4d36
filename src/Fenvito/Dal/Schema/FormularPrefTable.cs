using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Schema mit dem Tabellenaliasnamen \"formular_pref\".
    /// </summary>
    public sealed class FormularPrefTable : Table {
         /// <summary>Die Spalte \"FormPrefID\".</summary>
         public readonly TableColumn FormPrefID;
         /// <summary>Die Spalte \"FormularID\".</summary>
         public readonly TableColumn FormularID;
         /// <summary>Die Spalte \"UserID\".</summary>
         public readonly TableColumn UserID;
         /// <summary>Die Spalte \"aParamName\".</summary>
         public readonly TableColumn aParamName;
         /// <summary>Die Spalte \"SpracheID\".</summary>
         public readonly TableColumn SpracheID;
        /// <summary>
        /// Erstellt ein neues Schema.
        /// </summary>
        /// <param name="alias">Alias dieser Tabelle</param>
        public FormularPrefTable(string alias) : base("formular_pref", alias) {
             // The key column is created first so that primaryKey receives a constructed column.
             FormPrefID = new TableColumn(this, "FormPrefID");
                primaryKey = FormPrefID;
                // The key is auto-incremented.
                this.autoInc = true;
             FormularID = new TableColumn(this, "FormularID");
             // UserID and SpracheID sit alongside FormularID. Several rows per form can differ by
             // user and language.
             UserID = new TableColumn(this, "UserID");
             aParamName = new TableColumn(this, "aParamName");
             SpracheID = new TableColumn(this, "SpracheID");
        }
    }
}

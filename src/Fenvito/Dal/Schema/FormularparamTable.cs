using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Schema mit dem Tabellenaliasnamen \"formularparam\".
    /// </summary>
    public sealed class FormularparamTable : Table {
         /// <summary>Die Spalte \"FormParamID\".</summary>
         public readonly TableColumn FormParamID;
         /// <summary>Die Spalte \"FormMainID\".</summary>
         public readonly TableColumn FormMainID;
         /// <summary>Die Spalte \"aParamName\".</summary>
         public readonly TableColumn aParamName;
        /// <summary>
        /// Erstellt ein neues Schema.
        /// </summary>
        /// <param name="alias">Alias dieser Tabelle</param>
        public FormularparamTable(string alias) : base("formularparam", alias) {
             // The key column is constructed before primaryKey is assigned.
             FormParamID = new TableColumn(this, "FormParamID");
                primaryKey = FormParamID;
                // The key is auto-incremented.
                this.autoInc = true;
             // FormMainID is a plain column, not a key, in this type.
             FormMainID = new TableColumn(this, "FormMainID");
             aParamName = new TableColumn(this, "aParamName");
        }
    }
}

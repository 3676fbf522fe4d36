using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Schema mit dem Tabellenaliasnamen \"formulartor_subrpt\".
    /// </summary>
    public sealed class FormulartorSubrptTable : Table {
         /// <summary>Die Spalte \"SubRptID\".</summary>
         public readonly TableColumn SubRptID;
         /// <summary>Die Spalte \"aName\".</summary>
         public readonly TableColumn aName;
         /// <summary>Die Spalte \"aFilename\".</summary>
         public readonly TableColumn aFilename;
         /// <summary>Die Spalte \"blobDaten\".</summary>
         public readonly TableColumn BlobDaten;
        /// <summary>
        /// Erstellt ein neues Schema.
        /// </summary>
        /// <param name="alias">Alias dieser Tabelle</param>
        public FormulartorSubrptTable(string alias) : base("formulartor_subrpt", alias) {
             // SubRptID is the key here and auto-incremented. The same column name appears as a
             // plain column in formulartor_obj.
             SubRptID = new TableColumn(this, "SubRptID");
                primaryKey = SubRptID;
                this.autoInc = true;
             aName = new TableColumn(this, "aName");
             aFilename = new TableColumn(this, "aFilename");
             // The field BlobDaten maps to the column "blobDaten"; only the string decides the
             // mapping.
             BlobDaten = new TableColumn(this, "blobDaten");
        }
    }
}

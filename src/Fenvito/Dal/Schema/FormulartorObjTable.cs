using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Schema mit dem Tabellenaliasnamen \"formulartor_obj\".
    /// </summary>
    public sealed class FormulartorObjTable : Table {
         /// <summary>Die Spalte \"ObjectID\".</summary>
         public readonly TableColumn ObjectID;
         /// <summary>Die Spalte \"SubRptID\".</summary>
         public readonly TableColumn SubRptID;
         /// <summary>Die Spalte \"aName\".</summary>
         public readonly TableColumn aName;
         /// <summary>Die Spalte \"ROKind\".</summary>
         public readonly TableColumn ROKind;
         /// <summary>Die Spalte \"blobFormat\".</summary>
         public readonly TableColumn BlobFormat;
         /// <summary>Die Spalte \"blobDaten\".</summary>
         public readonly TableColumn BlobDaten;
        /// <summary>
        /// Erstellt ein neues Schema.
        /// </summary>
        /// <param name="alias">Alias dieser Tabelle</param>
        public FormulartorObjTable(string alias) : base("formulartor_obj", alias) {
             // ObjectID is the key, and autoInc is set right after it.
             ObjectID = new TableColumn(this, "ObjectID");
                primaryKey = ObjectID;
                this.autoInc = true;
             // SubRptID is also the key of formulartor_subrpt. Here it is an ordinary column.
             SubRptID = new TableColumn(this, "SubRptID");
             aName = new TableColumn(this, "aName");
             ROKind = new TableColumn(this, "ROKind");
             // BlobFormat and BlobDaten map to the lowercase column strings "blobFormat" and
             // "blobDaten".
             BlobFormat = new TableColumn(this, "blobFormat");
             BlobDaten = new TableColumn(this, "blobDaten");
        }
    }
}

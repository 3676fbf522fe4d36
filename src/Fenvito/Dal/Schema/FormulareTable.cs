using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Schema mit dem Tabellenaliasnamen \"formulare\".
    /// </summary>
    public sealed class FormulareTable : Table {
         /// <summary>Die Spalte \"FormularID\".</summary>
         public readonly TableColumn FormularID;
         /// <summary>Die Spalte \"FormularGrpID\".</summary>
         public readonly TableColumn FormularGrpID;
         /// <summary>Die Spalte \"aName\".</summary>
         public readonly TableColumn aName;
         /// <summary>Die Spalte \"aFilename\".</summary>
         public readonly TableColumn aFilename;
         /// <summary>Die Spalte \"aMatchcode\".</summary>
         public readonly TableColumn aMatchcode;
         /// <summary>Die Spalte \"aFormcodes\".</summary>
         public readonly TableColumn aFormcodes;
         /// <summary>Die Spalte \"aFilialdateiXML\".</summary>
         public readonly TableColumn aFilialdateiXML;
         /// <summary>Die Spalte \"bGesperrt\".</summary>
         public readonly TableColumn bGesperrt;
         /// <summary>Die Spalte \"blobDaten\".</summary>
         public readonly TableColumn BlobDaten;
         /// <summary>Die Spalte \"Timestamp\".</summary>
         public readonly TableColumn Timestamp;
         /// <summary>Die Spalte \"Version\".</summary>
         public readonly TableColumn Version;
         /// <summary>Die Spalte \"SpracheID\".</summary>
         public readonly TableColumn SpracheID;
         /// <summary>Die Spalte \"BereicheID\".</summary>
         public readonly TableColumn BereicheID;
         /// <summary>Die Spalte \"GueltigAb\".</summary>
         public readonly TableColumn GueltigAb;
         /// <summary>Die Spalte \"GueltigBis\".</summary>
         public readonly TableColumn GueltigBis;
         /// <summary>Die Spalte \"bMehrsprachig\".</summary>
         public readonly TableColumn bMehrsprachig;
        /// <summary>
        /// Erstellt ein neues Schema.
        /// </summary>
        /// <param name="alias">Alias dieser Tabelle</param>
        public FormulareTable(string alias) : base("formulare", alias) {
             // FormularID is the key but is not marked autoInc. Its values are not flagged as
             // database-generated here.
             FormularID = new TableColumn(this, "FormularID");
                primaryKey = FormularID;
             FormularGrpID = new TableColumn(this, "FormularGrpID");
             aName = new TableColumn(this, "aName");
             aFilename = new TableColumn(this, "aFilename");
             aMatchcode = new TableColumn(this, "aMatchcode");
             aFormcodes = new TableColumn(this, "aFormcodes");
             aFilialdateiXML = new TableColumn(this, "aFilialdateiXML");
             bGesperrt = new TableColumn(this, "bGesperrt");
             // The field BlobDaten maps to the lowercase column "blobDaten". Renaming the field
             // leaves the mapping unchanged.
             BlobDaten = new TableColumn(this, "blobDaten");
             // Timestamp and Version are separate columns; nothing in this type links them.
             Timestamp = new TableColumn(this, "Timestamp");
             Version = new TableColumn(this, "Version");
             SpracheID = new TableColumn(this, "SpracheID");
             BereicheID = new TableColumn(this, "BereicheID");
             // GueltigAb and GueltigBis are independent columns; no ordering between them is
             // enforced here.
             GueltigAb = new TableColumn(this, "GueltigAb");
             GueltigBis = new TableColumn(this, "GueltigBis");
             bMehrsprachig = new TableColumn(this, "bMehrsprachig");
        }
    }
}

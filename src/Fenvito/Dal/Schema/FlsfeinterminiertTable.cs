using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Schema mit dem Tabellenaliasnamen \"flsfeinterminiert\".
    /// </summary>
    public sealed class FlsfeinterminiertTable : Table {
         /// <summary>Die Spalte \"FLSfeinID\".</summary>
         public readonly TableColumn FLSfeinID;
         /// <summary>Die Spalte \"RessBelegungID\".</summary>
         public readonly TableColumn RessBelegungID;
         /// <summary>Die Spalte \"FLSDateVon\".</summary>
         public readonly TableColumn FLSDateVon;
         /// <summary>Die Spalte \"FLSDateBis\".</summary>
         public readonly TableColumn FLSDateBis;
         /// <summary>Die Spalte \"eStatus\".</summary>
         public readonly TableColumn eStatus;
         /// <summary>Die Spalte \"aKommentar\".</summary>
         public readonly TableColumn aKommentar;
         /// <summary>Die Spalte \"dauerNettoAG\".</summary>
         public readonly TableColumn DauerNettoAG;
         /// <summary>Die Spalte \"eBearbeitungstyp\".</summary>
         public readonly TableColumn eBearbeitungstyp;
         /// <summary>Die Spalte \"RessourcenheaderID\".</summary>
         public readonly TableColumn RessourcenheaderID;
         /// <summary>Die Spalte \"aBezeichnung\".</summary>
         public readonly TableColumn aBezeichnung;
        /// <summary>
        /// Erstellt ein neues Schema.
        /// </summary>
        /// <param name="alias">Alias dieser Tabelle</param>
        public FlsfeinterminiertTable(string alias) : base("flsfeinterminiert", alias) {
             // The key column is created first so that the primaryKey assignment below gets a
             // constructed column rather than a null field.
             FLSfeinID = new TableColumn(this, "FLSfeinID");
                primaryKey = FLSfeinID;
                // Marks the key as auto-incremented. Set it right after the key column so it
                // belongs to this key.
                this.autoInc = true;
             RessBelegungID = new TableColumn(this, "RessBelegungID");
             FLSDateVon = new TableColumn(this, "FLSDateVon");
             FLSDateBis = new TableColumn(this, "FLSDateBis");
             eStatus = new TableColumn(this, "eStatus");
             aKommentar = new TableColumn(this, "aKommentar");
             // The field is named DauerNettoAG, but the column string stays "dauerNettoAG".
             // Renaming the field does not change the column it maps to.
             DauerNettoAG = new TableColumn(this, "dauerNettoAG");
             eBearbeitungstyp = new TableColumn(this, "eBearbeitungstyp");
             // RessourcenheaderID also appears as a column in flsfeinzuordnung. Keep the name
             // string identical to that table when joining by name.
             RessourcenheaderID = new TableColumn(this, "RessourcenheaderID");
             aBezeichnung = new TableColumn(this, "aBezeichnung");
        }
    }
}

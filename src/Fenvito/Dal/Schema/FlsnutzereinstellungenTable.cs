using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Schema mit dem Tabellenaliasnamen \"flsnutzereinstellungen\".
    /// </summary>
    public sealed class FlsnutzereinstellungenTable : Table {
         /// <summary>Die Spalte \"UserID\".</summary>
         public readonly TableColumn UserID;
         /// <summary>Die Spalte \"warnmeldungen\".</summary>
         public readonly TableColumn Warnmeldungen;
         /// <summary>Die Spalte \"anzeigeoptionen\".</summary>
         public readonly TableColumn Anzeigeoptionen;
         /// <summary>Die Spalte \"scroll\".</summary>
         public readonly TableColumn Scroll;
         /// <summary>Die Spalte \"Timer\".</summary>
         public readonly TableColumn Timer;
         /// <summary>Die Spalte \"dateVon\".</summary>
         public readonly TableColumn dateVon;
         /// <summary>Die Spalte \"dateBis\".</summary>
         public readonly TableColumn dateBis;
         /// <summary>Die Spalte \"Jahr\".</summary>
         public readonly TableColumn Jahr;
         /// <summary>Die Spalte \"Monat\".</summary>
         public readonly TableColumn Monat;
         /// <summary>Die Spalte \"WerkbereichID\".</summary>
         public readonly TableColumn WerkbereichID;
         /// <summary>Die Spalte \"TimerAn\".</summary>
         public readonly TableColumn TimerAn;
         /// <summary>Die Spalte \"MonatJahr\".</summary>
         public readonly TableColumn MonatJahr;
         /// <summary>Die Spalte \"ZeitanzeigeModus\".</summary>
         public readonly TableColumn ZeitanzeigeModus;
         /// <summary>Die Spalte \"RessourceGrossAnsicht\".</summary>
         public readonly TableColumn RessourceGrossAnsicht;
         /// <summary>Die Spalte \"bSucheBeimStart\".</summary>
         public readonly TableColumn bSucheBeimStart;
         /// <summary>Die Spalte \"bAutomatischeSuche\".</summary>
         public readonly TableColumn bAutomatischeSuche;
         /// <summary>Die Spalte \"bLeitstandAnzeigen\".</summary>
         public readonly TableColumn bLeitstandAnzeigen;
         /// <summary>Die Spalte \"flsnutzereinstellungen\".</summary>
         public readonly TableColumn Flsnutzereinstellungen;
        /// <summary>
        /// Erstellt ein neues Schema.
        /// </summary>
        /// <param name="alias">Alias dieser Tabelle</param>
        public FlsnutzereinstellungenTable(string alias) : base("flsnutzereinstellungen", alias) {
             // UserID is the key, so this table holds one settings row per user value.
             UserID = new TableColumn(this, "UserID");
                primaryKey = UserID;
             Warnmeldungen = new TableColumn(this, "warnmeldungen");
             Anzeigeoptionen = new TableColumn(this, "anzeigeoptionen");
             Scroll = new TableColumn(this, "scroll");
             // Timer and TimerAn are two distinct columns. Changing one field does not touch the
             // other.
             Timer = new TableColumn(this, "Timer");
             // dateVon and dateBis keep their lowercase field names because the fields mirror the
             // column strings exactly.
             dateVon = new TableColumn(this, "dateVon");
             dateBis = new TableColumn(this, "dateBis");
             // Jahr, Monat and MonatJahr are three independent columns. Nothing here keeps them
             // consistent with each other.
             Jahr = new TableColumn(this, "Jahr");
             Monat = new TableColumn(this, "Monat");
             WerkbereichID = new TableColumn(this, "WerkbereichID");
             TimerAn = new TableColumn(this, "TimerAn");
             MonatJahr = new TableColumn(this, "MonatJahr");
             ZeitanzeigeModus = new TableColumn(this, "ZeitanzeigeModus");
             RessourceGrossAnsicht = new TableColumn(this, "RessourceGrossAnsicht");
             bSucheBeimStart = new TableColumn(this, "bSucheBeimStart");
             bAutomatischeSuche = new TableColumn(this, "bAutomatischeSuche");
             bLeitstandAnzeigen = new TableColumn(this, "bLeitstandAnzeigen");
             // This column has the same name as the table itself. The string passed here refers to
             // the column, while the table name comes from the base constructor call.
             Flsnutzereinstellungen = new TableColumn(this, "flsnutzereinstellungen");
        }
    }
}

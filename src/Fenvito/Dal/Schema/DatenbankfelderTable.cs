/*
 * Declares the "datenbankfelder" table with the auto-incremented primary key DatenbankfeldID and
 * four further columns, TabelleID, eTyp, aFeld and aBezeichnung, each bound to this instance and
 * its alias.
 */
using DatabaseLibrary.Dal;
using DatabaseLibrary.Db;

namespace Fenvito.Dal.Schema {
   public sealed class DatenbankfelderTable : Table {
      public readonly TableColumn DatenbankfeldID;
      public readonly TableColumn TabelleID;
      public readonly TableColumn eTyp;
      public readonly TableColumn aFeld;
      public readonly TableColumn aBezeichnung;
      public DatenbankfelderTable(string alias) : base("datenbankfelder", alias) {
         // This column is created before primaryKey is set, so the key refers to a constructed
         // column rather than to null.
         DatenbankfeldID = new TableColumn(this, "DatenbankfeldID");
         primaryKey = DatenbankfeldID;
         autoInc = true;
         TabelleID = new TableColumn(this, "TabelleID");
         eTyp = new TableColumn(this, "eTyp");
         aFeld = new TableColumn(this, "aFeld");
         aBezeichnung = new TableColumn(this, "aBezeichnung");
      }
   }
}

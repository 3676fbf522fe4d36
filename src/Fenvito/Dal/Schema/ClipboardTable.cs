/*
 * Declares the "clipboard" table with eight columns, each created against this instance so that it
 * carries the alias passed to the constructor, and with ClipboardID as its auto-incremented
 * primary key.
 */
using DatabaseLibrary.Dal;
using DatabaseLibrary.Db;

namespace Fenvito.Dal.Schema {
   public sealed class ClipboardTable : Table {
      public readonly TableColumn ClipboardID;
      public readonly TableColumn Nummer;
      public readonly TableColumn dateDatum;
      public readonly TableColumn BearbeiterID;
      public readonly TableColumn aBetreff;
      public readonly TableColumn aNotiz;
      public readonly TableColumn bPrivat;
      public readonly TableColumn VersionHash;
      /// <summary>
      /// Every new instance builds its own column objects, so two ClipboardTable objects
      /// constructed with different aliases never share a TableColumn.
      /// </summary>
      public ClipboardTable(string alias) : base("clipboard", alias) {
         ClipboardID = new TableColumn(this, "ClipboardID");
         primaryKey = ClipboardID;
         autoInc = true;
         Nummer = new TableColumn(this, "Nummer");
         dateDatum = new TableColumn(this, "dateDatum");
         BearbeiterID = new TableColumn(this, "BearbeiterID");
         aBetreff = new TableColumn(this, "aBetreff");
         aNotiz = new TableColumn(this, "aNotiz");
         bPrivat = new TableColumn(this, "bPrivat");
         VersionHash = new TableColumn(this, "VersionHash");
      }
   }
}

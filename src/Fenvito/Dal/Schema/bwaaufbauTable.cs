/*
 * Declares the "bwaaufbau" table with the auto-incremented primary key BWApositionID and eleven
 * further columns: eSeite, aBezeichnung, Nummer, GruppeID1 to GruppeID5, fpWert1, fpWert2 and
 * VersionHash. All of them are bound to this instance and the alias it was given.
 */
using DatabaseLibrary.Dal;
using DatabaseLibrary.Db;

namespace Fenvito.Dal.Schema {
   public sealed class BwaaufbauTable : Table {
      public readonly TableColumn BWApositionID;
      public readonly TableColumn eSeite;
      public readonly TableColumn aBezeichnung;
      public readonly TableColumn Nummer;
      public readonly TableColumn GruppeID1;
      public readonly TableColumn GruppeID2;
      public readonly TableColumn GruppeID3;
      public readonly TableColumn GruppeID4;
      public readonly TableColumn GruppeID5;
      public readonly TableColumn fpWert1;
      public readonly TableColumn fpWert2;
      public readonly TableColumn VersionHash;
      public BwaaufbauTable(string alias) : base("bwaaufbau", alias) {
         BWApositionID = new TableColumn(this, "BWApositionID");
         primaryKey = BWApositionID;
         autoInc = true;
         eSeite = new TableColumn(this, "eSeite");
         aBezeichnung = new TableColumn(this, "aBezeichnung");
         Nummer = new TableColumn(this, "Nummer");
         // GruppeID1 to GruppeID5 are five fixed fields. Adding a sixth means adding a new
         // readonly field and a new TableColumn line here, with its column name as the string.
         GruppeID1 = new TableColumn(this, "GruppeID1");
         GruppeID2 = new TableColumn(this, "GruppeID2");
         GruppeID3 = new TableColumn(this, "GruppeID3");
         GruppeID4 = new TableColumn(this, "GruppeID4");
         GruppeID5 = new TableColumn(this, "GruppeID5");
         // fpWert1 and fpWert2 are likewise two fixed columns, created in the same order as they
         // are declared.
         fpWert1 = new TableColumn(this, "fpWert1");
         fpWert2 = new TableColumn(this, "fpWert2");
         VersionHash = new TableColumn(this, "VersionHash");
      }
   }
}

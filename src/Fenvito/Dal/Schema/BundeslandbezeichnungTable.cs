/*
 * Declares the "bundeslandbezeichnung" table with three columns: the auto-incremented primary key
 * BundeslandBezeichnungID, plus aBezeichnungEinzahl and aBezeichnungMehrzahl, each bound to the
 * instance built for the given alias.
 */
using DatabaseLibrary.Dal;
using DatabaseLibrary.Db;

namespace Fenvito.Dal.Schema {
   public sealed class BundeslandbezeichnungTable : Table {
      public readonly TableColumn BundeslandBezeichnungID;
      public readonly TableColumn aBezeichnungEinzahl;
      public readonly TableColumn aBezeichnungMehrzahl;
      public BundeslandbezeichnungTable(string alias) : base("bundeslandbezeichnung", alias) {
         BundeslandBezeichnungID = new TableColumn(this, "BundeslandBezeichnungID");
         primaryKey = BundeslandBezeichnungID;
         autoInc = true;
         aBezeichnungEinzahl = new TableColumn(this, "aBezeichnungEinzahl");
         aBezeichnungMehrzahl = new TableColumn(this, "aBezeichnungMehrzahl");
      }
   }
}

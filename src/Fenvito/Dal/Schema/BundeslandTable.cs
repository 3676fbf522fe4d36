/*
 * Declares the "bundesland" table as a Table subclass whose readonly fields each hold one
 * TableColumn. The constructor passes the table name and a caller-chosen alias to the base, builds
 * every column with this instance as its owner, and marks BundID as the auto-incremented primary
 * key.
 */
using DatabaseLibrary.Dal;
using DatabaseLibrary.Db;

namespace Fenvito.Dal.Schema {
   public sealed class BundeslandTable : Table {
      public readonly TableColumn BundID;
      public readonly TableColumn LandID;
      public readonly TableColumn aBundname;
      public readonly TableColumn aIntrastatKuerzel;
      public readonly TableColumn aBundnameENG;
      public readonly TableColumn aBundnameSPA;
      public readonly TableColumn aBundnameFRE;
      public readonly TableColumn aISO3166;
      public readonly TableColumn aERechnungKolumbienCode;
      public BundeslandTable(string alias) : base("bundesland", alias) {
         BundID = new TableColumn(this, "BundID");
         // BundID is constructed on the line before this assignment. Assigning it any earlier
         // would hand primaryKey a null, because readonly fields start unset.
         primaryKey = BundID;
         autoInc = true;
         LandID = new TableColumn(this, "LandID");
         aBundname = new TableColumn(this, "aBundname");
         aIntrastatKuerzel = new TableColumn(this, "aIntrastatKuerzel");
         aBundnameENG = new TableColumn(this, "aBundnameENG");
         aBundnameSPA = new TableColumn(this, "aBundnameSPA");
         aBundnameFRE = new TableColumn(this, "aBundnameFRE");
         aISO3166 = new TableColumn(this, "aISO3166");
         aERechnungKolumbienCode = new TableColumn(this, "aERechnungKolumbienCode");
      }
   }
}

/*
 * Declares the "datagridviewcolumnindices" table with seven columns: DatagridViewID, UserID,
 * PhysicalIndex, Virtualindex, Width, bVisible and aName. Each is bound to this instance and its
 * alias, and unlike the datagridviews table, this one sets no autoInc.
 */
using DatabaseLibrary.Dal;
using DatabaseLibrary.Db;

namespace Fenvito.Dal.Schema {
   public sealed class DatagridviewcolumnindicesTable : Table {
      public readonly TableColumn DatagridViewID;
      public readonly TableColumn UserID;
      public readonly TableColumn PhysicalIndex;
      public readonly TableColumn Virtualindex;
      public readonly TableColumn Width;
      public readonly TableColumn bVisible;
      public readonly TableColumn aName;
      public DatagridviewcolumnindicesTable(string alias) : base("datagridviewcolumnindices", alias) {
         // This is passed as "datagridViewID", the same lower-case start the datagridviews and
         // datagridviewcolumnsort tables use, so all three share one column name.
         DatagridViewID = new TableColumn(this, "datagridViewID");
         primaryKey = DatagridViewID;
         UserID = new TableColumn(this, "UserID");
         primaryKey = UserID;
         PhysicalIndex = new TableColumn(this, "PhysicalIndex");
         primaryKey = PhysicalIndex;
         Virtualindex = new TableColumn(this, "Virtualindex");
         Width = new TableColumn(this, "Width");
         bVisible = new TableColumn(this, "bVisible");
         aName = new TableColumn(this, "aName");
      }
   }
}

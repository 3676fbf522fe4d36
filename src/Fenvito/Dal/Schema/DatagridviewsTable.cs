/*
 * Declares the "datagridviews" table: an auto-incremented primary key DatagridViewID and an aName
 * column.
 */
using DatabaseLibrary.Dal;
using DatabaseLibrary.Db;

namespace Fenvito.Dal.Schema {
   public sealed class DatagridviewsTable : Table {
      public readonly TableColumn DatagridViewID;
      public readonly TableColumn aName;
      public DatagridviewsTable(string alias) : base("datagridviews", alias) {
         // This is passed as "datagridViewID", matching the name the two other datagridview tables
         // give their DatagridViewID column.
         DatagridViewID = new TableColumn(this, "datagridViewID");
         primaryKey = DatagridViewID;
         autoInc = true;
         aName = new TableColumn(this, "aName");
      }
   }
}

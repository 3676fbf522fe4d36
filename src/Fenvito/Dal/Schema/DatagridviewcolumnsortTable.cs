/*
 * Declares the "datagridviewcolumnsort" table with four columns: DatagridViewID, UserID,
 * SortColumnIdx and bAsc.
 */
using DatabaseLibrary.Dal;
using DatabaseLibrary.Db;

namespace Fenvito.Dal.Schema {
   public sealed class DatagridviewcolumnsortTable : Table {
      public readonly TableColumn DatagridViewID;
      public readonly TableColumn UserID;
      public readonly TableColumn SortColumnIdx;
      public readonly TableColumn bAsc;
      /// <summary>
      /// Unlike the tables here that have an ID column, this constructor assigns neither primaryKey
      /// nor autoInc.
      /// </summary>
      public DatagridviewcolumnsortTable(string alias) : base("datagridviewcolumnsort", alias) {
         // The field is DatagridViewID, but the name passed is "datagridViewID", the same spelling
         // the datagridviews and datagridviewcolumnindices tables use.
         DatagridViewID = new TableColumn(this, "datagridViewID");
         UserID = new TableColumn(this, "UserID");
         SortColumnIdx = new TableColumn(this, "SortColumnIdx");
         bAsc = new TableColumn(this, "bAsc");
      }
   }
}

/*
 * Describes the "kassenbuchuser" table with an auto-incrementing key and three further columns.
 * Each column is created once in the constructor and exposed as a readonly field for query
 * building.
 */
using DatabaseLibrary.Dal;
using DatabaseLibrary.Dal.Select;
using DatabaseLibrary.Dal.Join;
using DatabaseLibrary.Dal.Where;
using DatabaseLibrary.Dal.Data;
using DatabaseLibrary.Dal.Alias;
using DatabaseLibrary.Dal.Group;
using DatabaseLibrary.Dal.Order;
using DatabaseLibrary.Dal.Schema;
using DatabaseLibrary.Dal.Provider;
namespace Fenvito.Dal.Schema
{
  public sealed class KassenbuchuserTable: Table
  {
    public KassenbuchuserTable(string alias) : base("kassenbuchuser", alias)
    {
      KassenbuchUserID = new TableColumn(this, "KassenbuchUserID");
      primaryKey = KassenbuchUserID;
      // Flags the key column set just above as auto-incrementing, next to the primaryKey
      // assignment as in the other tables.
      autoInc = true;
      KassenbuchID = new TableColumn(this, "KassenbuchID");
      UserID = new TableColumn(this, "UserID");
      VersionHash = new TableColumn(this, "VersionHash");
    }
    public readonly TableColumn KassenbuchUserID;
    public readonly TableColumn KassenbuchID;
    public readonly TableColumn UserID;
    public readonly TableColumn VersionHash;
  }
}

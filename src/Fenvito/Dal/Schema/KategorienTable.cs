/*
 * Describes the "kategorien" table for query building. The constructor binds one readonly
 * TableColumn per database column under the given alias and flags KategorienID as an
 * auto-incrementing primary key.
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
  public sealed class KategorienTable: Table
  {
    public KategorienTable(string alias) : base("kategorien", alias)
    {
      KategorienID = new TableColumn(this, "KategorienID");
      primaryKey = KategorienID;
      autoInc = true;
      aBez = new TableColumn(this, "aBez");
      // The fields Lft, Rgt and Root are capitalised, yet the column strings passed are lowercase
      // "lft", "rgt" and "root"; only the strings name the database columns.
      Lft = new TableColumn(this, "lft");
      Rgt = new TableColumn(this, "rgt");
      Root = new TableColumn(this, "root");
      LieferantID = new TableColumn(this, "LieferantID");
      aFullSubPath = new TableColumn(this, "aFullSubPath");
    }
    public readonly TableColumn KategorienID;
    public readonly TableColumn aBez;
    public readonly TableColumn Lft;
    public readonly TableColumn Rgt;
    public readonly TableColumn Root;
    public readonly TableColumn LieferantID;
    public readonly TableColumn aFullSubPath;
  }
}

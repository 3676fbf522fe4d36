/*
 * Describes the "kennzahlen_bilder" table, whose C# class name drops the underscore. The
 * constructor creates each column once under the given alias and sets an auto-incrementing
 * KennzahlenBildID key.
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
  public sealed class KennzahlenBilderTable: Table
  {
    public KennzahlenBilderTable(string alias) : base("kennzahlen_bilder", alias)
    {
      KennzahlenBildID = new TableColumn(this, "KennzahlenBildID");
      primaryKey = KennzahlenBildID;
      autoInc = true;
      // The field KzID stands for the column "KZID", the same name KennzahlenTable uses for its
      // key; the blob columns below likewise use a lowercase "blob" prefix.
      KzID = new TableColumn(this, "KZID");
      BlobBild = new TableColumn(this, "blobBild");
      BlobBildENG = new TableColumn(this, "blobBildENG");
      BlobBildSPA = new TableColumn(this, "blobBildSPA");
      BlobBildFRE = new TableColumn(this, "blobBildFRE");
    }
    public readonly TableColumn KennzahlenBildID;
    public readonly TableColumn KzID;
    public readonly TableColumn BlobBild;
    public readonly TableColumn BlobBildENG;
    public readonly TableColumn BlobBildSPA;
    public readonly TableColumn BlobBildFRE;
  }
}

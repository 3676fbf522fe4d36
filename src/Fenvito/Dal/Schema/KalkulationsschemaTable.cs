/*
 * Maps the "kalkulationsschema" database table for the query library. The constructor binds each
 * readonly TableColumn field to its column name under the caller's alias and marks the key.
 * Callers then use these fields as column references when building statements.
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
  public sealed class KalkulationsschemaTable: Table
  {
    public KalkulationsschemaTable(string alias) : base("kalkulationsschema", alias)
    {
      KalkulationsschemaID = new TableColumn(this, "KalkulationsschemaID");
      // The key is set only after its column exists; assigning it any earlier would store null.
      primaryKey = KalkulationsschemaID;
      autoInc = true;
      KalkulationsartID = new TableColumn(this, "KalkulationsartID");
      // The six fpPL columns differ only by their digit, with one field for each database column.
      fpPL1Wert = new TableColumn(this, "fpPL1Wert");
      fpPL2Wert = new TableColumn(this, "fpPL2Wert");
      fpPL3Wert = new TableColumn(this, "fpPL3Wert");
      fpPL4Wert = new TableColumn(this, "fpPL4Wert");
      fpPL5Wert = new TableColumn(this, "fpPL5Wert");
      fpPL6Wert = new TableColumn(this, "fpPL6Wert");
      aBezeichnung = new TableColumn(this, "aBezeichnung");
    }
    public readonly TableColumn KalkulationsschemaID;
    public readonly TableColumn KalkulationsartID;
    public readonly TableColumn fpPL1Wert;
    public readonly TableColumn fpPL2Wert;
    public readonly TableColumn fpPL3Wert;
    public readonly TableColumn fpPL4Wert;
    public readonly TableColumn fpPL5Wert;
    public readonly TableColumn fpPL6Wert;
    public readonly TableColumn aBezeichnung;
  }
}

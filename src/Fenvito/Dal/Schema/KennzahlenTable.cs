/*
 * Describes the "kennzahlen" table for query building, with KzID as primary key and twelve further
 * columns. Each column is a readonly TableColumn created once under the caller's alias.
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
  public sealed class KennzahlenTable: Table
  {
    public KennzahlenTable(string alias) : base("kennzahlen", alias)
    {
      KzID = new TableColumn(this, "KZID");
      // Unlike the other tables here, autoInc is not assigned after the key, so this key keeps
      // whatever default the base Table gives that flag.
      primaryKey = KzID;
      KZNr = new TableColumn(this, "KZNr");
      aBezeichnung = new TableColumn(this, "aBezeichnung");
      aDetailliert = new TableColumn(this, "aDetailliert");
      aText = new TableColumn(this, "aText");
      // Four operand columns follow with only a digit to tell them apart; this class treats them
      // as plain columns with no relation to each other.
      aOperand1 = new TableColumn(this, "aOperand1");
      aOperand2 = new TableColumn(this, "aOperand2");
      aOperand3 = new TableColumn(this, "aOperand3");
      aOperand4 = new TableColumn(this, "aOperand4");
      aTextENG = new TableColumn(this, "aTextENG");
      aTextSPA = new TableColumn(this, "aTextSPA");
      aTextFRE = new TableColumn(this, "aTextFRE");
      eBearbeitungsstatus = new TableColumn(this, "eBearbeitungsstatus");
    }
    public readonly TableColumn KzID;
    public readonly TableColumn KZNr;
    public readonly TableColumn aBezeichnung;
    public readonly TableColumn aDetailliert;
    public readonly TableColumn aText;
    public readonly TableColumn aOperand1;
    public readonly TableColumn aOperand2;
    public readonly TableColumn aOperand3;
    public readonly TableColumn aOperand4;
    public readonly TableColumn aTextENG;
    public readonly TableColumn aTextSPA;
    public readonly TableColumn aTextFRE;
    public readonly TableColumn eBearbeitungsstatus;
  }
}

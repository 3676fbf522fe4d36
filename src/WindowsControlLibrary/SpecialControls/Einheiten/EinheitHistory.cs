/*
 * Binds Einheit to the change-history base, supplying ppseinheit as the table, the label "Einheit"
 * with neuter gender, and the EinheitID and HistoryID link columns.
 */
using Tables = Fenvito.Dal.Schema.Tables;

namespace WindowsControlLibrary.SpecialControls.Einheiten
{
 public class EinheitHistory : Änderungsverfolgung.History
 {
  public EinheitHistory()
   : this((Einheit) null)
  {
  }

  public EinheitHistory(Einheit PPSeinheit)
   : base((DatabaseLibrary.Base.IDatensatz) PPSeinheit, EinheitHistory.EntityParams, Tables.Einheithistoryzuordnung.EinheitID, Tables.Einheithistoryzuordnung.HistoryID)
  {
  }

  /// <summary>
  /// A new parameter object is built on each access.
  /// </summary>
  private static Base.Helper.EntityParams EntityParams => new Base.Helper.EntityParams()
  {
   Tabelle = Tables.Ppseinheit,
   EntityBezeichnung = "Einheit",
   EntityGeschlecht = Base.Helper.Geschlecht.Sächlich
  };
 }
}

/*
 * Pairs an Einheit with a WaWiEinheitModus that chooses whether the symbol, singular name or
 * plural name is shown. Constructors resolve the unit from text, an ID or an object, falling back
 * to EinheitenTabelle.LeereEinheit for empty text or a null unit. Three shared instances are
 * created lazily. The == operator compares unit IDs only, while Equals and KomplettGleich also
 * require the same mode.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;


namespace WindowsControlLibrary.SpecialControls.Einheiten
{
 [ Serializable ]
 public class WaWiEinheit
 {
  private static WaWiEinheit leereWE;
  private static WaWiEinheit stückWE;
  private static WaWiEinheit stdWE;

  private Einheit einheit;


  private WaWiEinheitModus modus;


  /// <summary>
  /// The match-code lookup also returns the mode matching the given text; empty text gives the
  /// empty unit in symbol mode.
  /// </summary>
  public WaWiEinheit(string Einheit)
  {
   if (string.IsNullOrEmpty(Einheit))
   {
    this.einheit = EinheitenTabelle.LeereEinheit;
    this.modus = WaWiEinheitModus.Einheitenzeichen;
   }
   else
    this.einheit = EinheitenTabelle.GetEinheitByMatchCode(Einheit, out modus);
  }

  /// <summary>
  /// The caller fixes the mode regardless of which text matched.
  /// </summary>
  public WaWiEinheit(string Einheit, WaWiEinheitModus Modus)
  {
   this.einheit = string.IsNullOrEmpty(Einheit) ? EinheitenTabelle.LeereEinheit : EinheitenTabelle.GetEinheitByMatchCode(Einheit);
   this.modus = Modus;
  }

  public WaWiEinheit(int EinheitID, WaWiEinheitModus Modus)
  {
   this.einheit = EinheitenTabelle.GetEinheitByID(EinheitID);
   this.modus = Modus;
  }

  public WaWiEinheit(Einheit Einheit)
  {
   this.einheit = Einheit != null ? Einheit : EinheitenTabelle.LeereEinheit;
   this.modus = WaWiEinheitModus.Einheitenzeichen;
  }

  public WaWiEinheit(Einheit Einheit, WaWiEinheitModus Modus)
  {
   this.einheit = Einheit != null ? Einheit : EinheitenTabelle.LeereEinheit;
   this.modus = Modus;
  }

  public static WaWiEinheit LeereEinheit => WaWiEinheit.leereWE ?? (WaWiEinheit.leereWE = new WaWiEinheit(EinheitenTabelle.LeereEinheit, WaWiEinheitModus.Einheitenzeichen));


  /// <summary>
  /// Built from the same StückEinheit as StückEinheit but cached separately, so the two are
  /// distinct instances that compare equal.
  /// </summary>
  public static WaWiEinheit StandardEinheit => WaWiEinheit.stdWE ?? (WaWiEinheit.stdWE = new WaWiEinheit(EinheitenTabelle.StückEinheit, WaWiEinheitModus.Einheitenzeichen));


  public static WaWiEinheit StückEinheit => WaWiEinheit.stückWE ?? (WaWiEinheit.stückWE = new WaWiEinheit(EinheitenTabelle.StückEinheit, WaWiEinheitModus.Einheitenzeichen));


  public Einheit Einheit => this.einheit;


  public WaWiEinheitModus Modus => this.modus;


  public int ID => this.einheit.ID;


  public string Bezeichnung
  {
   get
   {
    switch (this.modus)
    {
     case WaWiEinheitModus.Bezeichnung:
      return this.einheit.Bezeichnung;
     case WaWiEinheitModus.Bezeichnung_MZ:
      return this.einheit.Bezeichnung_Mehrzahl;
     default:
      return this.einheit.Einheitenzeichen;
    }
   }
  }

  public string Bezeichnung_ML(Globalization.ISOcode Iso)
  {
   string str;
   switch (this.modus)
   {
    case WaWiEinheitModus.Bezeichnung:
     str = this.einheit.Bezeichnung_ML(Iso);
     break;
    case WaWiEinheitModus.Bezeichnung_MZ:
     str = this.einheit.Bezeichnung_Mehrzahl_ML(Iso);
     break;
    default:
     str = this.einheit.Einheitenzeichen_ML(Iso);
     break;
   }
   // An empty name or plural falls back to the symbol in the same language.
   if (string.IsNullOrEmpty(str) && this.modus != WaWiEinheitModus.Einheitenzeichen)
    str = this.einheit.Einheitenzeichen_ML(Iso);
   return str;
  }

  public string Einheitenzeichen => this.einheit.Einheitenzeichen;


  public override bool Equals(object WE)
  {
   WaWiEinheit waWiEinheit = WE as WaWiEinheit;
   // Since == compares IDs only, Equals means same unit ID and same mode.
   return waWiEinheit != (WaWiEinheit) null && waWiEinheit == this && waWiEinheit.modus == this.modus;
  }

  public override int GetHashCode()
  {
   // Uses the unit ID, so units with the same ID but different modes share a hash.
   return this.einheit == null ? base.GetHashCode() : this.einheit.ID;
  }

  public static bool operator ==(WaWiEinheit A, WaWiEinheit B)
  {
   if ((object) B == null)
    return (object) A == null;
   return (object) A != null && A.einheit.ID == B.einheit.ID;
  }

  public static bool operator !=(WaWiEinheit A, WaWiEinheit B) => !(A == B);

  public static WaWiEinheitModus GetModus(Einheit E, string Wert)
  {
   // The singular is checked first, so a text equal to both singular and plural gives Bezeichnung;
   // any other text gives Einheitenzeichen.
   return E.Bezeichnung == Wert ? WaWiEinheitModus.Bezeichnung : (E.Bezeichnung_Mehrzahl == Wert ? WaWiEinheitModus.Bezeichnung_MZ : WaWiEinheitModus.Einheitenzeichen);
  }

  public static bool KomplettGleich(WaWiEinheit A, WaWiEinheit B)
  {
   // Two nulls count as equal; otherwise this is Equals, including the mode.
   return (object) A != (WaWiEinheit) null ? A.Equals((object) B) : (object) B == (WaWiEinheit) null;
  }
 }
}

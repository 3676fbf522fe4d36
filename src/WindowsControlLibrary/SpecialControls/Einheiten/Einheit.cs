/*
 * Models one unit of measure, stored as a row of the ppseinheit table. Its symbol, singular name
 * and plural name are each held as a per-language ZJson value, alongside factor, category, flag
 * bits, lock and default state, and two e-invoice codes. Tracked setters report old and new values
 * to a lazily created EinheitHistory before assigning. Save writes every column in one
 * transaction, inserting or updating according to isnew, and keeps the translation entry under
 * Einheit_Path in step with the name. For a new unit it also registers the unit with its owning
 * EinheitenTabelle, while Delete undoes all three.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Win32;


namespace WindowsControlLibrary.SpecialControls.Einheiten
{
 public class Einheit : DatabaseLibrary.Base.IDatensatz, DatabaseLibrary.IDatabaseRow
 {
  /// <summary>
  /// Owning table; Save adds the unit to it after the first insert and Delete removes it.
  /// </summary>
  private EinheitenTabelle einheiten;
  private EinheitKategorie kategorie;
  private Änderungsverfolgung.History history;
  /// <summary>
  /// Bit set loaded from the bSystem column; the System bit blocks edits of the name and symbol
  /// texts unless super is set.
  /// </summary>
  private Einheit.Flags flags;
  private bool istGesperrt;
  private bool isnew;
  private bool modified;
  private bool standardEinheit;
  /// <summary>
  /// Process-wide switch that lets name and symbol setters edit system units; only the static
  /// constructor sets it to true.
  /// </summary>
  internal static bool super = false;
  private decimal faktor;
  private int id;
  private DatabaseLibrary.JSON.ZJson jsonBez;
  private DatabaseLibrary.JSON.ZJson jsonBezMz;
  private DatabaseLibrary.JSON.ZJson jsonEz;
  private static Belege.ElektronischeRechnungArt art;
  private static string Einheit_Path = "datenbank\\ppseinheit";
  private string bezeichnung = "";
  /// <summary>
  /// Name as last loaded or saved; the update path of Save renames the translation entry from this
  /// value to the current one.
  /// </summary>
  private string bezeichnung_old = "";
  private string bezeichnungMZ = "";
  private string einheitenzeichen = "";
  private string codeKolumbien;
  private string codeZugferd;

  /// <summary>
  /// Runs once, on first use of the type; for any user other than ID 1, or without the checked
  /// extended feature, super stays false.
  /// </summary>
  static Einheit()
  {
   if (Benutzerverwaltung.User.Current.UserID != 1 || !CallaTia.Lizenzen.CheckExtendedFeature(99999))
    return;
   // CreateSubKey opens the key or creates it; a missing value defaults to "0", which leaves super
   // false.
   using (RegistryKey subKey = Registry.CurrentUser.CreateSubKey(Benutzerverwaltung.User.Current.RegistryBasePath))
    Einheit.super = subKey.GetValue("Einheiten bearbeiten", (object)"0").ToString() == "1";
  }

  /// <summary>
  /// History is disabled first so the initial setup is not logged; a new unit starts with factor 1,
  /// no flag bits and empty texts in the user's language.
  /// </summary>
  public Einheit(EinheitenTabelle Einheiten)
  {
   this.History.Enabled = false;
   this.einheiten = Einheiten;
   this.isnew = true;
   this.faktor = Decimal.One;
   this.flags = (Einheit.Flags) 0;
   Globalization.ISOcode sprache = Benutzerverwaltung.User.Current.ISO639_2B;
   this.jsonEz = new DatabaseLibrary.JSON.ZJson(sprache);
   this.jsonBez = new DatabaseLibrary.JSON.ZJson(sprache);
   this.jsonBezMz = new DatabaseLibrary.JSON.ZJson(sprache);
  }

  public Einheit(EinheitenTabelle Einheiten, DatabaseLibrary.IDataRecordEx RD)
  {
   Globalization.ISOcode sprache = Benutzerverwaltung.User.Current.ISO639_2B;
   this.History.Enabled = false;
   this.einheiten = Einheiten;
   this.id = RD.GetInt32("EinheitID");
   // Assigned through the property, so a stored factor below the minimum throws here; Kategorie is
   // likewise set through its logging setter.
   this.Faktor = RD.GetDecimal("fpFaktor");
   this.flags = (Einheit.Flags) RD.GetByte("bSystem");
   this.istGesperrt = RD.GetBoolean("bGesperrt");
   this.standardEinheit = RD.GetBoolean("bDefault");
   this.Kategorie = EinheitKategorie.GetByID(RD.GetInt32("KategorieID"));
   this.codeKolumbien = RD.GetNullsafeString("aERechnungKolumbienCode");
   this.codeZugferd = RD.GetNullsafeString("aERechnungUNN20N21Code");
   string ezText = RD.GetString("aEinheitenzeichen");
   // An empty or "{}" symbol column resets all three texts to empty German values, so aBez and
   // aBezeichnungMZ are not read and bezeichnung stays "".
   if (ezText == "" || ezText == "{}")
   {
    sprache = Globalization.ISOcode.GER;
    this.jsonEz = new DatabaseLibrary.JSON.ZJson(sprache);
    this.jsonBez = new DatabaseLibrary.JSON.ZJson(sprache);
    this.jsonBezMz = new DatabaseLibrary.JSON.ZJson(sprache);
    this.jsonBezMz.SetString(sprache, "");
    this.jsonBez.SetString(sprache, "");
    this.jsonEz.SetString(sprache, "");
   }
   else
   {
    this.jsonEz = new DatabaseLibrary.JSON.ZJson(sprache, ezText);
    // When the JSON yields no value, the raw column text is kept as the plain string.
    this.einheitenzeichen = this.jsonEz.GetString() ?? RD.GetString("aEinheitenzeichen");
    string bezText = RD.GetString("aBez");
    this.jsonBez = new DatabaseLibrary.JSON.ZJson(sprache, bezText ?? "");
    this.bezeichnung = this.jsonBez.GetString() ?? bezText;
    string bezMzText = RD.GetString("aBezeichnungMZ");
    this.jsonBezMz = new DatabaseLibrary.JSON.ZJson(sprache, bezMzText ?? "");
    this.bezeichnungMZ = this.jsonBezMz.GetString() ?? bezMzText;
   }
   // bezeichnung_old starts as the loaded name.
   this.bezeichnung_old = this.bezeichnung;
  }

  /// <summary>
  /// All stored language values; Entspricht searches these lists.
  /// </summary>
  public List<string> Bezeichnung_Liste => this.jsonBez.Values;

  public List<string> Bezeichnung_Mehrzahl_Liste => this.jsonBezMz.Values;

  public List<string> Einheitenzeichen_Liste => this.jsonEz.Values;

  public EinheitKategorie Kategorie
  {
   get => this.kategorie;
   set
   {
    this.History.OnUpdateValue(Globalization.Sprachtools.Translate("Kategorie"), (object) this.kategorie, (object) value);
    this.kategorie = value;
   }
  }

  /// <summary>
  /// Created on first access, which is the History.Enabled assignment in either constructor.
  /// </summary>
  public Änderungsverfolgung.History History => this.history ?? (this.history = (Änderungsverfolgung.History) new EinheitHistory(this));

  /// <summary>
  /// Read from wawieinrichtung on first access and cached statically for all units; while cached, a
  /// changed setting is not read again.
  /// </summary>
  public static Belege.ElektronischeRechnungArt ElektronischeRechnungArt
  {
   get
   {
    if (Einheit.art == null)
     Einheit.art = Belege.ElektronischeRechnungArt.GetByID(Convert.ToInt32(Benutzerverwaltung.User.Current.Datenbankverbindung.getScalar("SELECT eElektronischeRechnungArt FROM wawieinrichtung")));
    return Einheit.art;
   }
  }

  public bool Gesperrt
  {
   get => this.istGesperrt;
   set
   {
    this.History.OnUpdateValue(Globalization.Sprachtools.Translate("Ist Gesperrt"), (object) this.istGesperrt, (object) value);
    this.istGesperrt = value;
   }
  }

  public bool IsNew => this.isnew;

  public bool Modified => this.modified;

  public bool SI_Einheit => (this.flags & Einheit.Flags.SI_Einheit) != 0;

  public bool StandardEinheit
  {
   get => this.standardEinheit;
   set
   {
    this.History.OnUpdateValue(Globalization.Sprachtools.Translate("Ist Standardeinheit"), (object) this.standardEinheit, (object) value);
    this.standardEinheit = value;
   }
  }

  /// <summary>
  /// True when either bit is set, e.g. flags 2 (SI only) gives SystemEigen true while the name
  /// setters stay unlocked, since they test only bit 1.
  /// </summary>
  public bool SystemEigen => (this.flags & Einheit.Flags.SystemMask) != 0;

  public Decimal Faktor
  {
   get => this.faktor;
   set
   {
    // The bound is 1E-28, the smallest positive decimal, so zero and negatives throw before
    // anything is logged or assigned.
    if (value < 0.0000000000000000000000000001M)
     throw new ArgumentOutOfRangeException(Globalization.Sprachtools.Translate("Faktor zu klein"));
    this.History.OnUpdateValue(Globalization.Sprachtools.Translate("Faktor"), (object) this.faktor, (object) value);
    this.faktor = value;
   }
  }

  public int ID => this.id;

  public string Bezeichnung
  {
   // Reads the current user's language each time; returns "" instead of null when that language
   // has no value.
   get => this.jsonBez.GetString(Benutzerverwaltung.User.Current.ISO639_2B) ?? "";
   set
   {
    // On a locked system unit the assignment is silently ignored.
    if (!Einheit.super && (this.flags & Einheit.Flags.System) != 0)
     return;
    this.History.OnUpdateValue(Globalization.Sprachtools.Translate("Bezeichnung"), (object) this.bezeichnung, (object) value);
    this.jsonBez.SetString(Benutzerverwaltung.User.Current.ISO639_2B, value);
    // The plain field follows the last name set so that Save writes the translation for it.
    this.bezeichnung = value;
   }
  }

  public string Bezeichnung_ML(Globalization.ISOcode Iso) => this.jsonBez.GetString(Iso) ?? "";

  /// <summary>
  /// Unlike the non-raw getters, these return null when the user's language has no value.
  /// </summary>
  public string Bezeichnung_Mehrzahl_Raw => this.jsonBezMz.GetString(Benutzerverwaltung.User.Current.ISO639_2B);

  public string Bezeichnung_Raw => this.jsonBez.GetString(Benutzerverwaltung.User.Current.ISO639_2B);

  public string Bezeichnung_Mehrzahl
  {
   get => this.jsonBezMz.GetString(Benutzerverwaltung.User.Current.ISO639_2B) ?? "";
   set
   {
    if (!Einheit.super && (this.flags & Einheit.Flags.System) != 0)
     return;
    this.History.OnUpdateValue(Globalization.Sprachtools.Translate("Bezeichnung MZ"), (object) this.bezeichnungMZ, (object) value);
    this.jsonBezMz.SetString(Benutzerverwaltung.User.Current.ISO639_2B, value);
   }
  }

  public string Bezeichnung_Mehrzahl_ML(Globalization.ISOcode Iso) => this.jsonBezMz.GetString(Iso) ?? "";

  public string CodeElektronischeRechnung
  {
   // The configured invoice type selects the column: UBLXML uses the Colombian code, every other
   // type the ZUGFeRD code.
   get => ElektronischeRechnungArt.ID == Belege.ElektronischeRechnungArt.UBLXML.ID ? this.CodeKolumbien : this.CodeZugferd;
   set
   {
    if (ElektronischeRechnungArt.ID == Belege.ElektronischeRechnungArt.UBLXML.ID)
     this.CodeKolumbien = value;
    else
     this.CodeZugferd = value;
   }
  }

  public string CodeKolumbien
  {
   get
   {
    // The default is written back to the field, so Save persists "ZZ" for an empty code.
    if (string.IsNullOrEmpty(this.codeKolumbien))
     this.codeKolumbien = "ZZ";
    return this.codeKolumbien;
   }
   set => this.codeKolumbien = value;
  }

  /// <summary>
  /// The getter replaces empty values with "ZZ" and maps PCE to another code. It stores the
  /// result, so later saves write the mapped value.
  /// </summary>
  public string CodeZugferd
  {
   get
   {
    if (string.IsNullOrEmpty(this.codeZugferd))
     this.codeZugferd = "ZZ";
    else if (this.codeZugferd == "PCE")
     this.codeZugferd = "H87";
    return this.codeZugferd;
   }
   set => this.codeZugferd = value;
  }

  public string Einheitenzeichen
  {
   // Falls back through Einheitenzeichen_NE when the user's language has no symbol.
   get => this.jsonEz.GetString(Benutzerverwaltung.User.Current.ISO639_2B) ?? this.Einheitenzeichen_NE;
   set
   {
    if (!Einheit.super && (this.flags & Einheit.Flags.System) != 0)
     return;
    this.History.OnUpdateValue(Globalization.Sprachtools.Translate("Einheitenzeichen"), (object) this.einheitenzeichen, (object) value);
    this.jsonEz.SetString(Benutzerverwaltung.User.Current.ISO639_2B, value);
   }
  }

  public string Einheitenzeichen_ML(Globalization.ISOcode Iso) => this.jsonEz.GetString(Iso) ?? this.Einheitenzeichen_NE;

  /// <summary>
  /// Fallback chain: user language (plus the joker entry when enabled), then German, then the first
  /// stored value, then "".
  /// </summary>
  private string Einheitenzeichen_NE
  {
   get
   {
    string einheitenzeichenRaw = this.Einheitenzeichen_Raw;
    if (einheitenzeichenRaw != null)
     return einheitenzeichenRaw;
    string str = this.jsonEz.GetString("ger");
    if (string.IsNullOrEmpty(str))
    {
     List<string> values = this.jsonEz.Values;
     // E.g. a symbol stored only for one non-German language, with no joker, returns that single
     // value.
     return values.Count > 0 ? values[0] : "";
    }
    return str;
   }
  }

  /// <summary>
  /// With ZJson.HasJoker set, a missing user-language value falls back to the joker entry;
  /// otherwise null is returned.
  /// </summary>
  public string Einheitenzeichen_Raw => !DatabaseLibrary.JSON.ZJson.HasJoker ? this.jsonEz.GetString(Benutzerverwaltung.User.Current.ISO639_2B) : this.jsonEz.GetString(Benutzerverwaltung.User.Current.ISO639_2B) ?? this.jsonEz.GetString(DatabaseLibrary.JSON.ZJson.Joker);

  /// <summary>
  /// Symbol first, then the singular and plural names only if not already present, e.g. "m",
  /// "Meter", "Meter" gives {"m", "Meter"}.
  /// </summary>
  public string[] StringArray
  {
   get
   {
    List<string> stringList = new List<string>();
    stringList.Add(this.Einheitenzeichen);
    if (!stringList.Contains(this.Bezeichnung))
     stringList.Add(this.Bezeichnung);
    if (!stringList.Contains(this.Bezeichnung_Mehrzahl))
     stringList.Add(this.Bezeichnung_Mehrzahl);
    return stringList.ToArray();
   }
  }

  /// <summary>
  /// The row is deleted without a transaction, then the unit leaves its table and the translation
  /// for the current bezeichnung is removed.
  /// </summary>
  public void Delete()
  {
   Benutzerverwaltung.User.Current.Datenbankverbindung.DeleteRow("ppseinheit", "einheitID=" + this.id.ToString());
   this.einheiten.RemoveEinheit(this);
   Globalization.FlagX flags;
   Globalization.Sprachtools.DeleteTupel(this.bezeichnung, Einheit.Einheit_Path, out flags);
  }

  /// <summary>
  /// Compares case-insensitively against every language value of symbol, name and plural, e.g. "KG"
  /// matches a stored "kg"; null, blank or "*" never match.
  /// </summary>
  public bool Entspricht(string Bezeichnung)
  {
   if (Bezeichnung == null || Bezeichnung.Trim() == "" || Bezeichnung == "*")
    return false;
   string str = Bezeichnung.ToLower();
   foreach (string einheitenzeichen in this.Einheitenzeichen_Liste)
   {
    if (einheitenzeichen.ToLower() == str)
     return true;
   }
   foreach (string bezeichnung in this.Bezeichnung_Liste)
   {
    if (bezeichnung.ToLower() == str)
     return true;
   }
   foreach (string mehrzahl in this.Bezeichnung_Mehrzahl_Liste)
   {
    if (mehrzahl.ToLower() == str)
     return true;
   }
   return false;
  }

  /// <summary>
  /// Clears only the modified flag; edited values are not restored.
  /// </summary>
  public void Reject() => this.modified = false;

  /// <summary>
  /// Runs in one transaction. A duplicate-entry error triggers a rollback, rethrown as
  /// ApplicationException; other exceptions are rolled back and rethrown.
  /// </summary>
  public void Save()
  {
   Benutzerverwaltung.User current = Benutzerverwaltung.User.Current;
   DatabaseLibrary.DB_Connection datenbankverbindung = current.Datenbankverbindung;
   try
   {
    datenbankverbindung.BeginTransaction();
    // Guarantees a German symbol in the stored JSON by copying the symbol shown to the current
    // user when German is missing.
    if (this.jsonEz.GetString("ger") == null)
     this.jsonEz.SetString(Globalization.ISOcode.GER, this.Einheitenzeichen);
    DatabaseLibrary.ParameterArray parameters = new DatabaseLibrary.ParameterArray();
    parameters.AddRange(new DatabaseLibrary.Parameter[10]
    {
     new DatabaseLibrary.Parameter("aBez", (object) this.jsonBez.JSON),
     new DatabaseLibrary.Parameter("aEinheitenzeichen", (object) this.jsonEz.JSON),
     new DatabaseLibrary.Parameter("aBezeichnungMZ", (object) this.jsonBezMz.JSON),
     new DatabaseLibrary.Parameter("bDefault", (object) this.standardEinheit),
     new DatabaseLibrary.Parameter("KategorieID", (object) this.kategorie),
     new DatabaseLibrary.Parameter("bGesperrt", (object) this.istGesperrt),
     new DatabaseLibrary.Parameter("fpFaktor", (object) this.faktor),
     new DatabaseLibrary.Parameter("bSystem", (object) this.flags),
     new DatabaseLibrary.Parameter("aERechnungKolumbienCode", (object) this.CodeKolumbien),
     new DatabaseLibrary.Parameter("aERechnungUNN20N21Code", (object) this.CodeZugferd)
    });
    // The history is cleared and enabled, and the creation is logged, before the insert; the unit
    // and its translation key are registered once the new ID is known.
    if (this.isnew)
    {
     this.History.DeleteEntries(this.History.Count);
     this.History.Enabled = true;
     this.History.LogCreation();
     this.id = datenbankverbindung.InsertValues_ID("ppseinheit", (DatabaseLibrary.Parameter[]) parameters);
     this.einheiten.AddEinheit(this);
     int key;
     Globalization.Sprachtools.Upsert_Key(this.bezeichnung, this.bezeichnung, Einheit.Einheit_Path, out key);
     Globalization.Sprachtools.Upsert_Value(datenbankverbindung, key, this.bezeichnung, this.bezeichnung, "", Einheit.Einheit_Path, current.Sprache.ID);
    }
    else
    {
     // Existing rows are updated by ID, and the translation entry follows a rename from
     // bezeichnung_old.
     datenbankverbindung.UpdateValues("ppseinheit", "EinheitID=" + this.id.ToString(), (DatabaseLibrary.Parameter[]) parameters);
     Globalization.FlagX flags;
     Globalization.Sprachtools.RenameTupel(this.bezeichnung, this.bezeichnung_old, Einheit.Einheit_Path, out flags);
     Globalization.Sprachtools.Upsert_Value(datenbankverbindung, -1, this.bezeichnung, this.bezeichnung, this.bezeichnung_old, Einheit.Einheit_Path, current.Sprache.ID);
    }
    // The table-change record is written inside the same transaction, so a rollback discards it
    // too.
    DatabaseLibrary.DbTools.SetTableChanged(datenbankverbindung, current.ID, "ppseinheit");
    datenbankverbindung.Commit();
    // State changes only after commit; if Save throws, isnew stays true and the next call inserts
    // again.
    this.modified = false;
    this.isnew = false;
    this.History.Save();
    // Resets the rename base so the next save compares against the name just saved.
    this.bezeichnung_old = this.bezeichnung;
   }
   catch (DatabaseLibrary.Base.FenvitoDuplicateEntryException ex)
   {
    datenbankverbindung.Rollback();
    throw new ApplicationException(ex.Message);
   }
   catch
   {
    datenbankverbindung.Rollback();
    throw;
   }
  }

  public void SetModified() => this.modified = true;

  public override string ToString() => this.Einheitenzeichen;

  /// <summary>
  /// Stored in the bSystem byte; bit 1 locks the texts, bit 2 marks an SI unit, and SystemMask
  /// covers both.
  /// </summary>
  [System.Flags]
  private enum Flags
  {
   System = 1,
   SI_Einheit = 2,
   SystemMask = SI_Einheit | System,
  }
 }
}

/*
 * Shows the text column of one database table in a combo box, keyed by an ID column, and maps
 * between displayed text and row ID. SetContent records the table, columns and optional WHERE
 * appendix, then loads the list through EnsureInited and FillComboBox. GetSelectedValueDBKey and
 * SetSelectedValueDBKey translate text to ID and back, and share one static cache across every
 * instance. Validation marks text that has no matching row and can insert it through OnHinzufügen
 * and AddText, which either raises NeuerEintrag or writes the row itself. With ZJsonSupport on,
 * items are ZJson objects and lookups read the current user's language from stored JSON.
 */
using DatabaseLibrary;
using DatabaseLibrary.Base;
using DatabaseLibrary.Dal;
using DatabaseLibrary.Dal.Schema;
using DatabaseLibrary.JSON;
using LicenseLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;

namespace WindowsControlLibrary.SpecialControls
{
  /// <summary>
  /// Summary description for EditableComboBox.
  /// Ein bearbeitbares Auswahlfeld
  /// </summary>
  public class EditableComboBox : FenvitoComboBox, IValidatableControl
  {
    public EditableComboBox()
    {
      this.InitializeComponent();

      // Without a current user, as in the designer, the menu items are never created. The property
      // setters below check the same condition before they touch them.
      if (User.Current == null) return;

      this.Sorted = true;

      this.miBearbeiten = new MenuItem(Sprachtools.Translate("Bearbeiten"), new EventHandler(this.OnBearbeiten));
      this.miHinzufügen = new MenuItem(Sprachtools.Translate("Hinzufügen"), new EventHandler(this.OnHinzufügen));
      this.miAusschneiden = new MenuItem(Sprachtools.Translate("Ausschneiden"), new EventHandler(this.OnAusschneiden));
      this.miEinfügen = new MenuItem(Sprachtools.Translate("Einfügen"), new EventHandler(this.OnEinfügen));
      this.miLöschen = new MenuItem(Sprachtools.Translate("Löschen"), new EventHandler(this.OnLöschen));

      this.contextMenu1.MenuItems.Add(this.miBearbeiten);
      this.contextMenu1.MenuItems.Add(this.miHinzufügen);
      this.contextMenu1.MenuItems.Add(new MenuItem("-"));
      this.contextMenu1.MenuItems.Add(this.miAusschneiden);
      this.contextMenu1.MenuItems.Add(new MenuItem(Sprachtools.Translate("Kopieren"), new EventHandler(this.OnKopieren)));
      this.contextMenu1.MenuItems.Add(this.miEinfügen);
      this.contextMenu1.MenuItems.Add(this.miLöschen);

      this.ContextMenu = this.contextMenu1;

      // Switches on the static cache for all instances. Setting it to true again keeps the entries
      // already stored.
      CacheDataFromDB_GetSelectedValueDBKey = true;
    }



    #region Properties

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [Bindable(true)]
    public ZJson SelectedZJsonItem
    {
      get
      {
        // With ZJson support, an empty selection yields an empty ZJson in the user's language with
        // ID 0. Otherwise a ZJson item is returned as it is, and any other item's string is
        // wrapped with the user's language.
        if (zjsonSupport)
        {
          if ((SelectedItem == null) || (SelectedItem.ToString() == ""))
            return new ZJson(User.Current.ISO639_2B, "", 0);
        }

        if(SelectedItem is ZJson asZJson)
          return asZJson;

        return new ZJson(SelectedItem.ToString(), User.Current.ISO639_2B);
      }
      set => SelectedItem = value;
    }



    /// <summary>
    /// Read by OnValidating: when false, empty text cancels validation and shows an error.
    /// </summary>
    bool allowEmtpy = true;
    [System.ComponentModel.DefaultValue(true)]
    public bool AllowEmpty
    {
      get => allowEmtpy;
      set => allowEmtpy = value;
    }



    /// <summary>
    /// When true, each drop-down resets initialized, so the list is reloaded from the database
    /// every time it opens.
    /// </summary>
    bool autoClear = false;
    [System.ComponentModel.DefaultValue(false)]
    public bool AutoClear
    {
      get => autoClear;
      set => autoClear = value;
    }



    bool bearbeitenErlauben = true;
    [System.ComponentModel.DefaultValue(true)]
    public bool BearbeitenErlauben
    {
      get => bearbeitenErlauben;
      set
      {
        // IsReadOnly also writes miBearbeiten.Enabled, so whichever of the two setters runs last
        // decides the menu state.
        bearbeitenErlauben = value;
        if (User.Current == null) return;
        miBearbeiten.Enabled = value;
      }
    }



    /// <summary>
    /// One remembered text/ID pair. A lookup matches only when table, ID column and text column
    /// agree, plus the text or the ID.
    /// </summary>
    internal struct SelectedValueDBKeyCache
    {
      internal int id;
      internal string table;
      internal string idCol;
      internal string textCol;
      internal string text;
    };
    /// <summary>
    /// Static, so every control and every table share it. Null means caching is off. Entries are
    /// never removed one by one, only dropped all together when caching is switched off.
    /// </summary>
    static List<SelectedValueDBKeyCache> l_SelectedValueDBKeyCache = null;


    public static bool CacheDataFromDB_GetSelectedValueDBKey
    {
      get => l_SelectedValueDBKeyCache != null;
      set
      {
        // False discards the whole cache. True creates an empty list only when none exists yet.
        if (!value) l_SelectedValueDBKeyCache = null;
        else if (!CacheDataFromDB_GetSelectedValueDBKey)
        {
          l_SelectedValueDBKeyCache = new List<SelectedValueDBKeyCache>();
        }
      }
    }



    /// <summary>
    /// When false, OnValidating skips the unknown-value handling entirely and just clears the
    /// error.
    /// </summary>
    bool fragenObHinzufügen = true;
    [System.ComponentModel.DefaultValue(true)]
    public bool FragenObHinzufügen
    {
      get => fragenObHinzufügen;
      set => fragenObHinzufügen = value;
    }


    bool hinzufügenerlauben = true;
    [System.ComponentModel.DefaultValue(true)]
    public bool HinzufügenErlauben
    {
      get => hinzufügenerlauben;
      set
      {
        // Checked by OnHinzufügen, so it gates the menu item, the Insert key and the add offered
        // during validation.
        hinzufügenerlauben = value;
        if (User.Current == null) return;
        miHinzufügen.Enabled = value;
      }
    }



    /// <summary>
    /// When true, validation inserts an unknown value at once instead of asking.
    /// </summary>
    bool hinzufügenOhneFrage = false;
    [System.ComponentModel.DefaultValue(false)]
    public bool HinzufügenOhneFrage
    {
      get => hinzufügenOhneFrage;
      set => hinzufügenOhneFrage = value;
    }


    bool isReadOnly = false; // geht nicht vom IValidatableControl auf win element control base gestiegen, da einzigstes Control, das es wirklich geben muss. wurde beim Textboxcontrol auch bewusst so gelöst
    [System.ComponentModel.DefaultValue(false)]
    public bool IsReadOnly
    {
      get => isReadOnly;
      set
      {
        isReadOnly = value;
        if (User.Current == null) return;

        bool bearbeitbar = !isReadOnly;
        miBearbeiten.Enabled = bearbeitbar;
        miHinzufügen.Enabled = bearbeitbar;
        miAusschneiden.Enabled = bearbeitbar;
        miEinfügen.Enabled = bearbeitbar;
        miLöschen.Enabled = bearbeitbar;
      }
    }



    /// <summary>
    /// Sent as the bSKR98eingestellt parameter for the buchungstext table in lookups and inserts,
    /// and passed on to the edit dialog.
    /// </summary>
    bool skrKolumbienEingestellt = false;
    [System.ComponentModel.DefaultValue(false)]
    public bool SKRKolumbienEingestellt
    {
      get => skrKolumbienEingestellt;
      set => skrKolumbienEingestellt = value;
    }


    /// <summary>
    /// When false, SetSelectedValueDBKey(0) clears the text instead of looking up ID 0.
    /// </summary>
    bool id0_zulässig = false;
    [System.ComponentModel.DefaultValue(false)]
    public bool ID0_zulässig
    {
      get => id0_zulässig;
      set => id0_zulässig = value;
    }


    bool sortInt = false;
    /// <summary>
    /// Es wird eine Sortierung der Integerwerte durchgeführt (aber noch nicht überall eingesetzt!) 
    /// und die Sortierung wird deaktiviert!
    /// </summary>
    [System.ComponentModel.DefaultValue(false)]
    public bool SortInteger
    {
      get => sortInt;
      set
      {
        // Setting true switches Sorted off. Setting false leaves Sorted as it is.
        sortInt = value;
        if (value)
          Sorted = !value;
      }
    }



    bool zjsonSupport = false;
    [System.ComponentModel.DefaultValue(false)]
    public bool ZJsonSupport
    {
      get => zjsonSupport;
      set
      {
        // Turning this on forces DropDownList style. Turning it off does not restore the earlier
        // style.
        zjsonSupport = value;
        if (value) DropDownStyle = ComboBoxStyle.DropDownList;
      }
    }



    [System.ComponentModel.DefaultValue("")]
    public override string Text
    {
      get
      {
        // Returns the selected ZJson item's string rather than its display text.
        if (zjsonSupport && SelectedItem != null && SelectedItem is ZJson)
          return (SelectedItem as ZJson).GetString();

        return base.Text;
      }
      set
      {
        // Loads the items first so the search below sees them. Null is treated as empty text.
        EnsureInited();
        string s = value ?? "";
        int i = 0;
        // Walks Items in order, and i == -1 marks a match. Example: items "A","B" with value "B"
        // selects index 1. With value "C", i ends at 2 and the text is set without a selection.
        foreach (object o in Items)
        {
          if (o is string)
          {
            if (!((o as string) == s)) { i++; continue; }
            SelectedIndex = i;

            base.Text = s;
            i = -1;
            break;
          }
          // An item that is neither a string nor a ZJson ends the search with i still positive, so
          // the raw text is used.
          if (!(o is ZJson)) break;
          if ((o as ZJson).GetString() == s)
          {
            SelectedIndex = i;
            i = -1;
            break;
          }
          i++;
        }

        if (i > -1) base.Text = s;
      }
    }
    #endregion


    /// <summary>Fügt ein Item in die Combobox ein</summary>
    public virtual bool AddText(string NewText)
    {
      try
      {
        // With a handler registered, the handler does the insert and the list is reloaded. The ID
        // in the event arguments is not read here.
        if (NeuerEintrag != null)
        {
          //Neuen Eintrag in DB hinzufügen
          NeuerEintragEventArgs nArgs = new NeuerEintragEventArgs(NewText);
          this.NeuerEintrag.Invoke(this, nArgs);
          this.FillComboBox();
        }
        else
        {
          // Existing text is rejected with a message and no insert.
          if (this.DoppelteEinträgePrüfen(NewText))
          {
            MessageBox.Show(FindForm(), Sprachtools.Translate("Das Feld '{0}' existiert schon.", NewText), Sprachtools.Translate("Achtung - Doppelter Eintrag"), MessageBoxButtons.OK);
            return false;
          }

          // Tables without auto-increment get the next free ID up front, kept in id. autoInc comes
          // from AutoIncTable, which SetContent calls.
          if (!this.autoInc) this.id = dbConn.NextAvailableID(Tabelle, AbfrageID);

          // als Parameter sicherer evtl Sonderzeichen (Apostroph!)
          ParameterArray p = new ParameterArray();

          // Tax-rate text is converted to decimal. Non-numeric text throws a FormatException,
          // which is not caught below.
          if (Tabelle == "steuersatz" && AbfrageID == "StSatzID")
            p.Add(new Parameter(Abfragespalte, Convert.ToDecimal(NewText)));
          else if (Tabelle == "buchungstext")
          {
            p.Add(new Parameter("bSKR98eingestellt", this.SKRKolumbienEingestellt));
            p.Add(new Parameter(Abfragespalte, NewText));
          }
          else
          {
            // Stored as the JSON of a ZJson whose string is set in the user's language.
            if (zjsonSupport)
            {
              ZJson zj = new ZJson(User.Current.ISO639_2B);
              zj.SetString(NewText);
              p.Add(new Parameter(Abfragespalte, zj.JSON));
            }
            else
            {
              p.Add(new Parameter(Abfragespalte, NewText));
            }

            // ID combos also store the filter column value, so the new row falls inside the same
            // filter.
            if (this.IDCombobox && !string.IsNullOrEmpty(this.WhereSpalte))
              p.Add(new Parameter(WhereSpalte, WhereWert));
          }

          if (p.Count > 0)
          {
            // The ID parameter always goes first. With auto-increment it is null and the generated
            // ID is returned into id.
            if (this.autoInc)
            {
              p.InsertFirst(new Parameter(AbfrageID, null));
              this.id = dbConn.InsertValues_ID(Tabelle, (Parameter[])p);
            }
            else
            {
              p.InsertFirst(new Parameter(AbfrageID, id));
              dbConn.InsertValues(Tabelle, (Parameter[])p);
            }
          }

          FillComboBox();
        }

        // cce holds the last dialog opened by ShowEditDialog and stays assigned after it closes.
        // Its IsNew flag is reset after a successful add.
        if (cce != null) cce.IsNew = false;
        return true;
      }
      catch (FenvitoDuplicateEntryException)
      {
        FenvitoEvents.Notification(Sprachtools.Translate("Es existiert bereits ein Eintrag mit diesem Namen."));
        return false;
      }
    }


    ComboContentEdit? cce = null;
    protected internal bool autoInc = false;
    /// <summary>Ermittelt ob die angegebene Tabelle einen Autoincrementspalte hat</summary>
    /// <returns></returns>
    public bool AutoIncTable()
    {
      // A table name with no known type counts as not auto-increment.
      System.Type? t = Support.GetTableType(Tabelle);
      if (t == null) { autoInc = false; return autoInc; }

      // An instance is created only to read its AutoIncrement flag.
      Table tab = Activator.CreateInstance(t, "tt") as Table;
      autoInc = tab.AutoIncrement;
      return autoInc;
    }


    /// <summary>
    /// Prüft, ob der aktuelle Text schon in der Liste vorhanden ist, bzw in der DB
    /// </summary>
    private bool DoppelteEinträgePrüfen(string Text)
    {
      // Tax rates compare as decimals and buchungstext also compares the flag. postdokumenttyp
      // names are loaded in full and compared in memory via their ZJson string for the user's
      // language.
      if (Tabelle == "steuersatz" && AbfrageID == "StSatzID")
        return this.dbConn.getSingleColumn(string.Format("SELECT {0} FROM {1} WHERE {2}=? LIMIT 1", Abfragespalte, Tabelle, Abfragespalte), new Parameter(Text, Convert.ToDecimal(Text))).Count > 0;

      if (Tabelle == "buchungstext")
        return this.dbConn.getSingleColumn(string.Format("SELECT {0} FROM {1} WHERE {2}=? AND bSKR98eingestellt=? LIMIT 1", Abfragespalte, Tabelle, Abfragespalte), new Parameter("Text", Text), new Parameter("bSKR98eingestellt", this.SKRKolumbienEingestellt)).Count > 0;

      if (Tabelle == "postdokumenttyp")
      {
        foreach (string s in dbConn.getSingleColumn("SELECT aBezeichnung FROM postdokumenttyp").ToList())
          if (new ZJson(User.Current.ISO639_2B, s).ToString() == Text) return true;
        return false;
      }

      string sql = string.Format("SELECT {0} FROM {1} WHERE {2}=? ", Abfragespalte, Tabelle, Abfragespalte);
      // For OrtID, WhereWert is appended after a bare space, so it must carry its own operator.
      // Otherwise " = " plus the value is placed into the SQL as is.
      if (this.IDCombobox && !string.IsNullOrEmpty(this.WhereSpalte)) // wird bei Zahlsätze gesetzt
        sql += " AND " + WhereSpalte + (WhereSpalte == "OrtID" ? " " : " = ") + WhereWert; // Workaround AMT oder Konkurs beim Kreditor, da sonst keiner angelegt werden könnte, da wie bei den Plzs der alte gefunden wird

      if (!string.IsNullOrEmpty(Where))
      {
        // Drops the first six characters of Where and puts AND in their place. Example: "WHERE
        // aktiv=1" becomes " AND aktiv=1".
        string s2 = " AND " + this.Where.Substring(6);
        sql += s2;
      }

      // Only existence matters, so one row is enough.
      sql += " LIMIT 1";
      return this.dbConn.getSingleColumn(sql, new Parameter("Text", Text)).Count > 0;
    }

    protected bool initialized = false;
    public void EnsureInited()
    {
      // Fills only once until initialized is reset by SetContent or AutoClear, and only when a
      // table and a current user exist.
      if (!initialized && this.Tabelle != null && User.Current != null)
        this.FillComboBox();
    }



    /// <summary>
    /// Reentrancy guard. It also keeps OnSelectedIndexChanged quiet while Items are rebuilt.
    /// </summary>
    bool filling = false;
    /// <summary>Befüllt die Combobox, wenn das nicht autoclear ist, ist das nur PlainText ein Notnagel für update</summary>
    public virtual void FillComboBox()
    {
      try
      {
        if (filling) return;
        filling = true;
        // Set before loading, so a failed load still counts as done and EnsureInited will not
        // retry it.
        this.initialized = true;

        // ID combos load through Laden instead. The finally block still resets filling.
        if (IDCombobox) { Laden(false); return; }

        this.Items.Clear();

        // Where is appended raw, so it must start with its own keyword, as in "WHERE ...".
        string sql = string.Format("SELECT DISTINCT {0},{1} FROM {2}", Abfragespalte, AbfrageID, Tabelle);
        if (this.Where != null) sql += " " + this.Where;

        using (DataReaderEx? reader = dbConn.getResultReaderEx(sql))
        {
          List<object> toAdd = new List<object>(reader.Rows);
          Globalization.ISOcode defaultLang = User.Current.ISO639_2B;

          while (reader.Read())
          {
            string txt = ((DataRecord)reader).GetString(0);
            // ZJson items keep the row ID from column 1. Plain items keep only the text.
            if (zjsonSupport)
            {
              ZJson zj = new ZJson(defaultLang, txt, ((DataRecord)reader).GetInt32(1));
              toAdd.Add(zj);
            }
            else
            {
              toAdd.Add(txt);
            }
          }

          // Added in one call. With Sorted on, the control orders them.
          this.Items.AddRange(toAdd.ToArray());
        }

        openIdx = -2;
      }
      finally
      {
        filling = false;
      }
    }

    public int GetSelectedValueDBKey()
    {
      // Resolution order: ID combo selection, empty text as -1, cache, table-specific query, ZJson
      // LIKE patterns, exact match, then -1.
      if (IDCombobox) return SelectedID;
      if (Text == "") return -1;

      if (CacheDataFromDB_GetSelectedValueDBKey)
      {
        foreach (var v in l_SelectedValueDBKeyCache)
          if (v.table == Tabelle && v.textCol == Abfragespalte && v.idCol == AbfrageID && v.text == Text)
            return v.id;
      }

      object? o = null;
      if (Tabelle == "steuersatz" && AbfrageID == "StSatzID")
        o = dbConn.getScalar("SELECT " + AbfrageID + " FROM " + Tabelle + " WHERE " + Abfragespalte + "=?", new Parameter("Text", Convert.ToDecimal(Text)));
      else if (Tabelle == "buchungstext")
        o = dbConn.getScalar("SELECT " + AbfrageID + " FROM " + Tabelle + " WHERE " + Abfragespalte + "=? AND bSKR98eingestellt=? LIMIT 1", new Parameter("Text", Text), new Parameter("bSKR98eingestellt", this.SKRKolumbienEingestellt));
      else
      {
        string sTextKomp = Text;

        // Text that is itself JSON is reduced to its string in the user's language before
        // matching.
        if (zjsonSupport && ZJson.IsJSON(sTextKomp))
        {
          ZJson zj = new ZJson(User.Current.ISO639_2B, sTextKomp);
          sTextKomp = zj.GetString();
        }

        if (zjsonSupport)
        {
          // For text "Rechnung", the first pattern needs the user's language key paired with
          // "Rechnung". The second accepts that value under any key.
          if (o == null)
            o = dbConn.getScalar("SELECT " + AbfrageID + " FROM " + Tabelle + " WHERE " + Abfragespalte + " LIKE ? LIMIT 1", new Parameter("Text", string.Format("{{%\"{0}\":\"{1}\"%}}", User.Current.ISO639_2B, sTextKomp)));
          if (o == null)
            o = dbConn.gettext("SELECT " + AbfrageID + " FROM " + Tabelle + " WHERE " + Abfragespalte + " LIKE ? LIMIT 1", new Parameter("Text", string.Format("{{%:\"{1}\"%}}", User.Current.ISO639_2B, sTextKomp)));
        }
        if (o == null)
          o = dbConn.getScalar("SELECT " + AbfrageID + " FROM " + Tabelle + " WHERE " + Abfragespalte + "=? LIMIT 1", new Parameter("Text", sTextKomp));
      }
      if (o == null) return -1;

      int id = Convert.ToInt32(o);

      // Wert in Cache speichern, um sich unnötige DB-Anfragen zu sparen
      if (CacheDataFromDB_GetSelectedValueDBKey)
      {
        SelectedValueDBKeyCache v = new SelectedValueDBKeyCache();
        v.id = id;
        v.idCol = AbfrageID;
        v.text = Text;
        v.textCol = Abfragespalte;
        v.table = Tabelle;
        AutoIncTable();
        l_SelectedValueDBKeyCache.Add(v);
      }

      return id;
    }

    public bool Invalid()
    {
      if (Tabelle == "steuersatz" && AbfrageID == "StSatzID")
      {
        try
        {
          // The replacement makes any text containing a dot unparsable. So "7.7" becomes "7a7",
          // fails, shows the format notification, refocuses and returns false, which skips the
          // unknown-value handling.
          decimal.Parse(Text.Replace(".", "a"));
        }
        catch (FormatException)
        {
          FenvitoEvents.Notification(Sprachtools.Translate("Die Eingabe hat das falsche Format!"));
          Focus();
          return false;
        }
      }
      int id = GetSelectedValueDBKey();
      // Invalid means non-empty text with no row, or an ID of 0 in an ID combo.
      return Text != "" && (id == -1 || (IDCombobox && id == 0));
    }

    public void SetContent(string Description, DB_Connection DbConn, string Tabelle, string AbfrageID, string Abfragespalte)
    {
      this.SetContent(Description, DbConn, Tabelle, AbfrageID, Abfragespalte, null);
    }

    public void SetContent(string Description, DB_Connection DbConn, string Tabelle, string AbfrageID, string Abfragespalte, string? Where)
    {
      // The table name is lowercased, so the special-case comparisons against lowercase table
      // names depend on this.
      this.Where = Where;
      this.description = Sprachtools.TranslateVar(Description);
      this.dbConn = DbConn;

      this.Tabelle = Tabelle.ToLower();
      this.AutoIncTable();
      this.AbfrageID = AbfrageID;
      this.Abfragespalte = Abfragespalte;
      // Resetting initialized forces a reload for the new source.
      this.initialized = false;

      // Each of the three ComboBoxStyle values takes the same EnsureInited path, so the list loads
      // right away.
      if (DropDownStyle == ComboBoxStyle.Simple)
        this.EnsureInited();
      else if (DropDownStyle == ComboBoxStyle.DropDown)
        this.EnsureInited();
      else if (DropDownStyle == ComboBoxStyle.DropDownList)
        this.EnsureInited();
    }

    public void SetSelectedValueDBKey(int Value)
    {
      if (User.Current == null) return;

      EnsureInited();
      // ID 0 clears the text unless ID0_zulässig is set.
      if (!id0_zulässig && Value == 0)
      {
        Text = "";
        return;
      }

      string txtValue;
      if (CacheDataFromDB_GetSelectedValueDBKey)
      {
        foreach (var v in l_SelectedValueDBKeyCache)
          if (v.table == Tabelle && v.textCol == Abfragespalte && v.idCol == AbfrageID && v.id == Value)
          {
            Text = v.text;
            // A cached hit returns only when the text is not blank. Otherwise the database is
            // asked.
            if (!Text.IsEmptyOrWhitespace() && !v.text.IsEmptyOrWhitespace())
              return;
          }
      }
      // The ID is written into the SQL through DbTools.ValueToDBValue, not as a parameter.
      txtValue = dbConn.gettext("SELECT " + Abfragespalte + " FROM " + Tabelle + " WHERE " + AbfrageID + "=" + DbTools.ValueToDBValue(Value));

      if (zjsonSupport)
      {
        // Stored JSON is shown as its string in the user's language.
        if (txtValue != null && txtValue.StartsWith("{") && txtValue.EndsWith("}"))
        {
          ZJson zj = new ZJson(User.Current.ISO639_2B, txtValue);
          txtValue = zj.GetString();
        }
      }

      // Wert in Cache speichern, um sich unnötige DB-Anfragen zu sparen
      if (CacheDataFromDB_GetSelectedValueDBKey)
      {
        SelectedValueDBKeyCache v = new SelectedValueDBKeyCache();
        v.id = Value;
        v.idCol = AbfrageID;
        v.text = txtValue;
        v.textCol = Abfragespalte;
        v.table = Tabelle;
        AutoIncTable();
        l_SelectedValueDBKeyCache.Add(v);
      }

      // The Text setter selects the matching item or sets the raw text.
      Text = txtValue;
    }

    public virtual void ShowEditDialog()
    {
      // Without a Bearbeiten handler, the built-in dialog edits the list.
      if (Bearbeiten == null) // wenn kein Eventhandler registriert wurde
      {
        int si = SelectedIndex;
        using (cce = new ComboContentEdit(this))
        {
          cce.SKRKolumbienEingestellt = this.SKRKolumbienEingestellt;
          cce.ShowDialog(this);
        }
        this.FillComboBox();
        // Restores the previous position only if it still exists. Example: index 3 with 3 items
        // after the reload leaves no selection.
        if (si != -1 && (si + 1) <= Items.Count)
        {
          SelectedIndex = si;
        }
      }
      else
      {
        // A registered handler replaces the dialog, and the list is reloaded afterwards.
        this.Bearbeiten(this, new EventArgs());
        FillComboBox();
      }
    }

    protected void OnAusschneiden(object? sender, EventArgs e)
    {
      // Cut, paste and clear are blocked when read-only. Copy is not.
      if (!isReadOnly)
      {
        Clipboard.SetDataObject(Text);
        Text = "";
      }
    }
    /// <summary>
    /// Handlers replace the built-in edit dialog.
    /// </summary>
    public event EventHandler? Bearbeiten;
    protected void OnBearbeiten(object? sender, EventArgs e)
    {
      if (BearbeitenErlauben)
      {
        ShowEditDialog();
      }
    }

    protected override void OnDropDown(EventArgs e)
    {
      // AutoClear makes every drop-down reload from the database.
      if (this.autoClear) this.initialized = false;
      this.EnsureInited();
      base.OnDropDown(e);
    }

    protected void OnEinfügen(object? sender, EventArgs e)
    {
      if (!isReadOnly)
      {
        // Only string clipboard data is used. The Text setter then selects a matching item.
        if (Clipboard.GetDataObject()?.GetData(typeof(string)) is string s)
          Text = s;
      }
    }

    /// <summary>
    /// Handlers take over inserting new entries in AddText.
    /// </summary>
    public event NeuerEintragEventHandler? NeuerEintrag;
    protected void OnHinzufügen(object? sender, EventArgs e)
    {
      if (HinzufügenErlauben)
      {
        // FindStringExact ignores case, so "abc" matches an item "ABC" and nothing is added.
        if (FindStringExact(Text) >= 0)
        {
          return;
        }

        object? o = null;
        if (Tabelle == "buchungstext")
          o = dbConn.gettext("SELECT " + AbfrageID + " FROM " + Tabelle + " WHERE " + Abfragespalte + "=? AND bSKR98eingestellt=? LIMIT 1", new Parameter("Text", Text), new Parameter("bSKR98eingestellt", this.SKRKolumbienEingestellt));
        else
          o = dbConn.getScalar("SELECT " + AbfrageID + " FROM " + Tabelle + " WHERE " + Abfragespalte + "=?", Tabelle == "steuersatz" && AbfrageID == "StSatzID" ? new Parameter(Abfragespalte, Convert.ToDecimal(Text)) : new Parameter(Abfragespalte, Text));
        // Inserts only when the database has no row for the text either.
        if (o == null)
          this.AddText(Text);
      }
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
      // Loads the list before typed keys are handled.
      this.EnsureInited();
      base.OnKeyPress(e);
    }

    protected void OnKopieren(object? sender, EventArgs e)
    {
      Clipboard.SetDataObject(Text);
    }

    protected void OnLöschen(object? sender, EventArgs e)
    {
      if (!isReadOnly)
        Text = "";
    }



    protected override void OnSelectedIndexChanged(EventArgs e)
    {
      // Ignored while filling or before SetContent: neither the event nor validation runs then.
      if (!this.filling && !String.IsNullOrEmpty(Tabelle))
      {
        base.OnSelectedIndexChanged(e);
        // Lets the focused check in OnValidating pass for this one call.
        isFocused = true; // wird false durch validating
        OnValidating(new System.ComponentModel.CancelEventArgs());
      }
    }

    bool isFocused = false; // fürs validating, das durch indexchanged gesetzt wurde - wird nur durch selectedindexchanged gesetzt, sonst bräuchte es bei jedem focus eine gültigkeitsprüfung - und textchanged triggert schon mehr in richtung visuelles update
    protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
    {
      // siehe indexchanged und isFocused
      if (Focused && !isFocused) return;
      if (User.Current == null) return;


      if (Tabelle == "selektionsvorgaben") // Spezialbehandlung bei Riesenumfang, bitte nicht mögliche Einträge dort löschen, da man sonst wieder die Liste langsam füllen muss 
        if ((Text == Sprachtools.Translate("NEU") || Text == ""))
          return;

      // Cleared so the next focused validation is skipped again.
      isFocused = false;

      if (Text == "" && !AllowEmpty)
      {
        e.Cancel = true;
        errorProvider1.SetError(this, Sprachtools.Translate("Sie müssen einen Wert eingeben"));
        return;
      }
      // Skipped for protected controls, valid text, or when FragenObHinzufügen is off.
      if (!this.Protected && this.Invalid() && fragenObHinzufügen)
      {
        if (hinzufügenOhneFrage)
        {
          this.OnHinzufügen(this, null);
          errorProvider1.SetError(this, "");
        }
        else
        {
          errorProvider1.SetError(this, Sprachtools.Translate("Unbekannter Wert"));

          if (this.HinzufügenErlauben)
          {
            // Yes inserts the value. No cancels validation, so focus stays here.
            if (MessageBox.Show(FindForm(), Sprachtools.Translate("Das Feld '{0}' enhält den unbekannten Eintrag '{1}'. M\xf6chten Sie diesen Eintrag zur Liste hinzufügen?", description, Text), Sprachtools.S_Achtung, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
              this.OnHinzufügen(this, null);
              errorProvider1.SetError(this, "");
            }
            else
            {
              e.Cancel = true;
              return;
            }
          }
          else
            MessageBox.Show(FindForm(), Sprachtools.Translate("Das Feld '{0}' enhält den unbekannten Eintrag '{1}'.", description, Text), Sprachtools.Translate("Achtung - Feldeintrag ändern"), MessageBoxButtons.OK);
        }
      }
      else
      {
        errorProvider1.SetError(this, "");
      }

      base.OnValidating(e);
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      if (!this.Protected)
      {
        // Handled here so the edit key and Insert act before the control sees them. Protected
        // controls pass them on.
        if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Bearbeiten))
        {
          this.OnBearbeiten(null, null);
          return true;
        }
        else if (keyData == Keys.Insert)
        {
          this.OnHinzufügen(null, null);
          return true;
        }
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }
    protected System.Windows.Forms.MenuItem miAusschneiden;
    protected System.Windows.Forms.MenuItem miBearbeiten;
    protected System.Windows.Forms.MenuItem miEinfügen;
    protected System.Windows.Forms.MenuItem miHinzufügen;
    protected System.Windows.Forms.MenuItem miLöschen;
    /// <summary>
    /// The ID last used or returned by AddText.
    /// </summary>
    protected internal int id = 0;
    /// <summary>
    /// The translated field name shown in validation prompts.
    /// </summary>
    protected internal string description = "";

    // The source of the list under the names the edit dialogs (ComboContentEdit,
    // TitelComboContentEdit) read.
    internal string table => Tabelle;
    internal string idCol => AbfrageID;
    internal string textCol => Abfragespalte;
    internal string appendix => Where;
    /// <summary>
    /// Shows the validation messages set in OnValidating.
    /// </summary>
    protected ErrorProvider errorProvider1;
    private System.ComponentModel.IContainer components;
    public System.Windows.Forms.ContextMenu contextMenu1;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.contextMenu1 = new System.Windows.Forms.ContextMenu();
      this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      this.SuspendLayout();
      // 
      // errorProvider1
      // 
      this.errorProvider1.DataMember = "";
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
  #region Delegates

  /// <summary>
  /// Carries the text to add to NeuerEintrag handlers. ID starts at 0 and is not read by AddText.
  /// </summary>
  public class NeuerEintragEventArgs : EventArgs
  {
    public NeuerEintragEventArgs(string Name)
    {
      this.Name = Name;
    }
    public int ID = 0;
    public string Name;
  }

  #endregion
}

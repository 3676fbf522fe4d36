/*
 * Lets the user browse, create, edit and delete measurement units: a list panel selects a unit,
 * and the controls on the tab page show and edit it. Toolbar commands from the base form reach the
 * overrides below for new, edit, save, discard, delete and history. Selecting a list item loads
 * the unit into the controls through MaskenLaden. While the form is not loading and is in edit
 * mode, the change handlers mark the unit as modified, and that flag enables the save and discard
 * buttons. Saving checks the input, copies the control values back into the unit, saves it,
 * refreshes its list item and reloads the unit table. Optional import and export buttons exchange
 * units of categories below 7 as an XML DataSet that holds a Version table and a PPS-Einheit
 * table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DatabaseLibrary;
using DatabaseLibrary.Base;
using DatabaseLibrary.Dal.Interface;
using DatabaseLibrary.JSON;
using LicenseLibrary;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Änderungsverfolgung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.Project.WindowsForms;
using CallaTia;

namespace WindowsControlLibrary.SpecialControls.Einheiten;

public class EinheitenEditDialog : FenvitoBaseForm2
{
  /// <summary>
  /// True while UpdateListView adds or updates a list item, so that
  /// lvEinheiten_SelectedIndexChanged ignores the selection changes this causes instead of
  /// reloading the form.
  /// </summary>
  private bool inserting;

  /// <summary>
  /// The unit shown in the form, or null when nothing is selected; the base form reaches it through
  /// Datensatz.
  /// </summary>
  private Einheit aktEinheit;

  /// <summary>
  /// Unit collection loaded in Init; it is shared with the list panel, passed to new units in Neu
  /// and scanned by ErlaubeStandardEinheit.
  /// </summary>
  private EinheitenTabelle aktEinheiten;

  /// <summary>
  /// Created only by the parameterless constructor and only under its conditions. Otherwise they
  /// stay null, and a clicked item then never equals them in OnToolstripItemClick.
  /// </summary>
  private readonly ToolStripButton tsbImport;
  private readonly ToolStripButton tsbExport;

  private IContainer components;

  private FenvitoLabel label9;

  private DecimalTextBox tbFaktor;

  private FenvitoLabel textFaktor;

  private FenvitoCheckBox cbStandardeinheit;

  private FenvitoLabel lbZurStandardEinheit;

  private EinheitenSuchPanel ucEinheiten;

  private FenvitoComboBox cobKategorie;

  private GroupBox gb2;

  private FenvitoLabel lbUmrechnung;

  private FenvitoCheckBox cbSystemeinheit;

  private FenvitoTabControl tabControl;

  private TabPage tabPageEinheit;

  private FenvitoCheckBox cbGesperrt;

  private FenvitoLabel fenvitoLabel1;

  private EinheitPanel ucEinheitPanel;

  private GroupBox groupBox1;

  private FenvitoTextBox tbCodeElektrRechnung;

  private FenvitoLabel fenvitoLabel2;

  /// <summary>
  /// Export needs user ID 1, Einheit.super and the extended feature check, while import needs only
  /// the first two. Both buttons go to toolbar index 3, so when both exist, import is inserted last
  /// and sits in front of export.
  /// </summary>
  public EinheitenEditDialog() : base(LizenzTyp.AdminReadOnly, "93")
  {
    Init(Suche: false);
    if (User.Current != null && User.Current.UserID == 1 && Einheit.super &&
        Lizenzen.CheckExtendedFeature(199999))
    {
      tsbExport = new ToolStripButton("Export")
      {
        Enabled = true,
        TextImageRelation = TextImageRelation.ImageAboveText,
        Image = Properties.Resources.export,
        Visible = true
      };
      toolStripBase.Items.Insert(3, tsbExport);
    }

    // The import button is not created unless all three conditions hold.
    if (User.Current == null || User.Current.UserID != 1 || !Einheit.super) return;
    tsbImport = new ToolStripButton("Import")
    {
      Enabled = true,
      TextImageRelation = TextImageRelation.ImageAboveText,
      Image = Properties.Resources.import,
      Visible = true
    };
    toolStripBase.Items.Insert(3, tsbImport);
  }

  /// <summary>
  /// This constructor and the one below never create import or export buttons.
  /// </summary>
  public EinheitenEditDialog(bool Suche) : base(LizenzTyp.AdminReadOnly, "93")
  {
    Init(Suche);
  }

  public EinheitenEditDialog(Einheit Einheit, bool Suche) : this(Suche)
  {
    aktEinheit = Einheit;
    // A picker without a unit yet opens the dialog with none.
    if (Einheit != null)
    {
      // History logging stays off while the unit is only displayed; Bearbeiten turns it back on.
      aktEinheit.History.Enabled = false;
      // Filters the list panel to the unit's category, but not permanently.
      ucEinheiten.SetFesteEinheitenkategorie(Permanent: false, Einheit.Kategorie);
      MaskenLaden();
    }
    // The dialog always opens read-only, whether a unit was passed or not.
    Editiermodus(Editable: false);
  }

  public Einheit AktuelleEinheit => aktEinheit;

  protected override IDatensatz Datensatz => aktEinheit;

  /// <summary>
  /// Returns the same object as aktEinheit, read through Datensatz.
  /// </summary>
  public Einheit GewählteEinheit => Datensatz as Einheit;

  /// <summary>
  /// Handles the import and export buttons here; every other toolbar item goes to the base handler.
  /// </summary>
  protected override void OnToolstripItemClick(ToolStripItemClickedEventArgs e)
  {
    if (e.ClickedItem == tsbImport)
    {
      Importieren();
      return;
    }

    if (e.ClickedItem == tsbExport)
    {
      Exportieren();
      return;
    }
    base.OnToolstripItemClick(e);
  }

  /// <summary>
  /// Merges an exported XML file into the unit table. Units are matched by the German text of their
  /// symbol JSON. A matching row is overwritten, a row with no match is appended, and a row with an
  /// empty symbol is skipped. Row errors are traced and counted but do not stop the import, and all
  /// changes are written in one Update at the end.
  /// </summary>
  private void Importieren()
  {
    var XmlOpenFileDialog = new OpenFileDialog
    {
      DefaultExt = "xml",
      FileName = "PPS-Einheiten_V1",
      Filter = "XML-Datei|*.xml",
      RestoreDirectory = true,
      CheckFileExists = true,
      CheckPathExists = true
    };
    if (XmlOpenFileDialog.ShowDialog() != DialogResult.OK) return;
    if (MessageBox.Show(this, "Möchten Sie wirklich die Einheiten aktualisieren?".Translate(),
          WindowsControlLibrary.Globalization.Sprachtools.S_Achtung, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
          MessageBoxDefaultButton.Button2) == DialogResult.No) return;

    var ds = new DataSet();
    // ReadSchema restores the column types written by Exportieren, which the int cast of the
    // version relies on.
    ds.ReadXml(XmlOpenFileDialog.FileName, XmlReadMode.ReadSchema);
    var dt = ds.Tables["Version"];
    var col = dt.Columns["Version"];
    var version = (int)dt.Rows[0][col];
    if (version != 1)
    {
      MessageBox.Show(this,
        "Diese Version ({0}) wird nicht unterstützt. Der Import wird abgebrochen!".Translate(version),
        WindowsControlLibrary.Globalization.Sprachtools.S_Achtung, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      return;
    }

    dt = ds.Tables["PPS-Einheit"];
    var faktorCol = dt.Columns["Faktor"];
    var defaultCol = dt.Columns["Default"];
    var systemCol = dt.Columns["System"];
    var bezCol = dt.Columns["Bezeichnung"];
    var bezMzCol = dt.Columns["BezeichnungMZ"];
    var ezCol = dt.Columns["Einheitenzeichen"];
    var eENCol = dt.Columns["ERechnungUNN20N21Code"];
    var eECCol = dt.Columns["ERechnungKolumbienCode"];
    var katCol = dt.Columns["KategorieID"];
    // Column added only to the in-memory file table; true means the row was already handled or is
    // to be skipped, so the append loop leaves it out.
    var importCol = dt.Columns.Add("Importiert", typeof(bool));
    var error = 0;
    FenvitoDataTable tableRadioFrq;
    // Maps the German symbol text to the cursor position of the existing row. A duplicate symbol
    // makes Add throw; the exception is counted as an error and the first position is kept.
    var hashExistingRadioFrm = new Dictionary<string, int>();
    var hashImportRadioFrm = new Dictionary<string, int>();
    var t_PPS_einheit = Fenvito.Dal.Schema.Tables.Ppseinheit;
    // Loads the same rows that Exportieren writes: categories below 7, ordered by category and
    // then by factor.
    tableRadioFrq = new FenvitoDataTable(dbConn, t_PPS_einheit.TableName,
      string.Concat("SELECT * FROM ", t_PPS_einheit.TableName, " WHERE ", t_PPS_einheit.KategorieID.ColumnName,
        "<7 ORDER BY ", t_PPS_einheit.KategorieID.ColumnName, ",", t_PPS_einheit.fpFaktor.ColumnName), null,
      new[] { t_PPS_einheit.PrimaryKey.ColumnName });
    tableRadioFrq.First();
    while (!tableRadioFrq.EOF)
    {
      // Every existing row loses its default flag first, so only rows whose file entry has Default
      // set are default afterwards.
      tableRadioFrq["bDefault"] = false;
      try
      {
        var ez = tableRadioFrq.GetString(t_PPS_einheit.aEinheitenzeichen.ColumnName);
        if (!string.IsNullOrEmpty(ez))
        {
          var JsonEz = new ZJson(WindowsControlLibrary.Globalization.ISOcode.GER, ez);
          hashExistingRadioFrm.Add(JsonEz.GetString(WindowsControlLibrary.Globalization.ISOcode.GER),
            tableRadioFrq.Cursor);
        }
      }
      catch (Exception ex)
      {
        Trace.WriteLine(ex.Message, "PPS-Einheit-Import");
        error++;
      }

      tableRadioFrq.Next();
    }

    // Index of the current file row, stored in hashImportRadioFrm.
    var cur = 0;
    // First pass over the file: overwrites the existing rows that match and flags them as
    // imported.
    foreach (DataRow dr in dt.Rows)
    {
      try
      {
        dr[importCol] = false;
        var ez = dr[ezCol] as string;
        // Rows with an empty symbol cannot be matched; flagging them as imported means they are
        // neither updated nor appended.
        if (string.IsNullOrEmpty(ez))
        {
          dr[importCol] = true;
        }
        else
        {
          var JsonEz = new ZJson(WindowsControlLibrary.Globalization.ISOcode.GER, ez);
          var newEz = JsonEz.GetString(WindowsControlLibrary.Globalization.ISOcode.GER);
          if (hashExistingRadioFrm.TryGetValue(newEz, out var index))
          {
            // Moves the cursor to the matched row so that the indexer assignments below change
            // that row.
            tableRadioFrq.MoveTo(index);
            tableRadioFrq[t_PPS_einheit.bSystem.ColumnName] = dr[systemCol];
            tableRadioFrq[t_PPS_einheit.fpFaktor.ColumnName] = dr[faktorCol];
            tableRadioFrq[t_PPS_einheit.bDefault.ColumnName] = dr[defaultCol];
            tableRadioFrq[t_PPS_einheit.KategorieID.ColumnName] = dr[katCol];
            tableRadioFrq[t_PPS_einheit.aBezeichnungMZ.ColumnName] = dr[bezMzCol];
            tableRadioFrq[t_PPS_einheit.aEinheitenzeichen.ColumnName] = dr[ezCol];
            tableRadioFrq[t_PPS_einheit.aERechnungKolumbienCode.ColumnName] = dr[eECCol];
            tableRadioFrq[t_PPS_einheit.aERechnungUNN20N21Code.ColumnName] = dr[eENCol];
            tableRadioFrq[t_PPS_einheit.aBez.ColumnName] = dr[bezCol];
            dr[importCol] = true;
          }

          // A symbol that occurs twice in the file throws here after any update, so that row is
          // counted as an error.
          hashImportRadioFrm.Add(newEz, cur);
        }
      }
      catch (Exception ex)
      {
        Trace.WriteLine(ex.Message, "PPS-Einheit-Import");
        error++;
      }

      cur++;
    }

    // Second pass: appends each file row that was not flagged in the first pass.
    foreach (DataRow dr in dt.Rows)
      try
      {
        // The flag was set to false at the start of the first pass for every row, so the cast
        // finds a bool.
        if ((bool)dr[importCol]) continue;
        tableRadioFrq.AddRow();
        // The file has no locked column, so appended units always start unlocked.
        tableRadioFrq[t_PPS_einheit.bGesperrt.ColumnName] = false;
        tableRadioFrq[t_PPS_einheit.bSystem.ColumnName] = dr[systemCol];
        tableRadioFrq[t_PPS_einheit.fpFaktor.ColumnName] = dr[faktorCol];
        tableRadioFrq[t_PPS_einheit.bDefault.ColumnName] = dr[defaultCol];
        tableRadioFrq[t_PPS_einheit.KategorieID.ColumnName] = dr[katCol];
        tableRadioFrq[t_PPS_einheit.aBezeichnungMZ.ColumnName] = dr[bezMzCol];
        tableRadioFrq[t_PPS_einheit.aEinheitenzeichen.ColumnName] = dr[ezCol];
        tableRadioFrq[t_PPS_einheit.aERechnungKolumbienCode.ColumnName] = dr[eECCol];
        tableRadioFrq[t_PPS_einheit.aERechnungUNN20N21Code.ColumnName] = dr[eENCol];
        tableRadioFrq[t_PPS_einheit.aBez.ColumnName] = dr[bezCol];
      }
      catch (Exception ex)
      {
        Trace.WriteLine(ex.Message, "PPS-Einheit-Import");
        error++;
      }

    // Writes both the updated and the appended rows, then records the table change for the current
    // user.
    tableRadioFrq.Update(UpdateChilds: true);
    DbTools.SetTableChanged(dbConn, user.ID, t_PPS_einheit.TableName);
    XmlOpenFileDialog.Dispose();

    var infoText = "Die Einheiten wurden aktualisiert.".Translate();
    // Example: three failed rows add a second paragraph that reports 3 import errors.
    if (error > 0)
      infoText += "\r\n\r\n" +
                  "Achtung: Es traten {0} Importfehler auf.".Translate(error);
    MessageBox.Show(this, infoText, WindowsControlLibrary.Globalization.Sprachtools.S_Achtung, MessageBoxButtons.OK,
      MessageBoxIcon.Asterisk);
  }

  /// <summary>
  /// Writes units of categories below 7 to XML in the layout that Importieren reads. The DataSet
  /// holds a Version table with the single value 1 and a PPS-Einheit table. Its column names must
  /// stay in step with the lookups in Importieren. The locked state is not exported.
  /// </summary>
  private void Exportieren()
  {
    var XmlSaveFileDialog = new SaveFileDialog
    {
      DefaultExt = "xml",
      FileName = "PPS-Einheiten_V1",
      Filter = "XML-Datei|*.xml",
      RestoreDirectory = true,
      OverwritePrompt = true
    };
    if (XmlSaveFileDialog.ShowDialog() != DialogResult.OK) return;
    var ds = new DataSet("PPS-Einheiten");
    var dt = ds.Tables.Add("Version");
    // Typed as int so that Importieren's cast works after a schema read.
    var col = dt.Columns.Add("Version", typeof(int));
    var dr = dt.NewRow();
    dr[col] = 1;
    dt.Rows.Add(dr);
    dt = ds.Tables.Add("PPS-Einheit");
    var bezCol = dt.Columns.Add("Bezeichnung");
    var bezMzCol = dt.Columns.Add("BezeichnungMZ");
    var ezCol = dt.Columns.Add("Einheitenzeichen");
    var eECCol = dt.Columns.Add("ERechnungKolumbienCode");
    var eENCol = dt.Columns.Add("ERechnungUNN20N21Code");
    var katCol = dt.Columns.Add("KategorieID", typeof(int));
    var defaultCol = dt.Columns.Add("Default", typeof(bool));
    var systemCol = dt.Columns.Add("System", typeof(bool));
    var faktorCol = dt.Columns.Add("Faktor", typeof(decimal));
    var t_PPS_einheit = Fenvito.Dal.Schema.Tables.Ppseinheit;
    var TableRadioFrq = new FenvitoDataTable(dbConn,
      string.Concat("SELECT * FROM ", t_PPS_einheit.TableName, " WHERE ", t_PPS_einheit.KategorieID.ColumnName,
        "<7 ORDER BY ", t_PPS_einheit.KategorieID.ColumnName, ",", t_PPS_einheit.fpFaktor.ColumnName));
    TableRadioFrq.First();
    // Copies each database row into a new file row, field by field.
    while (!TableRadioFrq.EOF)
    {
      dr = dt.NewRow();
      dr[systemCol] = TableRadioFrq.GetBoolean(t_PPS_einheit.bSystem.ColumnName);
      dr[faktorCol] = TableRadioFrq.GetDecimal(t_PPS_einheit.fpFaktor.ColumnName);
      dr[bezCol] = TableRadioFrq.GetString(t_PPS_einheit.aBez.ColumnName);
      dr[katCol] = TableRadioFrq.GetInt32(t_PPS_einheit.KategorieID.ColumnName);
      dr[bezMzCol] = TableRadioFrq.GetString(t_PPS_einheit.aBezeichnungMZ.ColumnName);

      dr[ezCol] = TableRadioFrq.GetString(t_PPS_einheit.aEinheitenzeichen.ColumnName);
      dr[eECCol] = TableRadioFrq.GetString(t_PPS_einheit.aERechnungKolumbienCode.ColumnName);
      dr[eENCol] = TableRadioFrq.GetString(t_PPS_einheit.aERechnungUNN20N21Code.ColumnName);
      dr[defaultCol] = TableRadioFrq.GetBoolean(t_PPS_einheit.bDefault.ColumnName);
      dt.Rows.Add(dr);
      TableRadioFrq.Next();
    }

    // WriteSchema stores the column types with the data, which Importieren reads back with
    // ReadSchema.
    ds.WriteXml(XmlSaveFileDialog.FileName, XmlWriteMode.WriteSchema);
    XmlSaveFileDialog.Dispose();
  }

  /// <summary>
  /// Shows the change history of the current unit; it does nothing when no unit is selected.
  /// </summary>
  protected override void ÄnderungsHistorie()
  {
    if (aktEinheit != null)
      using (var haf = new HistoryAnzeigeDialog(aktEinheit.History))
      {
        haf.ShowDialog(this);
      }
  }

  /// <summary>
  /// Shows the change overview for the whole unit module, not for one unit.
  /// </summary>
  protected override void ÄnderungsÜbersicht()
  {
    using (var haf = new ÄnderungsübersichtFormular(HistoryModul.Einheit))
    {
      haf.ShowDialog(this);
    }
  }

  /// <summary>
  /// Needs the edit button to be enabled and the admin role. A unit with an empty symbol in
  /// category Sonstige is refused. System units keep their category locked, and history logging is
  /// switched on so that edits are recorded.
  /// </summary>
  protected override void Bearbeiten()
  {
    if (tsBearbeiten.Enabled && RechteVorhanden())
    {
      if (aktEinheit != null && aktEinheit.Einheitenzeichen == "" && aktEinheit.Kategorie == EinheitKategorie.Sonstige)
      {
        MessageBox.Show(this, "Diese Einheit kann nicht bearbeitet werden.".Translate(),
          WindowsControlLibrary.Globalization.Sprachtools.S_Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        return;
      }

      Editiermodus(Editable: true);
      cobKategorie.ProtectedSperre = aktEinheit.SystemEigen;
      cobKategorie.Protected = aktEinheit.SystemEigen;
      if (aktEinheit != null) aktEinheit.History.Enabled = true;
    }
  }

  /// <summary>
  /// Shows the factor row only for categories before Sonstige. The combo index maps to the category
  /// ID as index + 1, so with Sonstige ID n the indexes 0 to n-2 show it. For those categories, it
  /// also writes the conversion text to the standard unit of that category.
  /// </summary>
  private void ChangeVisibility()
  {
    var SelectedIndex = cobKategorie.SelectedIndex;
    var showFaktor = SelectedIndex < EinheitKategorie.Sonstige.ID - 1;
    tbFaktor.Visible = showFaktor;
    textFaktor.Visible = showFaktor;
    lbUmrechnung.Visible = showFaktor;
    lbZurStandardEinheit.Visible = showFaktor;
    if (showFaktor && SelectedIndex > -1)
    {
      // An unparsable or zero text gives v = 0, which is then shown as 1.
      decimal.TryParse(tbFaktor.Text, out var v);
      string strFaktor;
      if (v == decimal.Zero)
      {
        strFaktor = "1";
      }
      else
      {
        // Formats with 12 decimals and trims trailing zeros and then the separator. Examples in a
        // German culture: 1000 becomes "1.000,000000000000" and then "1.000", and 0,5 becomes
        // "0,5".
        var strFormatiert = v.ToString("n12");
        var c = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
        strFaktor = strFormatiert.IndexOf(c) == -1
          ? strFormatiert
          : strFormatiert.TrimEnd('0').TrimEnd(c);
      }

      var SingularUnit = EinheitenTabelle.GetStandardEinheit(
        EinheitKategorie.GetByID(SelectedIndex + 1));
      // The conversion text is greyed out when the current unit is itself the standard unit.
      lbUmrechnung.ForeColor =
        aktEinheit.StandardEinheit ? SystemColors.ControlDark : SystemColors.ControlText;
      lbUmrechnung.Text = SingularUnit == null
        ? ""
        : "1 {0} = {1} {2}".Translate(aktEinheit.Einheitenzeichen, strFaktor,
          SingularUnit.Einheitenzeichen);
    }

    // Locks the factor for standard units and when no unit is loaded, because the standard unit of
    // a category is its reference.
    tbFaktor.ProtectedSperre = showFaktor && (aktEinheit == null || aktEinheit.StandardEinheit);
  }

  /// <summary>
  /// Factor and category are editable only in edit mode and only for units that are not system
  /// units.
  /// </summary>
  protected override void Editiermodus(bool Editable)
  {
    base.Editiermodus(Editable);
    if (aktEinheit != null)
    {
      tbFaktor.Protected = !Editable || aktEinheit.SystemEigen;
      cobKategorie.Protected = !Editable || aktEinheit.SystemEigen;
      // In read mode, the locked checkbox is also marked with ProtectedSperre, and only for user
      // ID 1 or 2.
      var Sperre = !Editable && (user.UserID == 1 || user.UserID == 2);
      cbGesperrt.ProtectedSperre = Sperre;
      cbGesperrt.Protected = Sperre;
    }

    // With no unit loaded, the name panel always stays read-only.
    if (aktEinheit == null)
      ucEinheitPanel.Editiermodus(false, false);
    else
      ucEinheitPanel.Editiermodus(Editable, aktEinheit.SystemEigen);
  }

  /// <summary>
  /// Allows at most one standard unit per category. It looks for another unit with a different ID
  /// that is a standard unit of the category selected in the combo. If one exists, it notifies the
  /// user, unchecks the box and returns false. The unit's own ID is skipped, so saving the current
  /// standard unit again passes.
  /// </summary>
  private bool ErlaubeStandardEinheit()
  {
    foreach (Einheit E in aktEinheiten)
      if (E.StandardEinheit && E.ID != aktEinheit.ID && cobKategorie.SelectedItem as EinheitKategorie == E.Kategorie)
      {
        FenvitoEvents.Notification("\"{0}\" ist bereits als Standardeinheit dieser Kategorie festgelegt.".Translate(E
          .Bezeichnung));
        cbStandardeinheit.Checked = false;
        return false;
      }

    return true;
  }

  /// <summary>
  /// InitializeComponent must run first because every later step uses the controls. Without a
  /// current user the method returns after the base setup, which leaves the list, the categories
  /// and the selection handlers unset.
  /// </summary>
  private void Init(bool Suche)
  {
    InitializeComponent();
    InitFenvitoBaseClass(ucEinheiten, null, Suche);
    if (User.Current == null) return;
    ucEinheitPanel.mandSprachID = User.Current.Sprache.ID;

    // Änderungsprotokoll einschalten
    tsÄnderungen.Visible = true;

    lbUmrechnung.Text = "";
    aktEinheiten = EinheitenTabelle.GetEinheiten();
    LeereMaskeLaden(tabPageEinheit);
    ucEinheiten.Einheiten = aktEinheiten;
    // The categories are added in GetValues order; ChangeVisibility and Neu rely on a combo index
    // equal to the category ID minus 1.
    cobKategorie.Items.AddRange(EinheitKategorie.GetValues());
    UpdateButtons();
    // Selection handlers are attached here, after the list received its units above.
    ucEinheiten.EinheitenListView.SelectedIndexChanged += lvEinheiten_SelectedIndexChanged;
    ucEinheiten.EinheitenListView.ItemActivate += lvEinheiten_ItemActivate;
    ChangedHandlerInstallieren(ucEinheitPanel);
    Editiermodus(Editable: false);
  }

  /// <summary>
  /// Runs only outside edit mode and with the admin role. System units and SI units cannot be
  /// deleted.
  /// </summary>
  protected override void Löschen()
  {
    if (!tsLöschen.Enabled || editiermodus || !RechteVorhanden()) return;
    if (aktEinheit.SystemEigen || aktEinheit.SI_Einheit)
    {
      MessageBox.Show(this, "Diese Einheit kann nicht gelöscht werden.".Translate(),
        WindowsControlLibrary.Globalization.Sprachtools.S_Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      return;
    }

    if (MessageBox.Show(this, "Möchten sie diese Einheit wirklich löschen?".Translate(),
          WindowsControlLibrary.Globalization.Sprachtools.S_Achtung, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
          MessageBoxDefaultButton.Button2) == DialogResult.Yes)
      try
      {
        // The list item is removed only when Delete did not throw.
        aktEinheit.Delete();
        ucEinheiten.EinheitenListView.DeleteItem(ucEinheiten.EinheitenListView.SelectedItems[0]);
      }
      catch (FenvitoConstraintException ex)
      {
        // Takes the text between the first "/" and "`, CONSTRAINT " as the name of the table that
        // still uses the unit, lower-cases it and capitalises its first letter. For example,
        // "…`db/artikel`, CONSTRAINT …" gives "Artikel". When the message does not match this
        // pattern, no message is shown.
        var von = ex.Message.IndexOf("/");
        var zu = ex.Message.IndexOf("`, CONSTRAINT ");
        if (von < zu && von > 1)
        {
          var tableName = ex.Message.Substring(von + 1, zu - von - 1).ToLower();
          tableName = tableName.Substring(0, 1).ToUpper() + tableName.Substring(1, tableName.Length - 1);
          MessageBox.Show(this,
            "Die Einheit kann nicht gelöscht werden, da sie von mindestens einem Objekt vom Typ '{0}' verwendet wird."
              .Translate(tableName), "Löschen".Translate(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
      }
  }

  /// <summary>
  /// isLoading blocks the change handlers while the controls are filled, so loading never marks the
  /// unit as modified.
  /// </summary>
  protected override void MaskenLaden()
  {
    isLoading = true;
    cobKategorie.ProtectedSperre = !aktEinheit.SystemEigen;
    cobKategorie.Protected = aktEinheit.SystemEigen || !editiermodus;
    tbFaktor.Protected = aktEinheit.SystemEigen || !editiermodus;
    // A zero factor is shown as 1.
    if (aktEinheit.Faktor == decimal.Zero)
    {
      tbFaktor.Value = decimal.One;
      tbFaktor.Text = "1";
    }
    else
    {
      tbFaktor.Value = aktEinheit.Faktor;
      // Uses the current culture for both the number and the separator. Example: a factor stored
      // as 2.500 becomes "2.5" (or "2,5"), while a whole number without a separator is left
      // unchanged.
      var v = aktEinheit.Faktor.ToString();
      var c = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
      tbFaktor.Text = v.IndexOf(c) == -1 ? v : v.TrimEnd('0').TrimEnd(c);
    }

    cbGesperrt.Checked = aktEinheit.Gesperrt;
    cbSystemeinheit.Checked = aktEinheit.SystemEigen;
    cbStandardeinheit.Checked = aktEinheit.StandardEinheit;
    tbCodeElektrRechnung.Text = aktEinheit.CodeElektronischeRechnung;
    // With no category, the combo keeps its previous selection.
    if (aktEinheit.Kategorie != null) cobKategorie.SelectedItem = aktEinheit.Kategorie;
    ucEinheitPanel.Fill(aktEinheit);
    // Runs after the factor and the category are set, because it reads both.
    ChangeVisibility();
    isLoading = false;
  }

  /// <summary>
  /// Creates an unsaved unit in category Sonstige with history logging on and unlocks the category,
  /// the symbol and the factor for input.
  /// </summary>
  protected override void Neu()
  {
    if (RechteVorhanden())
    {
      aktEinheit = new Einheit(aktEinheiten)
      {
        Kategorie = EinheitKategorie.Sonstige
      };
      aktEinheit.History.Enabled = true;
      LeereMaskeLaden(tabPageEinheit);
      Editiermodus(Editable: true);
      cobKategorie.SelectedIndex = EinheitKategorie.Sonstige.ID - 1;
      cobKategorie.ProtectedSperre = false;
      cobKategorie.Protected = false;
      ucEinheitPanel.ztbEinheitenzeichen.ProtectedSperre = false;
      ucEinheitPanel.ztbEinheitenzeichen.Protected = false;
      tbFaktor.ProtectedSperre = false;
      tbFaktor.Protected = false;
      tbFaktor.Value = decimal.One;
    }

    // These run even when the role check fails, which leaves the current unit unchanged.
    ChangeVisibility();
    UpdateButtons();
  }

  /// <summary>
  /// Returns true only for full access to the unit admin role; otherwise it shows a message and
  /// returns false.
  /// </summary>
  protected bool RechteVorhanden()
  {
    if (User.Current.IsInRole_FullAccess(Rolle.Stammdaten_Einheiten_Admin)) return true;
    MessageBox.Show(this,
      "Sie besitzen nicht die nötige Berechtigung, um diese Funktion ausführen zu können.".Translate(),
      WindowsControlLibrary.Globalization.Sprachtools.S_FENVITO_Sicherheit, MessageBoxButtons.OK,
      MessageBoxIcon.Exclamation);
    return false;
  }

  /// <summary>
  /// Switches between the wide editing view with the toolbar and the narrow list-only view, in
  /// which OK is the accept button. The search panel moves down by the toolbar height when the
  /// toolbar is added and moves up when it is removed.
  /// </summary>
  public override void SetTabControlAnzeigen(bool Anzeigen)
  {
    anzeigen = Anzeigen;
    if (anzeigen)
    {
      buErweitern.Text = "<<".Translate();
      Width = 878;
      // Guarded so that a repeated call to show the view does not move the panel twice.
      if (!Controls.Contains(toolStripBase))
      {
        var currentLocation = MySuchPanel.Location;
        MySuchPanel.Location = new Point(currentLocation.X, currentLocation.Y + toolStripBase.Height);
        MySuchPanel.Height -= toolStripBase.Height;
        Controls.Add(toolStripBase);
        toolStripBase.BringToFront();
      }

      AcceptButton = null;
    }
    else
    {
      buErweitern.Text = ">>".Translate();
      Width = 432;
      Controls.Remove(toolStripBase);
      var currentLocation = MySuchPanel.Location;
      MySuchPanel.Location = new Point(currentLocation.X, currentLocation.Y - toolStripBase.Height);
      MySuchPanel.Height += toolStripBase.Height;
      AcceptButton = buOK;
    }
  }

  /// <summary>
  /// Checks, in this order: role, control validation, category, name, symbol, uniqueness of the
  /// symbol, only one standard unit per category, and confirmation of a changed category. Only then
  /// are the values copied into the unit and saved.
  /// </summary>
  protected override bool Speichern()
  {
    if (!RechteVorhanden() || !ValidateAllControls(tabControl)) return false;
    try
    {
      if (cobKategorie.SelectedIndex == -1)
      {
        FenvitoEvents.Notification("Wählen Sie bitte eine Einheitenkategorie aus.".Translate());
        return false;
      }

      if (ucEinheitPanel.Einheitsname.Trim() == "")
      {
        FenvitoEvents.Notification("Geben Sie bitte einen Namen für die Einheit an.".Translate());
        return false;
      }

      if (ucEinheitPanel.Einheitenkennzeichnen.Trim() == "")
      {
        FenvitoEvents.Notification("Geben Sie bitte ein Einheitenzeichen für die Einheit an.".Translate());
        return false;
      }

      // A match with the same ID is the unit itself and does not block saving.
      var existingEinheiten = EinheitenTabelle.GetEinheitByMatchCodeAndNothingMore(
        ucEinheitPanel.Einheitenkennzeichnen.Trim());
      if (existingEinheiten != null && existingEinheiten.ID != aktEinheit.ID)
      {
        FenvitoEvents.Notification(
          ("Das Einheitenkürzel '{0}' wird bereits von einer anderen Einheit (Bezeichnung: {1}, Kategorie: {2}) verwendet\r\n" +
           "Bitte geben Sie ein anderes Einheitenkürzel an.").Translate(
            ucEinheitPanel.Einheitenkennzeichnen.Trim(), existingEinheiten.Bezeichnung,
            existingEinheiten.Kategorie.Bezeichnung));
        return false;
      }

      if (cbStandardeinheit.Checked)
        if (!ErlaubeStandardEinheit())
          return false;

      // Only units that are already stored are asked to confirm a category change; new units skip
      // this.
      if (aktEinheit.IsNew == false && aktEinheit.Kategorie != cobKategorie.SelectedItem as EinheitKategorie
          && MessageBox.Show(this,
            "Soll die Kategorie wirklich von '{0}' auf '{1}' umgestellt werden?".Translate(aktEinheit.Kategorie
              .Bezeichnung, ((EinheitKategorie)cobKategorie.SelectedItem).Bezeichnung),
            "Einheit speichern".Translate(), MessageBoxButtons.YesNo, MessageBoxIcon.Question,
            MessageBoxDefaultButton.Button2) == DialogResult.No)
        return false;

      aktEinheit.Faktor = tbFaktor.Value;
      aktEinheit.Gesperrt = cbGesperrt.Checked;
      aktEinheit.Bezeichnung = ucEinheitPanel.Einheitsname;
      aktEinheit.StandardEinheit = cbStandardeinheit.Checked;
      aktEinheit.Einheitenzeichen = ucEinheitPanel.Einheitenkennzeichnen;
      aktEinheit.Bezeichnung_Mehrzahl = ucEinheitPanel.Bezeichnung_Mehrzahl;
      aktEinheit.Kategorie = (EinheitKategorie)cobKategorie.SelectedItem;
      aktEinheit.CodeElektronischeRechnung = tbCodeElektrRechnung.Text;
      // Bezeichnung is first set from Einheitsname. New units, a "ger" user language and any
      // language other than eng, esp, spa and fre then replace it with the text of ztbBezeichnung.
      // For those four languages, an existing unit keeps the Einheitsname value.
      if (aktEinheit.IsNew) aktEinheit.Bezeichnung = ucEinheitPanel.ztbBezeichnung.Text;
      switch (User.Current.Sprache.ISO639_2B)
      {
        case "ger":
          aktEinheit.Bezeichnung = ucEinheitPanel.ztbBezeichnung.Text;
          break;
        case "eng":
        case "esp":
        case "spa":
        case "fre":
          break;
        default:
          aktEinheit.Bezeichnung = ucEinheitPanel.ztbBezeichnung.Text;
          break;
      }

      aktEinheit.Save();
      UpdateListView();
      UpdateButtons();
      ChangeVisibility();
    }
    catch (ApplicationException ex)
    {
      FenvitoEvents.Notification(ex);
      return false;
    }

    // The shared unit table is reloaded only after a successful save.
    EinheitenTabelle.Reload();
    return true;
  }

  /// <summary>
  /// In edit mode, delete, copy and edit are off, and save and discard follow the unit's Modified
  /// flag. Outside edit mode, edit, delete and copy need a list selection, and save and discard are
  /// always off.
  /// </summary>
  protected override void UpdateButtons()
  {
    if (editiermodus)
    {
      tsLöschen.Enabled = !editiermodus;
      tsKopieren.Enabled = !editiermodus;
      tsBearbeiten.Enabled = !editiermodus;
      tsSpeichern.Enabled = aktEinheit.Modified;
      tsVerwerfen.Enabled = aktEinheit.Modified;
    }
    else
    {
      tsBearbeiten.Enabled = editiermodus;
      tsLöschen.Enabled = editiermodus;
      tsKopieren.Enabled = editiermodus;
      if (ucEinheiten.EinheitenListView.SelectedItems.Count > 0)
      {
        tsBearbeiten.Enabled = !editiermodus;
        tsKopieren.Enabled = !editiermodus;
        tsLöschen.Enabled = !editiermodus;
      }

      tsSpeichern.Enabled = false;
      tsVerwerfen.Enabled = false;
    }

    miDatensatzÄnderungen.Enabled = aktEinheit != null;
  }

  /// <summary>
  /// Updates the list item whose Tag is the current unit. If there is none, it creates an item with
  /// one empty cell per column, adds it, re-sorts the list and selects only the new item.
  /// </summary>
  private void UpdateListView()
  {
    inserting = true;
    var lvItem = ucEinheiten.EinheitenListView.FindByTag(aktEinheit);
    if (lvItem != null)
    {
      ucEinheiten.UpdateListViewItem(lvItem, aktEinheit);
    }
    else
    {
      lvItem = new ListViewItem(new string[ucEinheiten.lvEinheiten.Columns.Count]);
      ucEinheiten.UpdateListViewItem(lvItem, aktEinheit);
      ucEinheiten.lvEinheiten.Items.Add(lvItem);
      ucEinheiten.lvEinheiten.SortBy();
      ucEinheiten.lvEinheiten.SelectedItems.Clear();
      lvItem.Selected = true;
    }

    inserting = false;
  }

  /// <summary>
  /// Rejects the pending changes, switches history logging off and returns to read mode.
  /// </summary>
  protected override void Verwerfen()
  {
    if (aktEinheit == null) return;
    aktEinheit.Reject();
    aktEinheit.History.Enabled = false;
    Editiermodus(Editable: false);
  }

  /// <summary>
  /// Same guard as the handlers below: no effect while MaskenLaden fills the controls, outside edit
  /// mode or with no unit.
  /// </summary>
  private void cbGesperrt_CheckedChanged(object sender, EventArgs e)
  {
    if (isLoading == false && editiermodus && aktEinheit != null)
    {
      aktEinheit.SetModified();
      UpdateButtons();
    }
  }

  private void cbStandardeinheit_CheckedChanged(object sender, EventArgs e)
  {
    if (isLoading == false && editiermodus && aktEinheit != null)
    {
      aktEinheit.SetModified();
      UpdateButtons();
    }
  }

  private void cbSystemeinheit_CheckedChanged(object sender, EventArgs e)
  {
    if (isLoading == false && editiermodus && aktEinheit != null)
    {
      aktEinheit.SetModified();
      UpdateButtons();
    }
  }

  private void cobKategorie_SelectedIndexChanged(object sender, EventArgs e)
  {
    if (isLoading == false && editiermodus && aktEinheit != null)
    {
      aktEinheit.SetModified();
      UpdateButtons();
    }

    // Runs even during loading, so the factor row always follows the category.
    ChangeVisibility();
  }

  /// <summary>
  /// Activating a list item starts editing it, with the same checks as the edit button.
  /// </summary>
  private void lvEinheiten_ItemActivate(object sender, EventArgs e)
  {
    Bearbeiten();
  }

  private void lvEinheiten_SelectedIndexChanged(object sender, EventArgs e)
  {
    // A false result from Speicherabfrage or an insert in progress leaves the form unchanged.
    if (!Speicherabfrage() || inserting)
      return;
    try
    {
      if (ucEinheiten.EinheitenListView.SelectedItems.Count > 0)
      {
        // Each list item's Tag holds its Einheit.
        aktEinheit =
          (Einheit)ucEinheiten.EinheitenListView.Items[ucEinheiten.EinheitenListView.SelectedIndices[0]].Tag;
        MaskenLaden();
        Editiermodus(Editable: false);
      }
      else
      {
        // With nothing selected, editing ends and the controls are cleared.
        BearbeitenVerlassen(true);
        aktEinheit = null;
        LeereMaskeLaden(tabPageEinheit);
      }

      UpdateButtons();
      ucEinheiten.EinheitenListView.Focus();
    }
    catch (Exception ex)
    {
      throw ex;
    }
  }

  protected override void OnClosing(CancelEventArgs e)
  {
    // If unsaved changes exist in the narrow view, it first widens the form so the editor is
    // visible during the base closing logic.
    if (Datensatz != null && Datensatz.Modified && !anzeigen) SetTabControlAnzeigen(true);
    base.OnClosing(e);
  }

  protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
  {
    return base.ProcessCmdKey(ref msg, keyData);
  }

  private void tbCodeElektrRechnung_TextChanged(object sender, EventArgs e)
  {
    if (isLoading == false && editiermodus && aktEinheit != null)
    {
      aktEinheit.SetModified();
      UpdateButtons();
    }
  }

  private void tbFaktor_TextChanged(object sender, EventArgs e)
  {
    if (isLoading == false && editiermodus && aktEinheit != null)
    {
      aktEinheit.SetModified();
      UpdateButtons();
    }
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && components != null) components.Dispose();
    base.Dispose(disposing);
  }

  /// <summary>
  /// Creates and places the controls and wires their change handlers. Most inputs start Protected
  /// and ReadOnly, so the form stays locked until Editiermodus unlocks them.
  /// </summary>
  private void InitializeComponent()
  {
    var resources = new System.ComponentModel.ComponentResourceManager(typeof(EinheitenEditDialog));
    lbZurStandardEinheit = new FenvitoLabel();
    cbStandardeinheit = new FenvitoCheckBox();
    cobKategorie = new FenvitoComboBox();
    label9 = new FenvitoLabel();
    tbFaktor = new DecimalTextBox();
    textFaktor = new FenvitoLabel();
    ucEinheiten = new EinheitenSuchPanel();
    gb2 = new GroupBox();
    tbCodeElektrRechnung = new FenvitoTextBox();
    fenvitoLabel2 = new FenvitoLabel();
    groupBox1 = new GroupBox();
    cbGesperrt = new FenvitoCheckBox();
    cbSystemeinheit = new FenvitoCheckBox();
    fenvitoLabel1 = new FenvitoLabel();
    ucEinheitPanel = new EinheitPanel();
    lbUmrechnung = new FenvitoLabel();
    tabControl = new FenvitoTabControl();
    tabPageEinheit = new TabPage();
    gb2.SuspendLayout();
    groupBox1.SuspendLayout();
    tabControl.SuspendLayout();
    tabPageEinheit.SuspendLayout();
    SuspendLayout();
    buAbbrechen.Location = new Point(312, 232);
    buAbbrechen.TabIndex = 2;
    imageList.ImageStream = (ImageListStreamer)resources.GetObject("imageList.ImageStream");
    imageList.Images.SetKeyName(0, "");
    imageList.Images.SetKeyName(1, "");
    imageList.Images.SetKeyName(2, "");
    imageList.Images.SetKeyName(3, "");
    imageList.Images.SetKeyName(4, "");
    imageList.Images.SetKeyName(5, "");
    imageList.Images.SetKeyName(6, "");
    imageList.Images.SetKeyName(7, "");
    imageList.Images.SetKeyName(8, "");
    imageList.Images.SetKeyName(9, "");
    imageList.Images.SetKeyName(10, "");
    imageList.Images.SetKeyName(11, "");
    imageList.Images.SetKeyName(12, "");
    imageList.Images.SetKeyName(13, "");
    imageList.Images.SetKeyName(14, "");
    imageList.Images.SetKeyName(15, "Info2.gif");
    imageList.Images.SetKeyName(16, "");
    imageList.Images.SetKeyName(17, "");
    imageList.Images.SetKeyName(18, "Historie.gif");
    imageList.Images.SetKeyName(19, "reload.gif");
    imageList.Images.SetKeyName(20, "lkw2.gif");
    buErweitern.Location = new Point(392, 232);
    buErweitern.TabIndex = 3;
    buOK.Location = new Point(232, 232);
    buOK.TabIndex = 1;
    lbZurStandardEinheit.Location = new Point(388, 126);
    lbZurStandardEinheit.Name = "lbZurStandardEinheit";
    lbZurStandardEinheit.Size = new Size(150, 21);
    lbZurStandardEinheit.TabIndex = 97;
    lbZurStandardEinheit.Text = "zur Standardeinheit";
    lbZurStandardEinheit.TextAlign = ContentAlignment.MiddleLeft;
    cbStandardeinheit.Location = new Point(16, 22);
    cbStandardeinheit.Name = "cbStandardeinheit";
    cbStandardeinheit.Protected = true;
    cbStandardeinheit.ProtectedSperre = true;
    cbStandardeinheit.Size = new Size(152, 18);
    cbStandardeinheit.TabIndex = 94;
    cbStandardeinheit.TabStop = false;
    cbStandardeinheit.Text = "Standardeinheit";
    cbStandardeinheit.CheckedChanged += cbStandardeinheit_CheckedChanged;
    //
    // cobKategorie
    //
    cobKategorie.BackColor = Color.Beige;
    cobKategorie.DropDownStyle = ComboBoxStyle.DropDownList;
    cobKategorie.ForeColor = SystemColors.ControlText;
    cobKategorie.Location = new Point(170, 190);
    cobKategorie.Name = "cobKategorie";
    cobKategorie.Protected = true;
    cobKategorie.ProtectedSperre = true;
    cobKategorie.SelectedID = 0;
    cobKategorie.Size = new Size(212, 23);
    cobKategorie.TabIndex = 93;
    cobKategorie.TabStop = false;
    cobKategorie.SelectedIndexChanged += cobKategorie_SelectedIndexChanged;
    label9.Location = new Point(11, 190);
    label9.Name = "label9";
    label9.Size = new Size(114, 21);
    label9.TabIndex = 92;
    label9.Text = "Kategorie";
    label9.TextAlign = ContentAlignment.MiddleLeft;
    tbFaktor.BackColor = Color.Beige;
    tbFaktor.ForeColor = SystemColors.ControlText;
    tbFaktor.Format = "N28";
    tbFaktor.Location = new Point(170, 126);
    tbFaktor.MaxValue = new decimal(new int[]
    {
      -1,
      -1,
      -1,
      0
    });
    tbFaktor.MinValue = new decimal(new int[]
    {
      1,
      0,
      0,
      1835008
    });
    tbFaktor.Name = "tbFaktor";
    tbFaktor.Protected = true;
    tbFaktor.ProtectedSperre = true;
    tbFaktor.ReadOnly = true;
    tbFaktor.Size = new Size(212, 21);
    tbFaktor.TabIndex = 13;
    tbFaktor.TabStop = false;
    tbFaktor.Value = new decimal(new int[]
    {
      1000000000,
      0,
      0,
      589824
    });
    tbFaktor.TextChanged += tbFaktor_TextChanged;
    textFaktor.Location = new Point(11, 126);
    textFaktor.Name = "textFaktor";
    textFaktor.Size = new Size(123, 21);
    textFaktor.TabIndex = 12;
    textFaktor.Text = "Umrechnungsfaktor";
    textFaktor.TextAlign = ContentAlignment.MiddleLeft;
    ucEinheiten.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Top;
    ucEinheiten.AutomatischeSuche = true;
    ucEinheiten.Location = new Point(1, 48);
    ucEinheiten.Name = "ucEinheiten";
    ucEinheiten.ProtectedSperre = true;
    ucEinheiten.Size = new Size(424, 452);
    ucEinheiten.SucheBeimStart = true;
    ucEinheiten.TabIndex = 0;
    gb2.Controls.Add(tbCodeElektrRechnung);
    gb2.Controls.Add(fenvitoLabel2);
    gb2.Controls.Add(groupBox1);
    gb2.Controls.Add(fenvitoLabel1);
    gb2.Controls.Add(ucEinheitPanel);
    gb2.Controls.Add(lbUmrechnung);
    gb2.Controls.Add(lbZurStandardEinheit);
    gb2.Controls.Add(textFaktor);
    gb2.Controls.Add(tbFaktor);
    gb2.Controls.Add(cobKategorie);
    gb2.Controls.Add(label9);
    gb2.Dock = DockStyle.Fill;
    gb2.Location = new Point(3, 3);
    gb2.Name = "gb2";
    gb2.Size = new Size(540, 408);
    gb2.TabIndex = 48;
    gb2.TabStop = false;
    tbCodeElektrRechnung.BackColor = Color.Beige;
    tbCodeElektrRechnung.ForeColor = SystemColors.ControlText;
    tbCodeElektrRechnung.Location = new Point(170, 99);
    tbCodeElektrRechnung.MaxLength = 32767;
    tbCodeElektrRechnung.Name = "tbCodeElektrRechnung";
    tbCodeElektrRechnung.Protected = true;
    tbCodeElektrRechnung.ReadOnly = true;
    tbCodeElektrRechnung.Size = new Size(120, 21);
    tbCodeElektrRechnung.TabIndex = 106;
    tbCodeElektrRechnung.TabStop = false;
    tbCodeElektrRechnung.TextChanged += tbCodeElektrRechnung_TextChanged;
    fenvitoLabel2.Location = new Point(10, 99);
    fenvitoLabel2.Name = "fenvitoLabel2";
    fenvitoLabel2.Size = new Size(154, 21);
    fenvitoLabel2.TabIndex = 104;
    fenvitoLabel2.Text = "Code elektr. Rechnung";
    fenvitoLabel2.TextAlign = ContentAlignment.MiddleLeft;
    groupBox1.Controls.Add(cbGesperrt);
    groupBox1.Controls.Add(cbStandardeinheit);
    groupBox1.Controls.Add(cbSystemeinheit);
    groupBox1.Location = new Point(6, 228);
    groupBox1.Name = "groupBox1";
    groupBox1.Size = new Size(468, 102);
    groupBox1.TabIndex = 103;
    groupBox1.TabStop = false;
    cbGesperrt.Location = new Point(16, 70);
    cbGesperrt.Name = "cbGesperrt";
    cbGesperrt.Protected = true;
    cbGesperrt.ProtectedSperre = true;
    cbGesperrt.Size = new Size(152, 18);
    cbGesperrt.TabIndex = 100;
    cbGesperrt.TabStop = false;
    cbGesperrt.Text = "Gesperrt";
    cbGesperrt.CheckedChanged += cbGesperrt_CheckedChanged;
    cbSystemeinheit.Location = new Point(16, 46);
    cbSystemeinheit.Name = "cbSystemeinheit";
    cbSystemeinheit.Protected = true;
    cbSystemeinheit.ProtectedSperre = true;
    cbSystemeinheit.Size = new Size(152, 18);
    cbSystemeinheit.TabIndex = 99;
    cbSystemeinheit.TabStop = false;
    cbSystemeinheit.Text = "Systemeinheit";
    cbSystemeinheit.CheckedChanged += cbSystemeinheit_CheckedChanged;
    fenvitoLabel1.Location = new Point(11, 158);
    fenvitoLabel1.Name = "fenvitoLabel1";
    fenvitoLabel1.Size = new Size(123, 21);
    fenvitoLabel1.TabIndex = 102;
    fenvitoLabel1.Text = "Umrechnung";
    fenvitoLabel1.TextAlign = ContentAlignment.MiddleLeft;
    ucEinheitPanel.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
    ucEinheitPanel.Location = new Point(4, 11);
    ucEinheitPanel.Name = "ucEinheitPanel";
    ucEinheitPanel.Size = new Size(531, 88);
    ucEinheitPanel.TabIndex = 101;
    lbUmrechnung.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
    lbUmrechnung.Location = new Point(169, 160);
    lbUmrechnung.Name = "lbUmrechnung";
    lbUmrechnung.Size = new Size(369, 17);
    lbUmrechnung.TabIndex = 98;
    lbUmrechnung.Text = "1 <Einheit> = 1 <Standardeinheit>";
    lbUmrechnung.TextAlign = ContentAlignment.MiddleLeft;
    tabControl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
    tabControl.ControlGuid = new Guid("c653c7c4-5fb9-4f24-b1f3-db90bd3f783e");
    tabControl.Controls.Add(tabPageEinheit);
    tabControl.Location = new Point(429, 57);
    tabControl.Name = "tabControl";
    tabControl.SelectedIndex = 0;
    tabControl.Size = new Size(554, 442);
    tabControl.TabIndex = 49;
    tabPageEinheit.BackColor = SystemColors.Control;
    tabPageEinheit.Controls.Add(gb2);
    tabPageEinheit.Location = new Point(4, 24);
    tabPageEinheit.Name = "tabPageEinheit";
    tabPageEinheit.Padding = new Padding(3);
    tabPageEinheit.Size = new Size(546, 414);
    tabPageEinheit.TabIndex = 0;
    tabPageEinheit.Text = "Einheit";
    AutoScaleBaseSize = new Size(6, 14);
    ClientSize = new Size(984, 505);
    Controls.Add(tabControl);
    Controls.Add(ucEinheiten);
    Icon = (Icon)resources.GetObject("$this.Icon");
    MinimumSize = new Size(1000, 543);
    Name = "EinheitenEditDialog";
    Text = "Einheiten";
    Controls.SetChildIndex(ucEinheiten, 0);
    Controls.SetChildIndex(buErweitern, 0);
    Controls.SetChildIndex(buOK, 0);
    Controls.SetChildIndex(buAbbrechen, 0);
    Controls.SetChildIndex(tabControl, 0);
    gb2.ResumeLayout(false);
    gb2.PerformLayout();
    groupBox1.ResumeLayout(false);
    tabControl.ResumeLayout(false);
    tabPageEinheit.ResumeLayout(false);
    ResumeLayout(false);
  }
}

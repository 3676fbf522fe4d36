/*
 * Windows Forms dialog for managing tenant databases (Mandanten) that are listed on an index
 * server. The search panel lists them, and the dialog lets the user view, edit, create, lock or
 * delete each one. Selecting a list entry checks the target database's setup status, opens or
 * reuses a connection to it, points the controls at that connection and fills the mask from the
 * shared `mandant` object. Edits reach `mandant` through Validating handlers. Speichern validates
 * the input, tests the server, runs CreateNewMandant for a new entry, updates the index row and
 * saves the record twice. A new tenant is built by dumping the form tables into a generated SQL
 * file and running it with the other setup scripts through a Generator; the index row and database
 * are removed if that run does not reach its end. SwitchButtons drives the toolbar and the
 * editiermodus flag, and the rights flags fixed in the constructor gate every action.
 */
namespace WindowsControlLibrary.Mandanten
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Data;
  using System.Drawing;
  using System.IO;
  using System.Reflection;
  using System.Security;
  using System.Security.Permissions;
  using System.Text;
  using System.Text.RegularExpressions;
  using System.Windows.Forms;
  using DatabaseLibrary;
  using DatabaseLibrary.Base;
  using WindowsControlLibrary.AnschriftControls;
  using WindowsControlLibrary.BankenControls.KontenControls;
  using WindowsControlLibrary.BankenControls.KreditkartenControls;
  using WindowsControlLibrary.Base;
  using WindowsControlLibrary.Belege;
  using WindowsControlLibrary.BaseControls;
  using WindowsControlLibrary.BaseControls.ListViewControl;
  using WindowsControlLibrary.Benutzerverwaltung;
  using WindowsControlLibrary.FinanzamtControls;
  using WindowsControlLibrary.Globalization;
  using WindowsControlLibrary.Misc;
  using WindowsControlLibrary.SmtpMail;
  using WindowsControlLibrary.Smtp;
  using WindowsControlLibrary.SpecialControls;
  using CallaTia;

  /// <summary>
  /// Dialog für Verwalten und Einrichten von Datenbanken
  /// </summary>
  public class Mandantenverwaltung : FenvitoBaseForm2
  {
    #region -- Membervariablen --
    /// <summary>
    /// Record shown in the mask and returned by Datensatz; replaced on selection, in Neu and after
    /// saving.
    /// </summary>
    private Mandant mandant;
    /// <summary>
    /// Connection to the selected tenant's database: either the current user's own connection or
    /// the one owned by user_mand.
    /// </summary>
    private DB_Connection dbMandConn;
    /// <summary>
    /// User logged in to the selected tenant database; it is User.Current when the tenant is the
    /// one in use, and any other instance is logged out through UserMand_Logout before being
    /// replaced.
    /// </summary>
    private User user_mand;
    /// <summary>
    /// Fortschrittsfenster für lange Vorgänge
    /// </summary>
    private WarteWin warte;
    /// <summary>
    /// Rights are computed once in the constructor; r_create and r_delete also require r_write.
    /// </summary>
    private readonly bool r_read;
    private readonly bool r_write;
    private readonly bool r_create;
    private readonly bool r_delete;
    #endregion

    /// <summary>
    /// Stays true until the end of the constructor so that TextChanged on the update path during
    /// setup does not mark it as changed.
    /// </summary>
    private readonly bool bInit = true;
    private System.ComponentModel.IContainer components;
    private FenvitoTabControl tabControl1;
    private MandSuchpanel ucSuchpanel;
    private GroupBox groupBox1;
    private AnschriftsFeld anschriftsFeld1;
    private FenvitoTextBox tbFirma2;
    private FenvitoTextBox tbFirma1;
    private FenvitoLabel laSprache;
    private FenvitoLabel laFirma2;
    private FenvitoLabel laFirma1;
    private FenvitoTextBox tbFax;
    private FenvitoTextBox tbTelefon;
    private FenvitoLabel laHome;
    private FenvitoLabel laFax;
    private FenvitoLabel laNotitz;
    private FenvitoLabel laMail;
    private FenvitoLabel laTelefon;
    private PictureHolder pictureHolder1;
    private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    private FenvitoButton pfadSuchbutton;
    private TabPage tpAllgemein;
    private TabPage tpFaktura;
    private GroupBox gbZahlung;
    private FenvitoLabel laKreditk;
    private FenvitoLabel laBank;
    private GroupBox groupBox2;
    private FenvitoComboBox cobServerTyp;
    private FenvitoTextBox tbServerAdresse;
    private FenvitoTextBox tbDatenbank;
    private FenvitoLabel label4;
    private FenvitoLabel label3;
    private FenvitoLabel label6;
    private FenvitoLabel label7;
    private TabPage tpDokumente;
    private GroupBox groupBox3;
    private BankverbindungPicker bankverbindungPicker1;
    private KreditkartenPicker kreditkartenPicker1;
    private FenvitoTextBox tbBeschreibung;
    private FenvitoLabel label11;
    private FenvitoCheckBox zcbSperre;
    private FenvitoTextBox tbHomepage;
    private EditableComboBox ecbSprache;
    private FenvitoTextBox tbNotizen;
    private FenvitoTextBox tbName;
    private FenvitoLabel label12;
    private IntegerTextBox itbPort;
    private FenvitoTextBox tbVorwahl;
    private Button btTestConnection1;
    private GroupBox groupBox5;
    private FenvitoLabel label1;
    private FenvitoTextBox tbAGB;
    private FenvitoLabel label2;
    private FenvitoLabel label5;
    private FenvitoTextBox tbVorstand1;
    private FenvitoTextBox tbVorstand2;
    private GroupBox groupBox4;
    private FenvitoComboBox cobWährung;
    private FenvitoLabel laWährung;
    private FenvitoTextBox tbUSTID;
    private FenvitoTextBox tbSteuernummer;
    private FenvitoTextBox tbHandelsregister;
    private FenvitoLabel label15;
    private FenvitoLabel label16;
    private FenvitoTextBox tbFirmenkurzbez;
    private FenvitoLabel label8;
    private FenvitoTextBox tbUnternehmensart;
    private FenvitoLabel label9;
    private FenvitoTextBox textBox2;
    private Panel panel2;
    private FenvitoLabel label17;
    private EditableComboBox cobTransportversicherung;
    private TabPage tpServer;
    private GroupBox groupBox6;
    private FenvitoLabel label18;
    private FenvitoLabel label19;
    private IntegerTextBox itbSMPT_Port;
    private FenvitoTextBox tbSMTP_Server;
    private FenvitoLabel label20;
    private GroupBox groupBox7;
    private FenvitoLabel label21;
    private FenvitoTextBox ztbUpdatePfad;
    private FenvitoLabel label22;
    private FenvitoLabel label10;
    private FenvitoLabel label23;
    private DecimalTextBox tbEnergietarif;
    private FenvitoLabel fenvitoLabel1;
    private FenvitoComboBox cobSMTP_Auth;
    private GroupBox groupBox8;
    private Label label24;
    private Label label25;
    private Button button1;
    private DateTimePicker dateTimePicker1;
    private Label label26;
    private DateTimePicker dateTimePicker2;
    private Label label27;
    private Label label28;
    /// <summary>
    /// Set by ztbUpdatePfad's TextChanged after construction; Speichern writes aUpdatePfad to the
    /// index only when it is set.
    /// </summary>
    private bool bUpdatePfad_Chg;
    /// <summary>
    /// MandID of the selected index row, used in the WHERE clauses of index updates and to find the
    /// list entry to remove.
    /// </summary>
    private int mandID;
    private EMailTextBox tbMail;
    private Button btTestConnection2;
    private FenvitoTextBox tbGläubigerID;
    private FenvitoLabel lGläubigerID;
    private FenvitoLabel fenvitoLabel2;
    private FenvitoListBoxLabel LabelUStIDArt;
    private FenvitoListBoxLabel LabelSteuerNrArt;
    private FenvitoButton buQuellensteuer;
    private FenvitoButton buWirtschaftstätigkeit;
    private IntegerTextBox tbWirtschaftstätigkeit;
    private FenvitoLabel lWirtschaftstätigkeit;
    private FinanzamtPicker finanzamtPicker1;
    /// <summary>
    /// Set only by the second constructor so that OnClosing restarts the status timer.
    /// </summary>
    private bool disableTimer;

    // Konstruktor/Destruktor
    #region -- Konstruktor, Destruktor --

    public Mandantenverwaltung(User User)
      : base(LizenzTyp.MandanViewer, "43")
    {
      // user and dbConn are base-class members and are assigned before InitializeComponent builds
      // the controls.
      this.user = User;
      this.user_mand = this.user;
      this.dbConn = this.user.Datenbankverbindung;
      this.InitializeComponent();

      // Without a current user the constructor stops here, so every rights flag keeps its default
      // false and no data is loaded.
      if (User.Current == null)    // Wenn man sich aus irgendeinem Grunde schon abgemeldet hat
        return;

      // The order of these five entries is the index mapping used by MaskenLaden and Speichern: 0
      // None, 1 Auto, 2 CRAM-MD5, 3 LOGIN, 4 PLAIN.
      this.cobSMTP_Auth.Items.AddRange(
        new object[] {
          Sprachtools.Translate("Keine"),
          Sprachtools.Translate("Automatisch"),
          Sprachtools.Translate("CRAM-MD5"),
          Sprachtools.Translate("LOGIN"),
          Sprachtools.Translate("PLAIN"),
        });

      this.pfadSuchbutton.Location = new System.Drawing.Point(574, 24);
      this.InitFenvitoBaseClass(this.ucSuchpanel, this.tabControl1, false);

      // By default the user's own rights apply; for "admin" IsSuperUser is used instead, which at
      // this point compares against this.user because user_mand was just set to it.
      Rechte UserRechte = this.user.Rechte;

      if (this.user.Username == "boss")
      {
        UserRechte = this.user.Rechte;
      }
      else if (this.user.Username == "admin")
      {
        UserRechte = this.IsSuperUser();
      }

      this.r_read = UserRechte.Permission(Access.Mnd1Read);
      this.r_write = UserRechte.Permission(Access.Mnd1Write);
      // For example, a user with MndCreate but without Mnd1Write gets r_create false, so every
      // change-making action needs write rights.
      this.r_create = UserRechte.Permission(Access.MndCreate) && this.r_write;
      this.r_delete = UserRechte.Permission(Access.MndDelete) && this.r_write;

      // The update path can only be edited by users who may delete tenants.
      this.ztbUpdatePfad.Enabled = this.r_delete;

      this.SwitchButtons(0);
      this.Editiermodus(false);

      // Datenbankservertypen
      this.cobServerTyp.Items.AddRange(DB_Connection.GetInterfaces);

      // SuchPanel Tabelleninitialisierung
      this.LabelUStIDArt.Itemssetzen(typeof(UmsatzsteuerIDArt));
      this.LabelSteuerNrArt.Itemssetzen(typeof(SteuerNrArt));

      // The panel is initialised and bound to the user before the selection and activation
      // handlers are attached.
      this.ucSuchpanel.Init();
      this.ucSuchpanel.InitDB(this.user);
      ucSuchpanel.lvMandanten.SelectedIndexChanged += new EventHandler(lvMandanten_SelectedIndexChanged);
      ucSuchpanel.lvMandanten.ItemActivate += new EventHandler(lvMandanten_ItemActivate);

      this.ChangedHandlerInstallieren(this);

      // The filter WaehrungID<>0 keeps the row with ID 0 out of the currency list.
      cobWährung.Laden("aKuerzel", "WaehrungID", "Waehrung", "WaehrungID<>0", false);

      this.cobTransportversicherung.SetContent("Transportversicherung", this.dbConn, "transportversicherung", "TransportversicherungID", "aTransportversicherung");
      // From here on, TextChanged on the update path counts as a user change.
      this.bInit = false;

      // Shows the currency code next to the energy tariff, falling back to Kurzbez when WKZ is
      // empty.
      this.label23.Text = User.Mandant.Währung.WKZ != "" ? User.Mandant.Währung.WKZ : User.Mandant.Währung.Kurzbez;
    }

    public Mandantenverwaltung(User User, bool DisableTimer)
      : this(User)
    {
      // Thread für Statusmeldungen abschalten
      this.disableTimer = true;
      // Runs after the full first constructor; OnClosing re-enables the timer because disableTimer
      // is set.
      TimerThreadManager.DisableTimer();
    }
    #endregion

    protected override IDatensatz Datensatz
    {
      // Lets the base form work on the currently shown tenant record.
      get { return mandant; }
    }

    /// <summary>
    /// Löschen den aktuellen Mandanten im Eingabefeld
    /// </summary>
    private bool _DeleteMandant()
    {
      // Datenbank für Mandant sperren
      try
      {
        // Step one, under a WRITE lock on the main connection: set bGesperrt=1 on every row of the
        // tenant's user table (a null condition) and commit. On failure it rolls back and
        // rethrows, and the lock is released either way.
        dbConn.LockTables(user.table, "WRITE");

        dbMandConn.UpdateValues("user", null, new Parameter("bGesperrt", 1));
        dbMandConn.nonquery("COMMIT");
      }
      catch (Exception exc)
      {
        dbMandConn.Rollback();
        throw exc;
      }
      finally
      {
        dbConn.UnlockTables();
      }

      // Foreign key checks are switched off on the tenant connection for the user deletions below
      // and switched back on before the database is dropped.
      dbMandConn.nonquery("SET FOREIGN_KEY_CHECKS=0");

      // Benutzer des Mandanten über die Benutzerverwaltung löschen
      var ztblUser = new FenvitoDataTable(dbMandConn, "SELECT UserID,aUserName FROM User");
      // First pass deletes every login except "boss"; an exception here aborts the whole deletion.
      ztblUser.First();
      while (!ztblUser.EOF)
      {
        try
        {
          string LoginName = ztblUser.GetString(1);
          if (LoginName != "boss")
          {
            User.DeleteUser(dbMandConn, LoginName);
          }
        }
        catch (Exception e)
        {
          throw e;
        }
        ztblUser.Next();
      }

      // Mandant aus der Mandantenliste löschen
      MandantList.DeleteMandant(this.dbConn, this.dbMandConn);

      // After MandantList.DeleteMandant removes the index entry, the user table is reloaded and
      // every remaining login, including "boss", is deleted; failures in this pass are only
      // traced.
      ztblUser.Resync();
      ztblUser.First();
      while (!ztblUser.EOF)
      {
        try
        {
          User.DeleteUser(dbMandConn, ztblUser.GetString(1));
        }
        catch (Exception e)
        {
          System.Diagnostics.Trace.WriteLine(e.Message, "Mandantenverwaltung._DeleteMandant");
        }
        ztblUser.Next();
      }

      try
      {
        this.dbMandConn.nonquery("SET FOREIGN_KEY_CHECKS=1");
        // The tenant database is dropped through the main connection, using the tenant
        // connection's database name.
        this.dbConn.nonquery("DROP DATABASE IF EXISTS " + this.dbMandConn.Database);
      }
      catch (Exception e)
      {
        throw e;
      }

      // True is the only result; every failure leaves the method as an exception.
      mandant.Delete();

      return true;
    }

    protected override void Bearbeiten()
    {
      // Does nothing while already editing or without write rights.
      if (editiermodus || !r_write) return;

      // A tenant other than the user's own Mandant instance additionally needs MndWrite from the
      // current user's rights; the selection handler makes mandant that same instance when the
      // tenant is the one in use.
      if (!ReferenceEquals(mandant, user.Mandant) && 
        !User.Current.Rechte.Permission(Access.MndWrite))
        return;

      Editiermodus(true);

      // Connection fields become editable only with create rights, while SMTP, update path,
      // maintenance and tax groups follow write rights.
      SetEditable(groupBox2, r_create);
      SetEditable(groupBox6, r_write);
      SetEditable(groupBox7, r_write);
      SetEditable(groupBox8, r_write);

      SetEditable(groupBox4, r_write);
      SwitchButtons(3);

      this.buWirtschaftstätigkeit.Protected = true;
    }


    private string Test_DbConnection(FenvitoDataTable ZDT)
    {
      // Reads the setup status of a tenant database through the main connection, but only when the
      // tenant lives on the same server, port and interface as the current connection. The
      // interface is compared in upper case.
      string ServerAdr = ZDT.GetString("aHostname_IP");
      uint Port = (uint)ZDT.GetInt32("Port");
      string DbName = ZDT.GetString("aDbName");
      string Iface = ZDT.GetString("eInterface").ToUpper();

      DB_Connection dbc = User.Current.Datenbankverbindung;

      // A tenant on another server is not checked and yields "", which the selection handler
      // treats as usable.
      if (dbc.Server != ServerAdr || dbc.Port != Port || dbc.getIFace.ToUpper() != Iface)
      {
        return "";
      }

      string s;
      try
      {
        this.dbConn.EnableExceptions();
        // Backticks in the name are doubled for identifier quoting, e.g. db`x becomes `db``x`; any
        // exception from the query yields "EXC".
        s = this.dbConn.gettext("SELECT Einrichtungsstatus FROM `" + DbName.Replace("`", "``") + "`.mandant");
      }
      catch
      {
        s = "EXC";
      }

      return s;
    }


    private bool Change_DbConnection(FenvitoDataTable ZDT)
    {
      // Parameter holen
      string ServerAdr = ZDT.GetString("aHostname_IP");
      // Login is fixed to "boss"; the dialog below may replace both login and password.
      uint Port = (uint)ZDT.GetInt32("Port");
      string Login = "boss";
      string Password = "";
      string DatabaseName = ZDT.GetString("aDbName");
      string Iface = ZDT.GetString("eInterface").ToUpper();

      // Wenn neue Verbindungsparameter mit der aktuellen User-Verbindung übereinstimmen, ...
      if (User.Current.Datenbankverbindung.Database == DatabaseName &&
          User.Current.Datenbankverbindung.Server == ServerAdr &&
          User.Current.Datenbankverbindung.Port == Port &&
          User.Current.Datenbankverbindung.getIFace.ToUpper() == Iface)
      {
        // ...bestehende Verbindung nehmen..
        dbMandConn = User.Current.Datenbankverbindung;
        user_mand = User.Current;
        return true;
      }

      // Verbindung zur Mandanten-DB != MainDB
      // Wenn bestehende Mandanten-User-Verbindung && Parameter gleich, bestehendes nehmen
      if (dbMandConn != null && dbMandConn.State == ConnectionState.Open &&
        dbMandConn.Database == DatabaseName && dbMandConn.Server == ServerAdr &&
        dbMandConn.Port == Port && dbMandConn.getIFace.ToUpper() == Iface)
      {
        return true;
      }

      // Neither connection matches, so the previous tenant user is logged out and a new User is
      // built for the target database.
      this.UserMand_Logout();
      this.user_mand = null;

      // Retries until a login succeeds. Each failure shows a ConnectionErrorDialog whose edited
      // server, port, login, password and database feed the next attempt.
      while (user_mand == null)
      {
        try
        {
          this.Cursor = Cursors.WaitCursor;
          // userMand neu erstellen
          user_mand = new WindowsControlLibrary.Benutzerverwaltung.User(DatabaseName, ServerAdr, Port, Iface, Login, Password, true, false);
        }
        catch (Exception e)
        {
          this.Cursor = Cursors.Default;
          using (ConnectionErrorDialog ced = new ConnectionErrorDialog(e, Sprachtools.Translate("zur Mandanten-Datenbank"), ServerAdr, Port, Login, Password, DatabaseName))
          {
            // Cancel resets the toolbar to idle and returns false, so the caller loads an empty
            // mask.
            if (ced.ShowDialog(this) == DialogResult.Cancel)
            {
              SwitchButtons(0);
              return false;
            }

            ServerAdr = ced.Server;
            // uint.Parse throws on non-numeric port text, and that exception leaves the method.
            Port = uint.Parse(ced.Port);
            Login = ced.Login;
            Password = ced.Password;
            DatabaseName = ced.Database;
          }
        }
      }

      this.Cursor = Cursors.Default;
      // The new user's connection becomes the tenant connection for SetControlsDB and the delete
      // path.
      dbMandConn = user_mand.Datenbankverbindung;

      return true;
    }


    private bool CreateNewMandant(DB_Connection DBC)
    {
      // 'Mandanten Primärschlüssel
      int new_mandID = 0;
      // progress records how far creation got: 1 index server reached (and demo limit passed), 2
      // index row inserted, 3 scripts ran, 4 row unlocked, 999 finished. The finally block uses it
      // to undo partial work, and the result is progress == 999.
      int progress = 0;
      string message = "";
      string DatabaseName = "";          // Datenbankname des neuen Mandanten

      bool demo = User.Current.Demo;
      DB_Connection dbCTmp = null;
      Generator gen = null;

      this.Cursor = Cursors.WaitCursor;

      // A wait window left over from an earlier run is disposed before a new one is shown.
      if (warte != null && !warte.IsDisposed)
        warte.Dispose();
      // Each progress step advances the bar by 2.
      warte = new WarteWin(Sprachtools.Translate("Der neue Mandant wird erstellt ..."));
      warte.progressBar1.Step = 2;
      warte.progressBar1.Value = 0;
      warte.Show();
      warte.Invalidate();
      warte.Update();


      // GEN_formulare.sql erstellen für neuen Mandanten
      String prgPath = Application.StartupPath;
      // GEN_formulare.sql is rebuilt in the program folder from the current database's form
      // tables, so the new tenant receives the same forms.
      String genFormPath = prgPath + @"\GEN_formulare.sql";
      // Write access to that one file is asserted for the duration of the generation and reverted
      // right after.
      FileIOPermission FIOPermGF = new FileIOPermission(FileIOPermissionAccess.Write, genFormPath);
      FIOPermGF.Assert();
      // Resetting the attributes to Normal clears a read-only flag so the file can be overwritten.
      if (File.Exists(genFormPath))
        File.SetAttributes(genFormPath, FileAttributes.Normal);
      using (StreamWriter sw = new StreamWriter(genFormPath, false, Encoding.GetEncoding(1252)))
      {
        // Each table section starts with TRUNCATE, followed by the INSERT statements from
        // Generate_Script, written in code page 1252.
        sw.WriteLine("TRUNCATE formulare;");
        Mandantenverwaltung.Generate_Script(dbConn, "formulare", "FormularID", sw);
        sw.WriteLine();
        sw.WriteLine("TRUNCATE formulartor_subrpt;");
        Mandantenverwaltung.Generate_Script(dbConn, "formulartor_subrpt", "SubRptID", sw);
        sw.WriteLine();
        sw.WriteLine("TRUNCATE formulartor_obj;");
        Mandantenverwaltung.Generate_Script(dbConn, "formulartor_obj", "ObjectID", sw);
        sw.Close();
      }
      CodeAccessPermission.RevertAssert();


      try
      {
        // Mandantdatenbank erstellen
        DatabaseName = this.tbDatenbank.Text.ToLower();

        // Index Server erstellen wenn nicht vorhanden
        dbCTmp = MandantList.Connect(user.EncryptedLogin, user.EncryptedPassword, false, demo);
        // A missing index connection is raised as an exception, which the catch below rethrows.
        if (dbCTmp == null)
          throw new Exception(Sprachtools.Translate("Verbindung zum Index-Server fehlgeschlagen"));

        if (demo)
        {
          //Über-prüfen ob der Index-Mandant mehr als 3 DB´s hat
          if (Convert.ToInt32(dbCTmp.gettext(@"SELECT COUNT(*) FROM mandanten WHERE aHostname_IP IN('127.0.0.1','localhost') AND Port=8306")) >= 3)
          {
            // Wenn das der Fall ist Abbrechen und in der Meldung darauf aufmerksam machen
            dbCTmp.Close();
            MessageBox.Show(this, Sprachtools.Translate("Sie können in der DEMO-Version nur 3 Mandanten verwalten."), Sprachtools.Translate(" Fenvito Avenue DEMO"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
          }
        }
        // From here on, the finally block deletes the index row with new_mandID if creation does
        // not finish.
        progress = 1;

        string Name = this.tbName.Text;
        string Server = this.tbServerAdresse.Text;
        string Beschreibung = this.tbBeschreibung.Text;
        string ClassName = this.cobServerTyp.Text;
        int Port = this.itbPort.Value;

        // The version string is built from the assembly's Major, Minor and Build with
        // Mandant.VersionFormatString and stored as both the program and client version.
        var cl = Assembly.GetExecutingAssembly().GetName();
        Version Vers = cl.Version;
        string Vstring = string.Format(Mandant.VersionFormatString, Vers.Major, Vers.Minor, Vers.Build);

        //  *** Mandantdatenbank Einrichten ***
        ParameterArray InsertParameter = new ParameterArray(new Parameter[] {
                                                                             new Parameter("aName",Name),
                                                                             new Parameter("aDbName",DatabaseName),
                                                                             new Parameter("aHostname_IP",Server),
                                                                             new Parameter("Port",Port),
                                                                             new Parameter("aBeschreibung",Beschreibung),
                                                                             new Parameter("bSperre",-1),
                                                                             new Parameter("eInterface",ClassName),
                                                                             new Parameter("aFenvitoVersion",Vstring),
                                                                             new Parameter("aClientVersion",Vstring) });
        // The new row starts with bSperre -1, which is switched to 0 only after the scripts
        // succeed.
        if (demo)
          InsertParameter.Add(new Parameter("bUpdates", 0));

        // A duplicate entry arrives as FenvitoDuplicateEntryException and becomes the "already
        // exists" message in the catch.
        new_mandID = dbCTmp.InsertValues_ID("mandanten", InsertParameter.ToArray());

        progress = 2;

        string Generica = "";

        // Placeholders replaced in the scripts by the Generator. The database name goes in raw.
        // Firma1 is quoted with backslashes and quotes escaped, so O'Neil becomes 'O\'Neil'.
        SortedList<string, string> replacements = new SortedList<string, string>(9);

        replacements.Add("$DATABASE1$", DatabaseName);
        replacements.Add("$FIRMA1$", "'" + this.tbFirma1.Text.Replace("\\", "\\\\").Replace("'", "\\'") + "'");
        replacements.Add("$ZPVERSION$", "'" + Vstring + "'");
        // Each of the three account names is CryptoClass.Crypt of role@database in quotes; each
        // password is MySQL_make_scramble_password of a Crypt value built from role and database
        // name.
        replacements.Add("$USER1$", "'" + CryptoClass.Crypt("boss@" + DatabaseName) + "'");
        replacements.Add("$PASSWORD1$", CryptoClass.MySQL_make_scramble_password(CryptoClass.Crypt("boss:" + Generica + "@" + DatabaseName)));
        replacements.Add("$USER2$", "'" + CryptoClass.Crypt("admin@" + DatabaseName) + "'");
        replacements.Add("$PASSWORD2$", CryptoClass.MySQL_make_scramble_password(CryptoClass.Crypt("admin:" + Generica + "@" + DatabaseName)));
        replacements.Add("$USER3$", "'" + CryptoClass.Crypt("user@" + DatabaseName) + "'");
        replacements.Add("$PASSWORD3$", CryptoClass.MySQL_make_scramble_password(CryptoClass.Crypt("user:" + Generica + "@" + DatabaseName)));

        // GEN_user_cleanup.sql is passed to Start_Create as a separate list from the four script
        // files.
        String[] finScripts = { prgPath + @"\GEN_user_cleanup.sql" };
        String[] scriptFiles = {prgPath + @"\GEN_create_mand.sql", prgPath + @"\GEN_mand_update.sql",
                               prgPath + @"\GEN_user_update.sql", prgPath + @"\GEN_formulare.sql" };

        FileIOPermission FIOPerm = new FileIOPermission(FileIOPermissionAccess.Read, scriptFiles);
        FIOPerm.Assert();

        // *** Die Eingetragenen MANDANTEN Scripte in neue Datenbank einfüllen ***
        gen = new Generator(DBC);
        // Counts the lines of all four script files into max_lines for the progress display.
        gen.max_lines = 0;

        // Prüfen ob die benötigten Skripte vorhanden sind und Zeilen zählen
        for (int i = 0; i < scriptFiles.Length; i++)
        {
          // A missing file hides the wait window, shows an error and returns false. With progress
          // at 2 the index row is deleted, and with no lines run the database is not dropped.
          if (!File.Exists(scriptFiles[i]))
          {
            warte.Hide();
            MessageBox.Show(this, Sprachtools.Translate("Die Datei '{0}'\rkonnte nicht gefunden werden.\rDie Erstellung des neuen Mandanten kann nicht fortgesetzt werden.", scriptFiles[i]), Sprachtools.S_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
          }

          using (StreamReader sr = new StreamReader(scriptFiles[i]))
          {
            while (sr.ReadLine() != null)
            {
              gen.max_lines++;
            }
          }
        }
        // DoProgress is subscribed only for this run and removed again in the finally block.
        gen.Progress += new EventHandler(this.DoProgress);
        gen.Start_Create(replacements, finScripts, scriptFiles);

        // Only sql_err >= 0 counts as success; otherwise progress stays at 2 and the finally block
        // cleans up.
        if (gen.sql_err >= 0)
        {
          progress = 3;

          // Unlocks the new index row now that the scripts have run.
          dbCTmp.UpdateValues("mandanten", "MandID=" + new_mandID.ToString(),
                            new Parameter("bSperre", 0));

          progress = 4;

          // Datensatz auch im Suchpanel hinzufügen
          foreach (ListViewItem lvi in ucSuchpanel.lvMandanten.Items)
          {
            // The placeholder entry added by Neu (Tag -1) gets the new ID and the entered values.
            // Its row in zdtMandanten (MandID -1) is filled the same way.
            if ((int)lvi.Tag == -1)
            {
              lvi.Text = new_mandID.ToString();
              lvi.SubItems[1].Text = Name;
              lvi.SubItems[2].Text = DatabaseName;
              lvi.SubItems[3].Text = Server;
              lvi.SubItems[4].Text = "0";

              FenvitoDataTable ztbl = ucSuchpanel.zdtMandanten;
              // Without a MandID -1 row the loop ends here and the item keeps Tag -1.
              if (!ztbl.Locate("MandID", "-1"))
              {
                break;
              }

              ztbl["bSperre"] = 0;
              ztbl["aDbName"] = DatabaseName;
              ztbl["aHostname_IP"] = Server;
              ztbl["aBeschreibung"] = Beschreibung;
              ztbl["eInterface"] = ClassName;
              ztbl["MandID"] = new_mandID;
              ztbl["aName"] = Name;
              ztbl["Port"] = Port;
              // The Tag becomes the row cursor, so a later selection can MoveTo the row.
              lvi.Tag = ztbl.Cursor;
              break;
            }
          }

          // Speichern uses mandID for the index update that follows.
          mandID = new_mandID;
          if (user_mand != null)
            user_mand.Logout();

          mandant.Curry = user_mand;
          progress = 999;
        }
      }

      catch (Exception exc)
      {
        // Only a duplicate entry is turned into a message; every other exception is rethrown after
        // the finally block has run.
        if (exc is FenvitoDuplicateEntryException)
        {
          message = Sprachtools.Translate("Der Mandant {0} existiert bereits auf dem Index-Server.", DatabaseName);
        }
        else
          throw exc;
      }

      finally
      {
        try
        {
          // Reverts the read-permission assert from the script check; wrapped so a failure here
          // cannot stop the cleanup that follows.
          CodeAccessPermission.RevertAssert();
        }
        catch { }

        // *** Wartefenster löschen und Programm wieder aktivieren ***
        warte.bDenyClosing = false;
        // bDenyClosing is cleared first so the wait window accepts Close.
        warte.Close();
        this.Cursor = Cursors.Default;

        if (message != "")
        {
          MessageBox.Show(this, message, Sprachtools.S_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        // Partial creation: any progress from 1 to 4 removes the index row again.
        if (progress > 0 && progress < 999)
        {
          try
          {
            dbCTmp.DeleteRow("mandanten", string.Format("MandID={0}", new_mandID));

            // Only a database that the scripts began to make is dropped (the generator read script
            // lines only after its check found no database of that name).
            if (progress > 1 && gen != null && gen.line_count > 0)
              dbCTmp.nonquery("DROP DATABASE IF EXISTS `" + DatabaseName.Replace("`", "``") + "`");
          }
          catch { }
        }

        // The index connection is closed on every path once it exists.
        if (dbCTmp != null)
          dbCTmp.Close();

        if (gen != null)
        {
          // Detaches the progress handler so a later Generator run does not step this window.
          gen.Progress -= new EventHandler(this.DoProgress);
        }

      }
      return progress == 999;
    }


    private bool DeleteMandant()
    {
      // Nachfragen ob gelöscht oder nur gesperrt werden soll
      using (DeleteForm df = new DeleteForm())
      {
        // Ignore means "lock only": Sperre is set and false is returned, so Löschen puts the form
        // into edit mode with the checkbox ticked.
        DialogResult Result = df.ShowDialog(this);

        if (Result == DialogResult.Ignore)
        {
          mandant.Sperre = true;
          return false;
        }

        // Any result other than OK or Ignore cancels without changes.
        if (Result != DialogResult.OK)
          return false;

        // Repaints before the long-running deletion so the dialog does not leave an unpainted
        // area.
        this.Invalidate();
        this.Update();

        this.Cursor = Cursors.WaitCursor;

        if (warte != null && !warte.IsDisposed)
          warte.Dispose();
        warte = new WarteWin(Sprachtools.Translate("Der Mandant wird gelöscht ..."));
        // Deletion has no step events, so the bar is set once to 50.
        warte.progressBar1.Value = 50;
        warte.Show();
        warte.Invalidate();
        warte.Update();

        // The result is true on success; errors from _DeleteMandant propagate to the caller.
        bool res = this._DeleteMandant();

        warte.bDenyClosing = false;
        warte.Close();
        this.Cursor = Cursors.Default;
        return res;
      }
    }

    /// <summary>
    /// Generiert ein SQL-Script für eine Tabelle mit Datensätzen die in einem bestimten Feld in der Form PIndex=n vorkommen
    /// </summary>
    public static void Generate_Script(DB_Connection DbConn, string TableName, string PIndex, StreamWriter StrmWriter)
    {
      // WHERE FALSE returns no rows, only the column metadata used to build both statements.
      FenvitoDataTable ztbl = new FenvitoDataTable(DbConn, "SELECT * FROM " + TableName + " WHERE FALSE");

      // Typinfo eines Feldes erfragen
      ztbl.First();
      // is_not_sql_numeric has one slot per column and decides which values are quoted in the
      // INSERT.
      int cols = ztbl.FieldCount;
      bool[] is_not_sql_numeric = new bool[cols];

      cols--;
      StringBuilder select_SQL = new StringBuilder(1024).Append("SELECT ");
      for (int i = 0; i <= cols; i++)
      {
        // Binary blob columns are selected as CONCAT('0x',HEX(col)) and keep is_not_sql_numeric
        // false, so the hex literal (e.g. 0x4142) is written unquoted.
        String format = ztbl.GetColumnDescr(i).DataTypeName.ToLower();
        if (format.Contains("blob") && !format.Contains("text"))
          select_SQL.Append("CONCAT('0x',HEX(" + ztbl.GetColumnDescr(i).Name + "))");
        else
        {
          select_SQL.Append(ztbl.GetColumnDescr(i).Name);
          // Types containing "int", plus decimal, float and double, stay unquoted; every other
          // type (varchar, datetime, text) is quoted.
          is_not_sql_numeric[i] = format.IndexOf("int") == -1 && format != "decimal" && format != "float" && format != "double";
        }
        if (i < cols)
        {
          select_SQL.Append(',');
        }
      }

      // Anfang des Select zusammenbauen
      select_SQL.Append(" FROM ").Append(TableName).Append(" WHERE ").Append(PIndex).Append('=');
      // The select ends in "WHERE PIndex=", and each key value is appended unquoted, e.g. "...
      // FROM formulare WHERE FormularID=17".
      System.Diagnostics.Trace.WriteLine(select_SQL.ToString(), "DataTypeName");

      // Anfang des getupelten INSERT INTO String zusammen bauen
      StringBuilder tmp_insert = new StringBuilder(500000);
      // The INSERT header with all column names is kept at the start of the buffer and restored
      // after each write via tmp_insert_len.
      tmp_insert.Append("INSERT INTO " + TableName + " (");
      cols = (ztbl.FieldCount - 1);
      for (int i = 0; i <= cols; i++)
      {
        String format = ztbl.GetColumnDescr(i).DataTypeName;
        tmp_insert.Append(ztbl.GetColumnDescr(i).Name);
        if (i < cols)
        {
          tmp_insert.Append(',');
        }
      }

      tmp_insert.Append(") VALUES\r\n");
      int tmp_insert_len = tmp_insert.Length;

      // *** Die Daten auslesen und in Tupeln umwandeln ***
      FenvitoDataTable projs = new FenvitoDataTable(DbConn, "SELECT " + PIndex + " FROM " + TableName);
      // Iterates over every key value of the table and fetches each row with its own raw query.
      projs.First();
      int tuple_cnt = 0;
      while (!projs.EOF)
      {
        IList record = DbConn.getSingleRow_Raw(select_SQL + projs.GetString(0));
        tmp_insert.Append('(');
        int i = 0;
        foreach (Object field in record)
        {
          // NULL and DBNull become NULL, DateTime is written as yyyy-MM-dd HH:mm:ss, and other
          // non-string values use their default text form.
          if (field is DBNull || field == null)
          {
            tmp_insert.Append("NULL");
          }
          else
          {
            if (is_not_sql_numeric[i])
            {
              tmp_insert.Append('\'');
              if (field is DateTime)
              {
                DateTime dt = (DateTime)field;
                tmp_insert.Append(dt.ToString("yyyy-MM-dd HH:mm:ss"));
              }
              else if (field is String)
              {
                // Backslashes, quotes and line breaks are escaped.
                tmp_insert.Append(((String)field).Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n"));
              }
              else
              {
                tmp_insert.Append(field);
              }
              tmp_insert.Append('\'');
            }
            else
            {
              tmp_insert.Append(field);
            }
          }

          tmp_insert.Append(',');
          i++;
        }

        // Letztes Komma durch schließende Klammer ersetzen
        tmp_insert[tmp_insert.Length - 1] = ')';
        // Each tuple ends with ",\r\n"; the closing parenthesis has just replaced the last field's
        // comma.
        tmp_insert.Append(",\r\n");

        projs.Next();

        // immer 4 Tupel in einen Insert schreiben (performance)
        System.Diagnostics.Trace.WriteLine(tuple_cnt.ToString());
        tuple_cnt++;
        // Every four tuples, or at the last row, a statement is closed. For 10 rows the output
        // holds statements of 4, 4 and 2 tuples. An empty table writes nothing.
        if (tuple_cnt == 4 || projs.EOF)
        {
          // Length-3 is the comma of the final ",\r\n", so the statement ends with ");\r\n".
          tmp_insert[tmp_insert.Length - 3] = ';';   // letztes ",/n" überschreiben

          System.Diagnostics.Trace.WriteLine(">>> Write Forms (" + tmp_insert.Length + ")");

          StrmWriter.Write(tmp_insert.ToString());
          // Truncates the buffer back to the INSERT header for the next group.
          tmp_insert.Length = tmp_insert_len;
          tuple_cnt = 0;
        }
      }

      StrmWriter.Flush();
      return;
    }


    /// <summary>
    /// Kann eine GläubigerID sein aber auch andere Dinge
    /// Siehe SEPA Implementa. Guide Version 6.0 (2016) Anhang E
    /// </summary>
    private bool IsRestrictedPersonIdentifierSEPA(string RPI)
    {
      // 2016: Kleinbuchstaben zugelassen.
      Regex regex = new Regex(@"^([a-zA-Z]{2,2}[0-9]{2,2}([A-Za-z0-9]|[\+|\?|/|\-|:|\(|\)|\.|,|']){3,3}([A-Za-z0-9]|[\+|\?|/|\-|:|\(|\)|\.|,|']){1,28})+$");
      // Two letters, two digits, three characters from letters, digits or the listed punctuation,
      // then 1 to 28 more, e.g. DE12ABC1234567. The minimum length of 8 matches the length check
      // in Speichern.
      return regex.IsMatch(RPI);
    }

    /// <summary>
    /// Prüft ob der Mandant, auf dessen Datenbank man zugreift, diesselbe ist, mit der man remote verbunden ist.
    /// Falls nicht: nur leserecht.
    /// Erforderlich für den sicheren Zugriff auf einen Mandanten, dessen DB sich z.B. auf einem WEB-Server befindet.
    /// </summary>
    private Rechte IsSuperUser()
    {
      // Without a tenant user the result is a freshly constructed Rechte object.
      if (this.user_mand == null)
        return new Rechte();

      Rechte r = this.user_mand.Rechte;

      // When the current user's Mandant connection and the tenant user's Mandant connection are
      // not Equal, write permission is denied on the returned rights.
      if (!User.Current.Mandant.DBConn.Equals(user_mand.Mandant.DBConn))
      {
        r.Deny(Access.Mnd1Write);
      }

      return r;
    }


    /// <summary>
    /// Copying a tenant is not offered; the override does nothing.
    /// </summary>
    protected override void Kopieren()
    {

    }


    private void LeereMaskeLaden()
    {
      // Leaves edit mode, clears every control of the form through the base overload and disables
      // the maintenance and test buttons.
      Editiermodus(false);

      pictureHolder1.BackColor = SystemColors.ControlDark;
      LeereMaskeLaden(this);

      SetEnableControlsEx(false);
    }


    protected override void Löschen()
    {
      // Needs delete rights, which also imply write rights.
      if (!r_delete)
        return;

      DB_Connection dbc = User.Current.Datenbankverbindung;
      // The database the current user is connected to cannot be deleted; name, server and port are
      // compared with the entered values.
      if (dbc.Database == tbDatenbank.Text &&
          dbc.Server == tbServerAdresse.Text &&
          (int)dbc.Port == itbPort.Value)
      {
        FenvitoEvents.Notification(Sprachtools.Translate("Sie können die Datenbank, mit der sie aktuell verbunden sind, nicht löschen!"), Sprachtools.S_Fehler);
        return;
      }

      // The list text holds the MandID, so the ID is captured as a string before deletion to find
      // the list entry afterwards.
      string sMand = mandID.ToString();
      if (this.DeleteMandant())
      {
        this.user_mand = null;

        // Aus dem lvMandanten rausnehmen
        foreach (ListViewItem i in this.ucSuchpanel.lvMandanten.Items)
        {
          if (i.Text == sMand)
          {
            i.Remove();
            break;
          }
        }
      }
      else
      {
        // Wenn nicht gelöscht muss zumindest der Sperre wieder aktiv sein
        if (mandant.Sperre)
        {
          // After "lock only", edit mode is entered so the ticked Sperre checkbox can be saved.
          if (!this.editiermodus)
            this.Editiermodus(true);

          zcbSperre.Checked = true;
        }
      }
    }


    protected override void MaskenLaden()
    {
      // Tenant fields come from the Mandant object; connection fields further down come from the
      // index row and only for existing tenants.
      tbFirma1.Text = mandant.Firma1;
      tbFirma2.Text = mandant.Firma2;
      tbNotizen.Text = mandant.Notizen;
      tbHomepage.Text = mandant.Homepage;
      anschriftsFeld1.Anschrift = mandant.Anschrift;
      tbVorwahl.Text = mandant.Vorwahl;
      tbTelefon.Text = mandant.Telefon;
      this.tbMail.Text = mandant.Email;
      tbFax.Text = mandant.Fax;
      // If the stored maintenance times cannot be assigned to the pickers, both fall back to
      // Mandant.OfflineTime.
      try
      {
        this.dateTimePicker1.Value = mandant.Offline_BeginTime;
        this.dateTimePicker2.Value = mandant.Offline_EndTime;
      }
      catch
      {
        this.dateTimePicker1.Value = Mandant.OfflineTime;
        this.dateTimePicker2.Value = Mandant.OfflineTime;
      }
      // Berechnung der Laufzeit
      dateTimePicker_ValueChanged(null, null);

      // Called with a null sender, dateTimePicker_ValueChanged above only refreshes the duration
      // label and does not write back.
      cobWährung.SelectedID = mandant.WährungID;

      this.LabelUStIDArt.ItemSelektieren(mandant.UStIDArt.ID);
      this.LabelSteuerNrArt.ItemSelektieren(mandant.SteuernummerArt.ID);
      // The USt-ID box switches to NIT mode only when the selected ID type is NIT.
      this.tbUSTID.Nitmodus = this.LabelUStIDArt.SelektiertesItem != null && (UmsatzsteuerIDArt)this.LabelUStIDArt.SelektiertesItem == UmsatzsteuerIDArt.NIT;
      // Withholding tax and the Wirtschaftstätigkeit fields are shown only when DefaultLandID is
      // 480, and the code value is copied only when it is positive.
      this.buQuellensteuer.Visible = mandant.DefaultLandID == 480;
      this.buWirtschaftstätigkeit.Visible = mandant.DefaultLandID == 480;
      this.lWirtschaftstätigkeit.Visible = mandant.DefaultLandID == 480;
      this.tbWirtschaftstätigkeit.Visible = mandant.DefaultLandID == 480;
      if (mandant.DefaultLandID == 480 && mandant.Wirtschaftstätigkeit > 0)
      {
        this.tbWirtschaftstätigkeit.Value = mandant.Wirtschaftstätigkeit;
      }

      int ti_id = mandant.TransportversicherungID;
      // A TransportversicherungID above -1 selects the entry by key; otherwise the stored text is
      // shown as is.
      if (ti_id > -1)
      {
        this.cobTransportversicherung.SetSelectedValueDBKey(ti_id);
      }
      else
      {
        this.cobTransportversicherung.Text = mandant.Transportversicherung;
      }

      this.tbGläubigerID.Text = mandant.GläubigerID;
      tbUSTID.Text = mandant.UST_ID;
      tbHandelsregister.Text = mandant.Handelsregister;
      tbSteuernummer.Text = mandant.SteuerNr;
      tbFirmenkurzbez.Text = mandant.Firmenkurzbez;
      this.tbEnergietarif.Value = mandant.EnergieTarif;
      zcbSperre.Checked = mandant.Sperre;

      pictureHolder1.ImageData = mandant.ImageData;

      // Nachladen aus SuchPanel bzw. FenvitoDataTable
      if (!mandant.IsNew)
      {
        // Reads the current row of zdtMandanten, which the selection handler has moved to with
        // MoveTo.
        FenvitoDataTable ztbl = ucSuchpanel.zdtMandanten;

        tbName.Text = ztbl.GetString("aName");
        tbServerAdresse.Text = ztbl.GetString("aHostname_IP");
        itbPort.Value = ztbl.GetInt32("Port");
        tbDatenbank.Text = ztbl.GetString("aDbName");
        tbBeschreibung.Text = ztbl.GetString("aBeschreibung");

        // The interface is matched in upper case; no match gives IndexOf -1 and clears the
        // selection.
        string ServerTyp = ztbl.GetString("eInterface").ToUpper();
        cobServerTyp.SelectedIndex = cobServerTyp.Items.IndexOf(ServerTyp);

        this.tbSMTP_Server.Text = this.mandant.SMTP_Server;
        this.itbSMPT_Port.Value = this.mandant.SMTP_Port;

        // Maps the stored SMTP auth type to the combo order set in the constructor; an unlisted
        // value leaves the selection unchanged.
        switch (this.mandant.SMTP_Auth)
        {
          case AuthenticationType.None:
            this.cobSMTP_Auth.SelectedIndex = 0;
            break;
          case AuthenticationType.Auto:
            this.cobSMTP_Auth.SelectedIndex = 1;
            break;
          case AuthenticationType.CRAM_MD5:
            this.cobSMTP_Auth.SelectedIndex = 2;
            break;
          case AuthenticationType.LOGIN:
            this.cobSMTP_Auth.SelectedIndex = 3;
            break;
          case AuthenticationType.PLAIN:
            this.cobSMTP_Auth.SelectedIndex = 4;
            break;
        }

        try
        {
          // Reads the update path from the index by mandID, which the selection handler sets
          // before calling this method; a failure leaves the field empty.
          ztbUpdatePfad.Text = ucSuchpanel.dbMandanten.gettext(String.Format("SELECT aUpdatePfad FROM mandanten WHERE MandID={0}", mandID));
        }
        catch
        {
          ztbUpdatePfad.Text = "";
        }

      }
    }


    /// <summary>
    /// Ein neuer Mandant soll eingerichtet werden
    /// </summary>
    protected override void Neu()
    {
      // Rechtecheck
      if (!r_create)
        return;

      // Same demo limit as in CreateNewMandant, checked earlier so no placeholder is added when
      // the limit is reached.
      bool demo = User.Current.Demo;
      DB_Connection dbc;
      if (demo)
      {
        dbc = MandantList.Connect(user.EncryptedLogin, user.EncryptedPassword, false, true);
        if (dbc == null)
          throw new Exception(Sprachtools.Translate("Verbindung zum Index-Server fehlgeschlagen"));

        if (Convert.ToInt32(dbc.gettext(@"SELECT COUNT(*) FROM mandanten WHERE aHostname_IP IN('127.0.0.1','localhost') AND Port=8306")) >= 3)
        {
          dbc.Close();
          MessageBox.Show(this, Sprachtools.Translate("Sie können in der DEMO-Version nur 3 Mandanten verwalten."), Sprachtools.Translate("Fenvito Avenue DEMO"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return;
        }
        dbc.Close();
      }

      // A fresh Mandant; its IsNew makes Speichern run CreateNewMandant.
      mandant = new Mandant(user);

      tbName.Text = "";
      tbDatenbank.Text = "";
      tbBeschreibung.Text = "";

      // The placeholder list item has text and Tag -1. Selecting it sends the selection handler
      // down its -1 branch, and CreateNewMandant or Verwerfen later replace or remove it.
      ListViewItem lvi = this.ucSuchpanel.lvMandanten.Items.Add("-1");
      lvi.SubItems.Add(Sprachtools.Translate("Neuer Mandant"));
      lvi.SubItems.Add("");
      lvi.SubItems.Add("");
      lvi.SubItems.Add("");
      lvi.Tag = -1;
      lvi.Selected = true;

      // A matching placeholder row with MandID -1 is added to the panel's table for
      // CreateNewMandant to fill.
      FenvitoDataTable ztbl = this.ucSuchpanel.zdtMandanten;
      ztbl.AddRow();
      ztbl["Port"] = 0;
      ztbl["aName"] = "";
      ztbl["MandID"] = -1;
      ztbl["aDbName"] = "";
      ztbl["bSperre"] = "";
      ztbl["eInterface"] = "";
      ztbl["aHostname_IP"] = "";
      ztbl["aBeschreibung"] = "";
      ztbl["aFenvitoVersion"] = "";

      // MaskenLaden runs in edit mode; because the record is new, the index fields keep the blanks
      // set above.
      Editiermodus(true);
      this.MaskenLaden();

      dbc = User.Current.Datenbankverbindung;
      cobServerTyp.SelectedIndex = cobServerTyp.Items.IndexOf(dbc.getIFace.ToUpper());

      if (!demo)
      { 
        tbServerAdresse.Text = dbc.Server;
        itbPort.Value = (int)dbc.Port;
      }
      else
      {
        tbServerAdresse.Text = "127.0.0.1";
        tbServerAdresse.Protected = true;
        cobServerTyp.Protected = true;
        itbPort.Protected = true;
        itbPort.Value = 8306;
      }

      // Mode 2: only save (with write rights) and discard (with delete rights) are enabled.
      this.SwitchButtons(2);
    }
    #region --- unsorted ---

    /// <summary>
    /// wird vom SuchPanel aufgerufen
    /// </summary>
    public void SetControlsDB()
    {
      // Must run after user_mand and mandant are set for the selected tenant, because every picker
      // and the address field are pointed at that user and its connection.
      anschriftsFeld1.User = user_mand;
      if (anschriftsFeld1.Anschrift != null)
      {
        // Im AnschriftsFeld is die Verkabelung noch etwas fummelig
        // in Zusammenarbeit mit DbComplexCombo
        anschriftsFeld1.Anschrift.dbConn = this.user_mand.Datenbankverbindung;
      }

      // The tenant's address object queries through the tenant connection.
      mandant.Anschrift.dbConn = dbMandConn;
      bankverbindungPicker1.user = user_mand;
      bankverbindungPicker1.Bankverbindungen = mandant.Bankverbindungen;
      bankverbindungPicker1.Mandantenverbindung = true;
      kreditkartenPicker1.user = user_mand;
      kreditkartenPicker1.Kreditkarten = mandant.Kreditkarten;

      this.finanzamtPicker1.User = this.user_mand;

      // A Finanzamt that cannot be loaded leaves the picker as it was.
      try
      {
        this.finanzamtPicker1.Finanzamt = new Finanzamt(mandant.Finanzamt_ID);
      }
      catch { }

      // Languages are loaded from the tenant database before the stored language text is applied.
      ecbSprache.SetContent("Sprache", user_mand.Datenbankverbindung, "sprache", "glSprachID", "aSprache");
      ecbSprache.EnsureInited();
      if (this.mandant != null)
      {
        ecbSprache.Text = this.mandant.Sprache;
      }
    }

    private void SetEnableControlsEx(bool Enabled)
    {
      dateTimePicker1.Enabled = Enabled;
      dateTimePicker2.Enabled = Enabled;
      button1.Enabled = Enabled;
      btTestConnection1.Enabled = Enabled;
      btTestConnection2.Enabled = Enabled;
    }

    protected override bool Speichern()
    {
      // newMand triggers the restart path at the end when a new tenant was created.
      bool newMand = false;

      // Rechtecheck
      if (!r_write)
        return false;

      try
      {
        // Textbox-Bindings schreiben
        this.SelectNextControl(this,      // ContainerControl
                        true,               // Forward
                        true,               // NestedContainer
                        false,              // Wrap
                        true);              // Simulate


        #region --- Testen ob alle Felder gefüllt sind ---

        // Each empty field overwrites fieldname, so the last one in this order is reported. With
        // Name and Serveradresse both empty, the message names Serveradresse.
        String fieldname = "";

        // TEXTBOX
        if (this.tbName.Text == "")
          fieldname = Sprachtools.Translate("Name");

        // PORT           - 3306
        if (this.itbPort.Text == "")
          fieldname = Sprachtools.Translate("Port");

        // DATABASE
        if (this.tbDatenbank.Text == "")
          fieldname = Sprachtools.Translate("Datenbank");

        // MYSQL/SQL SERVER
        if (this.cobServerTyp.Text == "")
          fieldname = Sprachtools.Translate("Typ");

        // SERVER ADRESSE     - localhost
        if (this.tbServerAdresse.Text == "")
          fieldname = Sprachtools.Translate("Serveradresse");

        if (fieldname != "")
        {
          MessageBox.Show(this,
            Sprachtools.Translate(
            "Es wurden nicht alle nötigen Parameter eingegeben.\r\n\r\nEingabefeld: {0}", fieldname
            ),
            Sprachtools.S_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error
            );

          this.tabControl1.SelectedTab = tpServer;

          return false;
        }

        #endregion --- Testen ob alle Felder gefüllt sind ---

        #region --- Prüfung von GläubigerID ---

        // An empty creditor ID is allowed, 1 to 7 characters are rejected here, and longer values
        // must pass the SEPA pattern below.
        string sTemp = this.tbGläubigerID.Text;
        if (sTemp.Length < 8 && !String.IsNullOrEmpty(sTemp))
        {
          MessageBox.Show(this,
            Sprachtools.Translate("Die GläubigerID muss mindesten 8 Zeichen enthalten."),
            Sprachtools.S_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);

          this.tabControl1.SelectedTab = this.tpFaktura;
          return false;
        }

        #endregion

        // Prüfungen für die Mandanteneigendaten
        if (!Steuerfunktionen.NitPrüfen((UmsatzsteuerIDArt)this.LabelUStIDArt.SelektiertesItem, this.anschriftsFeld1.cobLand.SelectedID, this.tbUSTID.Text))
        {
          this.tbUSTID.Focus();
          return false;
        }

        // Both tax checks return to the USt-ID box on failure.
        if (!Steuerfunktionen.AusländerkartePrüfen((UmsatzsteuerIDArt)this.LabelUStIDArt.SelektiertesItem, this.anschriftsFeld1.cobLand.SelectedID, this.tbUSTID.Text))
        {
          this.tbUSTID.Focus();
          return false;
        }

        if (!String.IsNullOrEmpty(sTemp) && !IsRestrictedPersonIdentifierSEPA(sTemp))
        {
          MessageBox.Show(this,
            Sprachtools.Translate("Die GläubigerID besitzt das falsche Format."),
            Sprachtools.S_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);

          this.tabControl1.SelectedTab = this.tpFaktura;
          return false;
        }


      }
      catch (Exception ex)
      {
        // Any exception during validation is shown as a notification and the save is refused.
        FenvitoEvents.Notification(ex.Message);
        return false;
      }


      #region --- Prüfung Datenbankname ---

      // Datenbanknamen dürfen nur [0-9a-z_] enthalten
      string db_name = tbDatenbank.Text;
      // Allowed are '_' (0x5F), '0'-'9' (0x30-0x39) and 'a'-'z' (0x61-0x7A): shop_2 passes, while
      // shop-2 is rejected at '-'.
      for (int i=0;i<db_name.Length;i++)
      {
        char c = db_name[i];
        if (c != 0x5f)
        {
          if (c < 0x30 || c > 0x39)
          {
            if (c < 0x61 || c > 0x7a)
              { 
              MessageBox.Show(this,
                Sprachtools.Translate("Das Feld 'Datenbank' darf nur Kleinbuchstaben, Dezimalziffern und Unterstriche enthalten\r\nGroßbuchstaben, Umlaute, Sonderzeichen etc. sind nicht zulässig."),
                Sprachtools.S_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);

                this.tabControl1.SelectedTab = tpServer;
                return false;
              }
          }
        }
      }

      #endregion --- Prüfung Datenbankname ---

      #region --- Testen oder schon eine DB vorhanden ist ---

      // Testen ob schon eine DB unter diesem Account vorhanden ist
      string test_connection_message = "";
      DB_Connection dbCTmp;

      // Connects to the server without a database name; -2 and -3 stop the save, while -1 cannot
      // occur because the same fields were checked above.
      int call_value = this.TestConnection(ref test_connection_message, false, out dbCTmp);
      if (call_value < -1)
      {
        try
        {
          dbCTmp.Close();
        }
        catch { }
        MessageBox.Show(this, test_connection_message, Sprachtools.S_Fehler);
        return false;
      }
      #endregion --- Testen oder schon eine DB vorhanden ist ---


      // *** Mandant einrichten (Einrichtungsprozedur wenn neuer Mandant) ***
      if (mandant.IsNew)
      {
        // Creation runs on the server connection from the test, which is closed right after.
        bool res = this.CreateNewMandant(dbCTmp);

        try
        {
          dbCTmp.Close();
        }
        catch { }

        if (!res)
          return false;

        newMand = true;
      }

      // Eintrag im Index-Server aktualisieren
      if (r_create)
      {
        // The index entry is updated only with create rights, inside a transaction on the search
        // panel's index connection; the database name is stored in lower case.
        DB_Connection dbIndex = ucSuchpanel.dbMandanten;
        try
        {
          dbIndex.BeginTransaction();

          dbIndex.UpdateValues("mandanten", "MandID=" + mandID.ToString(),
                              new Parameter("aName", tbName.Text),
                              new Parameter("aBeschreibung", tbBeschreibung.Text),
                              new Parameter("aDbName", tbDatenbank.Text.ToLower()),
                              new Parameter("aHostname_IP", tbServerAdresse.Text),
                              new Parameter("Port", this.itbPort.Value.ToString()),
                              new Parameter("eInterface", this.cobServerTyp.Text)
                              );

          // The update path is written only after the user changed it.
          if (bUpdatePfad_Chg)
          {
            dbIndex.UpdateValues("mandanten", "MandID=" + mandID.ToString(), new Parameter("aUpdatePfad", this.ztbUpdatePfad.Text));
          }
          dbIndex.Commit();
        }
        catch (Exception ex)
        {
          dbIndex.Rollback();
          if (ex is FenvitoException)
          {
            // A FenvitoException with dbException 0 is shown as "access denied". Other
            // FenvitoExceptions are ignored and the save continues.
            if (((FenvitoException)ex).dbException == 0)
            {
              FenvitoEvents.Notification(Sprachtools.Translate("Zugriff verweigert.") + " (E-MV-001)");
              return false;
            }
          }
          else
          {
            // Exceptions that are not FenvitoException are rethrown after the rollback.
            throw ex;
          }
        }
      }

      this.anschriftsFeld1.ValidateAndAcceptChanges();

      try
      {
        // The main connection is switched to the tenant database for the saves; the finally block
        // always issues USE with dbConn.Database.
        string DB_Name_neu = this.tbDatenbank.Text;
        dbConn.nonquery("USE " + DB_Name_neu);

        // The first Save stores the edits collected by the Validating handlers. A new Mandant is
        // then built for the tenant user and database, the tax, SMTP, maintenance and bank fields
        // are copied from the controls, and it is saved again.
        mandant.Save();

        mandant = new Mandant(user_mand, DB_Name_neu);

        mandant.UST_ID = tbUSTID.Text;
        mandant.SteuerNr = tbSteuernummer.Text;
        mandant.GläubigerID = tbGläubigerID.Text;
        mandant.Handelsregister = tbHandelsregister.Text;
        mandant.WährungID = this.cobWährung.SelectedID;
        mandant.Finanzamt_ID = this.finanzamtPicker1.FinanzamtID;
        mandant.UStIDArt = (UmsatzsteuerIDArt)this.LabelUStIDArt.SelektiertesItem;
        mandant.SteuernummerArt = (SteuerNrArt)this.LabelSteuerNrArt.SelektiertesItem;
        // Transportversicherung is stored as the JSON of the selected combo item.
        mandant.Transportversicherung = (String)(this.cobTransportversicherung.SelectedZJsonItem).JSON;
        mandant.Firmenkurzbez = this.tbFirmenkurzbez.Text;

        mandant.SMTP_Server = this.tbSMTP_Server.Text;
        mandant.SMTP_Port = this.itbSMPT_Port.Value;
        mandant.EnergieTarif = this.tbEnergietarif.Value;

        mandant.Offline_EndTime = this.dateTimePicker2.Value;
        mandant.Offline_BeginTime = this.dateTimePicker1.Value;

        mandant.BankverbindungenID = this.bankverbindungPicker1.Bankverbindungen.ID;

        // The Wirtschaftstätigkeit code is written back only under the same DefaultLandID 480 rule
        // that shows its field.
        if (mandant.DefaultLandID == 480)
        {
          mandant.Wirtschaftstätigkeit = this.tbWirtschaftstätigkeit.Value;
        }

        // Reverse of the mapping in MaskenLaden; index 0, -1 or any other value stores None.
        switch (this.cobSMTP_Auth.SelectedIndex)
        {
          case 1:
            mandant.SMTP_Auth = AuthenticationType.Auto;
            break;
          case 2:
            mandant.SMTP_Auth = AuthenticationType.CRAM_MD5;
            break;
          case 3:
            mandant.SMTP_Auth = AuthenticationType.LOGIN;
            break;
          case 4:
            mandant.SMTP_Auth = AuthenticationType.PLAIN;
            break;
          default:
            mandant.SMTP_Auth = AuthenticationType.None;
            break;
        }

        mandant.Save();
        // Drops unsaved changes in the current user's own Mandant object after the save.
        User.Current.Mandant.Reject();
      }
      finally
      {
        this.dbConn.nonquery("USE " + this.dbConn.Database);
      }

      // Once saved, the database name can no longer be edited.
      tbDatenbank.Protected = true;

      // Wenn im new_entry Modus, dann neu starten von aussen
      if (newMand)
      {
        // A new tenant ends edit mode, informs the user and asks the parent form to switch tenants
        // with code 2. The parent must implement IMandantenwechsel, or the cast throws.
        mandant.LeaveEditmode();
        MessageBox.Show(this,
          Sprachtools.Translate("Der neue Mandant wurde erfolgreich erstellt.\n\nZur weiteren Einrichtung wird FENVITO Avenue nun neu gestartet."),
          Sprachtools.S_Achtung,
          MessageBoxButtons.OK,
          MessageBoxIcon.Information);

        ((IMandantenwechsel)(this.ParentForm)).Mandantenwechsel(2);
        this.Close();
      }

      return true;
    }

    /// <summary>
    /// SwitchButtons reguliert den Status ob man in den Bearbeitunsmodus gelangt oder nicht, dazu
    /// disablet man die gesammten Masken
    /// </summary>
    private void SwitchButtons(int I)
    {
      // Modes: 0 nothing selected, 1 tenant shown, 2 new tenant, 3 editing; other values change
      // nothing.
      switch (I)
      {
        case 0:  // Nichts läuft
          tsNeu.Enabled = this.r_create;
          tsBearbeiten.Enabled = false;
          tsSpeichern.Enabled = false;
          tsVerwerfen.Enabled = false;
          tsLöschen.Enabled = false;
          tsDrucken.Enabled = false;
          editiermodus = false;
          SetEnableControlsEx(editiermodus);
          break;
        case 1:  // An Mandant angesprungen
          tsNeu.Enabled = this.r_create;
          tsBearbeiten.Enabled = r_write;
          tsSpeichern.Enabled = false;
          tsVerwerfen.Enabled = false;
          tsLöschen.Enabled = this.r_delete && !mandant.IsNew;
          tsDrucken.Enabled = this.r_read;
          editiermodus = false;
          SetEnableControlsEx(editiermodus);
          break;
        case 2:  // Neuer Mandat
          tsNeu.Enabled = false;
          tsBearbeiten.Enabled = false;
          tsSpeichern.Enabled = r_write;
          // While creating, discard follows delete rights, and editiermodus is set straight from
          // r_create.
          tsVerwerfen.Enabled = r_delete;
          tsLöschen.Enabled = false;
          tsDrucken.Enabled = false;
          editiermodus = r_create;
          SetEnableControlsEx(false);
          tbDatenbank.Protected = false;
          break;
        // Editing keeps save disabled until UpdateButtons sees a modified record.
        case 3:
          tsNeu.Enabled = false;
          tsBearbeiten.Enabled = false;
          tsSpeichern.Enabled = false;
          tsVerwerfen.Enabled = r_read;
          tsLöschen.Enabled = this.r_delete && !mandant.IsNew;
          tsDrucken.Enabled = this.r_read;
          editiermodus = r_write;
          SetEnableControlsEx(editiermodus);
          tbDatenbank.Protected = true;
          break;
      }
    }


    /// <summary>
    /// Testet ob die angegeben Parameter korrekt und eine Datenbankverbindung hergestellt werden
    /// kann.
    /// </summary>
    /// <returns>-1 = nicht alle nötigen Parameter eingegeben
    ///          -2 = Verbindung erfolgreich aber die Datenbank existiert noch nicht
    ///           0 = Erfolgreich, die Datenbank existiert
    ///          -3 = Verbindung gescheitert</returns>
    internal int TestConnection(ref string Msg, bool BCheckDB, out DB_Connection DBC)
    {
      DBC = null;

      // Missing parameters are reported here and return -1 with DBC null; callers close DBC inside
      // try blocks for that reason.
      if (this.tbServerAdresse.Text == "" ||
        this.itbPort.Text == "" ||
        (BCheckDB && this.tbDatenbank.Text == "") ||
        this.cobServerTyp.Text == "")
      {
        MessageBox.Show(this,
          Sprachtools.Translate("Es wurden nicht alle nötigen Parameter eingegeben."),
          Sprachtools.S_Fehler,
          MessageBoxButtons.OK, MessageBoxIcon.Error);

        this.tabControl1.SelectedTab = this.tpServer;

        return -1;
      }

      User User = WindowsControlLibrary.Benutzerverwaltung.User.Current;

      try
      {
        this.Cursor = Cursors.WaitCursor;
        uint port = 0;
        if (this.itbPort.Text != "")
        {
          port = (uint)this.itbPort.Value;
        }

        // With BCheckDB false the database name is empty, so only the server login is tested; both
        // callers in this form pass false.
        string dbname = BCheckDB ? this.tbDatenbank.Text : "";
        DBC = new DB_Connection(this.cobServerTyp.Text, dbname, this.tbServerAdresse.Text, port,
          User.EncryptedLogin, User.EncryptedPassword);

        // A connection that is built but not open yields -2, an open one yields 0.
        return DBC.State == ConnectionState.Open ? 0 : -2;
      }
      catch (Exception exc)
      {
        // Im Fehlertext aus Sicherheitsgründen die verschlüsselten Login/P/W mit Klartext ersetzen.
        Msg = exc.Message;
        // The error text has the encrypted login replaced by the user name and the encrypted
        // password by asterisks.
        if (Msg.IndexOf(User.EncryptedLogin) != -1)
        {
          Msg = Msg.Replace(User.EncryptedLogin, User.Username);
        }

        if (Msg.IndexOf(User.EncryptedPassword) != -1)
        {
          Msg = Msg.Replace(User.EncryptedPassword, "*****");
        }

        return -3;
      }
      finally
      {
        this.Cursor = Cursors.Default;
      }
    }


    protected override void UpdateButtons()
    {
      // Outside edit mode the toolbar is left as SwitchButtons set it; inside, save and discard
      // follow the Modified flag.
      if (mandant != null && editiermodus)
      {
        tsSpeichern.Enabled = mandant.Modified;
        tsVerwerfen.Enabled = mandant.Modified;
        tsLöschen.Enabled = this.r_delete && !mandant.IsNew;
        btTestConnection1.Enabled = true;
        btTestConnection2.Enabled = true;
      }
    }

    private void UserMand_Logout()
    {
      try
      {
        // The current user is never logged out here, and logout errors are swallowed so closing
        // and switching can continue.
        if (user_mand != null && !user_mand.Equals(User.Current))
        {
          this.user_mand.LogoutEx();
        }
      }
      catch
      {
      }
    }
    protected override void Verwerfen()
    {
      // Discarding a new tenant deletes the record and removes the Tag -1 placeholder item.
      if (mandant.IsNew)
      {
        mandant.Delete();

        foreach (ListViewItem lvi in ucSuchpanel.lvMandanten.Items)
        {
          if ((int)lvi.Tag == -1)
          {
            lvi.Remove();
            break;
          }
        }

        this.Editiermodus(false);
        this.SwitchButtons(0);
      }
      else if (mandant.Deleted)
      {
        // A deleted record clears the mask.
        this.Editiermodus(false);
        this.LeereMaskeLaden();
        this.SwitchButtons(0);
      }
      else
      {
        // Any other record is reverted with Reject and reloaded into the mask.
        mandant.Reject();
        this.Editiermodus(false);
        this.MaskenLaden();
        this.SwitchButtons(1);
      }
    }

    private void btTestConnection1_Click(object sender, System.EventArgs e)
    {
      string Msg = "";
      int erg;
      DB_Connection dbc;

      // Both test buttons run the same server-only test.
      erg = TestConnection(ref Msg, false, out dbc);
      try
      {
        dbc.Close();
      }
      catch { }

      if (erg == 0)
      {
        MessageBox.Show(this, Sprachtools.Translate("Der Verbindungstest war erfolgreich"), Sprachtools.Translate("Mandant"),
            MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      else
      {
        // -1 is not reported again because TestConnection already showed its own message.
        if (erg < -1)
        {
          MessageBox.Show(this, Sprachtools.Translate("Der Verbindungstest ist fehlgeschlagen.\r\n\r\n{0}", Msg), Sprachtools.Translate("Mandant"),
              MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }
    private void btTestConnection2_Click(object sender, System.EventArgs e)
    {
      string Msg = "";
      int erg;
      DB_Connection dbc;

      // Same check as the server test button, including BCheckDB false.
      erg = TestConnection(ref Msg, false, out dbc);
      try
      {
        dbc.Close();
      }
      catch { }

      if (erg == 0)
      {
        MessageBox.Show(this, Sprachtools.Translate("Der Verbindungstest war erfolgreich"), Sprachtools.Translate("Mandant"),
            MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      else
      {
        if (erg < -1)
        {
          MessageBox.Show(this, Sprachtools.Translate("Der Verbindungstest ist fehlgeschlagen.\r\n\r\n{0}", Msg), Sprachtools.Translate("Mandant"),
              MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }

    private void buQuellensteuer_Click(object sender, EventArgs e)
    {
      if (this.editiermodus && this.mandant != null)
      {
        using (QuellenSteuerMandantDialog dlg = new QuellenSteuerMandantDialog(this.mandant))
        {
          if (dlg.ShowDialog(this) == DialogResult.OK)
          {
            // Changes made in the dialog are not seen by Modified on their own, so the record is
            // flagged and the buttons refreshed.
            mandant.SetModified();
            this.UpdateButtons();
          }
        }
      }
    }
    private void button1_Click(object sender, EventArgs e)
    {
      if (this.editiermodus)
      {
        // Setting both pickers to Mandant.OfflineTime makes start equal end, so the duration shows
        // 00:00.
        this.dateTimePicker1.Value = Mandant.OfflineTime;
        this.dateTimePicker2.Value = Mandant.OfflineTime;
        this.DatensatzWurdeVerändert();
      }
    }

    private void dateTimePicker_ValueChanged(object sender, EventArgs e)
    {
      // User changes outside edit mode are ignored; a null sender (from MaskenLaden) only
      // recalculates.
      if (!this.editiermodus && sender != null)
      {
        return;
      }

      DateTime dt1 = this.dateTimePicker1.Value;
      DateTime dt2 = this.dateTimePicker2.Value;

      // End is moved forward by whole days until it is not before start. Start 22:00 and end 02:00
      // on the same date gives a next-day end and a duration of 04:00.
      while (dt1 > dt2)
      {
        dt2 = dt2.AddDays(1);
      }

      // The duration ticks are turned into a DateTime only to format it as HH:mm.
      DateTime dt = new DateTime(dt2.Subtract(dt1).Ticks);
      string sTime = dt.ToString("HH:mm");
      this.label25.Text = sTime;
      this.label25.Enabled = sTime != "00:00";

      // Only real picker events store the times and mark the record as changed, and the adjusted
      // end time is what gets stored.
      if (sender != null)
      {
        this.mandant.Offline_BeginTime = dt1;
        this.mandant.Offline_EndTime = dt2;
        this.DatensatzWurdeVerändert();
      }
    }

    private void DoProgress(object sender, EventArgs e)
    {
      // Null EventArgs (as sent by timer1_Tick) advance the bar by its Step of 2; any other
      // EventArgs hide the wait window.
      if (e == null)
      {
        warte.progressBar1.PerformStep();
        warte.Invalidate();
        warte.Update();
      }
      else
      {
        warte.Hide();
        warte.Update();
      }
    }

    private void ecbSprache_Validating(object sender, CancelEventArgs e)
    {
      if (!editiermodus)
      {
        return;
      }

      // The language key is stored only in edit mode.
      mandant.SprachID = ecbSprache.GetSelectedValueDBKey();
    }

    private void LabelUStIDArt_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Same NIT rule as in MaskenLaden, applied on each change of the ID type.
      this.tbUSTID.Nitmodus = this.LabelUStIDArt.SelektiertesItem != null && (UmsatzsteuerIDArt)this.LabelUStIDArt.SelektiertesItem == UmsatzsteuerIDArt.NIT;
    }

    #region --- SUCHPANEL ---
    public void lvMandanten_ItemActivate(object sender, EventArgs e)
    {
      // Activating an entry opens editing only when the Edit button is enabled.
      if (this.tsBearbeiten.Enabled)
      {
        this.Bearbeiten();
      }
    }

    /// <summary>
    /// Is called as soon as someone presses an entry in his Mandantenliste (suchpanel)
    /// </summary>
    public void lvMandanten_SelectedIndexChanged(object sender, EventArgs e)
    {
      FenvitoListView lv = this.ucSuchpanel.lvMandanten;

      // While editing, a new selection is honoured only if an item is focused and Speicherabfrage
      // agrees to leave the current record.
      if (this.editiermodus &&
          (lv.FocusedItem == null || !this.Speicherabfrage()))
      {
        return;
      }


      if (lv.SelectedItems != null && lv.SelectedItems.Count > 0)
      {
        // Leaving edit mode logs out the previous tenant user and falls back to the current user.
        if (this.editiermodus)
        {
          this.UserMand_Logout();
          this.user_mand = User.Current;

          this.Editiermodus(false);
          this.mandant.LeaveEditmode();
        }


        // The Tag holds either -1 for the placeholder of a new tenant or the row cursor in
        // zdtMandanten.
        int iCursor = (int)lv.SelectedItems[0].Tag;

        // The placeholder has no index row, so only the controls are bound, to the current user.
        if (iCursor == -1)
        {
          user_mand = User.Current;
          this.SetControlsDB();
          return;
        }

        FenvitoDataTable ztbl = ucSuchpanel.zdtMandanten;
        ztbl.MoveTo(iCursor);

        bool val;
        string ini = this.Test_DbConnection(ztbl);
        // A setup status other than "", "EXC" or "0" means setup is unfinished: the user is told
        // to finish it as "boss" and the mask is cleared.
        if (ini != "" && ini != "EXC" && ini != "0")
        {
          MessageBox.Show(this,
            Sprachtools.Translate("Die Einrichtung dieses Mandaten ist noch nicht komplett.\nMelden Sie sich bitte seperat als Benutzer 'boss' an und\nschließen dann die Einrichtung ab."),
            Sprachtools.S_Hinweis,
            MessageBoxButtons.OK, MessageBoxIcon.Information);

          val = false;
        }
        else
        {
          // The table is repositioned before Change_DbConnection reads its connection parameters.
          ztbl.MoveTo(iCursor);
          val = Change_DbConnection(ztbl);
          if (this.user_mand == null)
            this.user_mand = User.Current;

          // For a tenant in use this is User.Current.Mandant itself, the instance Bearbeiten
          // checks with ReferenceEquals.
          this.mandant = this.user_mand.Mandant;
        }


        if (val)
        {
          // mandID must be set before MaskenLaden, which reads the update path by it.
          this.SwitchButtons(1);
          this.SetControlsDB();
          this.mandID = ztbl.GetInt32("MandID");
          this.MaskenLaden();
          return;
        }
        else
          LeereMaskeLaden();
      }
      else
      {
        // Nothing selected: log out the tenant user and clear the mask only if an item still has
        // focus.
        UserMand_Logout();
        this.user_mand = User.Current;
        if (editiermodus)
        {
          Editiermodus(false);
          mandant.LeaveEditmode();
        }
        if (lv.FocusedItem != null)
        {
          SwitchButtons(0);
          LeereMaskeLaden(tabControl1);
        }
      }
    }
    #endregion
    private void Mandantenverwaltung_Closed(object sender, EventArgs e)
    {
      // Logs out any tenant user opened by this form when it closes.
      this.UserMand_Logout();
    }
    protected override void OnClosing(CancelEventArgs e)
    {
      base.OnClosing(e);

      // Restarts the status timer stopped by the second constructor.
      if (this.disableTimer)
      {
        // Statusthread wieder starten
        TimerThreadManager.EnableTimer();
      }
    }
    private void pfadSuchbutton_Click(object sender, System.EventArgs e)
    {
      if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
      {
        // Setting the text fires TextChanged, which marks the update path as changed.
        ztbUpdatePfad.Text = folderBrowserDialog1.SelectedPath;
      }
    }

    private void pictureHolder1_ContentChanged(object sender, System.EventArgs e)
    {
      this.DatensatzWurdeVerändert();

      this.mandant.SetModified();
      this.mandant.ImageData = this.pictureHolder1.ImageData;
      // bildTag transitions: image removed sets 3, image added while 0 sets 1, image added while 3
      // or more sets 2; values 1 and 2 stay unchanged.
      if (this.mandant.ImageData == null)
      {
        this.mandant.bildTag = 3;
        return;
      }

      if (this.mandant.bildTag == 0)
      {
        this.mandant.bildTag = 1;
        return;
      }

      if (this.mandant.bildTag >= 3)
      {
        this.mandant.bildTag = 2;
        return;
      }
    }

    private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Focus goes back to the search panel's list after each tab change.
      ucSuchpanel.ActiveListView.Focus();
    }
    // --- VALIDATES ---

    private void tbFax_Validating(object sender, CancelEventArgs e)
    {
      // Each Validating handler below copies its text into mandant only in edit mode, so focus
      // changes while browsing leave the record untouched.
      if (!editiermodus)
      {
        return;
      }

      mandant.Fax = tbFax.Text;
    }

    private void tbFirma1_Validating(object sender, CancelEventArgs e)
    {
      if (!editiermodus)
      {
        return;
      }

      mandant.Firma1 = tbFirma1.Text;
    }

    private void tbFirma2_Validating(object sender, CancelEventArgs e)
    {
      if (!editiermodus)
      {
        return;
      }

      mandant.Firma2 = tbFirma2.Text;
    }

    private void tbHomepage_Validating(object sender, CancelEventArgs e)
    {
      if (!editiermodus)
      {
        return;
      }

      mandant.Homepage = tbHomepage.Text;
    }

    private void tbMail_Validating(object sender, CancelEventArgs e)
    {
      if (!editiermodus)
      {
        return;
      }

      mandant.Email = this.tbMail.Text;
    }

    private void tbNotizen_Validating(object sender, CancelEventArgs e)
    {
      if (!editiermodus)
      {
        return;
      }

      mandant.Notizen = tbNotizen.Text;
    }

    private void tbTelefon_Validating(object sender, CancelEventArgs e)
    {
      if (!editiermodus)
      {
        return;
      }

      mandant.Telefon = tbTelefon.Text;
    }

    private void tbVorwahl_Validating(object sender, CancelEventArgs e)
    {
      if (!editiermodus)
      {
        return;
      }

      mandant.Vorwahl = tbVorwahl.Text;
    }

    private void timer1_Tick(object sender, System.EventArgs e)
    {
      DoProgress(null, null);
    }

    private void zcbSperre_CheckedChanged(object sender, System.EventArgs e)
    {
      // In demo mode the checkbox never changes Sperre.
      if (!User.Current.Demo && this.editiermodus)
      {
        mandant.Sperre = zcbSperre.Checked;
      }
    }

    private void fenvitoTextBox1_TextChanged(object sender, System.EventArgs e)
    {
      // Changes made during construction do not count as user changes.
      if (this.bInit)
        return;
      bUpdatePfad_Chg = true;
    }
    /// <summary>
    /// Generiert die GenericaString für eine bestimmte Version
    /// (anhängig von der Dll)
    /// </summary>
    /// <returns>String mit 8 Zeichen</returns>
    public static string Generate_Generica()
    {
      var cl = Assembly.GetExecutingAssembly().GetName();

      Version Vers = cl.Version;

      string Generica = String.Format("{0}.{1}.{2:D2}.{3}", Vers.Major, Vers.Minor, Vers.Build, Vers.Revision);

      System.Diagnostics.Trace.WriteLine(Generica);
      // The doubled version string is encrypted and 8 characters starting at index 4 are taken, so
      // the encrypted text must be at least 12 characters long.
      return CryptoClass.Crypt(Generica + Generica).Substring(4, 8);
    }

    // --- Designer Code ---

    /// <summary>
    /// Ressourcebereinigung
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }

        // Fortschrittsfenster beschließen
        if (warte != null && !warte.IsDisposed)
          warte.Dispose();
      }
      // The wait window is not one of the designer components, so it is disposed separately above
      // before the base cleanup.
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer-built layout; its event hookups (Validating, ValueChanged, TextChanged, Click,
    /// ContentChanged) are what connect the controls to the handlers above.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Mandantenverwaltung));
      this.tabControl1 = new WindowsControlLibrary.BaseControls.FenvitoTabControl();
      this.tpAllgemein = new System.Windows.Forms.TabPage();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.fenvitoLabel2 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.tbMail = new WindowsControlLibrary.SpecialControls.EMailTextBox();
      this.tbFax = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
      this.tbTelefon = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
      this.tbVorwahl = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
      this.zcbSperre = new WindowsControlLibrary.BaseControls.FenvitoCheckBox();
      this.pictureHolder1 = new WindowsControlLibrary.PictureHolder();
      this.tbNotizen = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
      this.tbHomepage = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
      this.laHome = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.laFax = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.laNotitz = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.laMail = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.laTelefon = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.ecbSprache = new WindowsControlLibrary.SpecialControls.EditableComboBox();
      this.tbFirma2 = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
      this.tbFirma1 = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
      this.laSprache = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.laFirma2 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.laFirma1 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.anschriftsFeld1 = new WindowsControlLibrary.AnschriftControls.AnschriftsFeld();
      this.tpFaktura = new System.Windows.Forms.TabPage();
      this.groupBox5 = new System.Windows.Forms.GroupBox();
      this.tbEnergietarif = new WindowsControlLibrary.SpecialControls.DecimalTextBox();
      this.label22 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.label8 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.tbUnternehmensart = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
      this.label1 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.tbAGB = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
      this.label2 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.label5 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.tbVorstand1 = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
      this.tbVorstand2 = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
      this.label16 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.tbFirmenkurzbez = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
      this.kreditkartenPicker1 = new WindowsControlLibrary.BankenControls.KreditkartenControls.KreditkartenPicker();
      this.laKreditk = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.label17 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.cobTransportversicherung = new WindowsControlLibrary.SpecialControls.EditableComboBox();
      this.label10 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.label23 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.groupBox4 = new System.Windows.Forms.GroupBox();
      this.finanzamtPicker1 = new WindowsControlLibrary.FinanzamtControls.FinanzamtPicker();
      this.buWirtschaftstätigkeit = new WindowsControlLibrary.BaseControls.FenvitoButton();
      this.tbWirtschaftstätigkeit = new WindowsControlLibrary.SpecialControls.IntegerTextBox();
      this.lWirtschaftstätigkeit = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.buQuellensteuer = new WindowsControlLibrary.BaseControls.FenvitoButton();
      this.LabelUStIDArt = new WindowsControlLibrary.BaseControls.FenvitoListBoxLabel();
      this.LabelSteuerNrArt = new WindowsControlLibrary.BaseControls.FenvitoListBoxLabel();
      this.label20 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.cobWährung = new WindowsControlLibrary.BaseControls.FenvitoComboBox();
      this.laWährung = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.tbUSTID = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
      this.tbSteuernummer = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
      this.tbHandelsregister = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
      this.label15 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.gbZahlung = new System.Windows.Forms.GroupBox();
      this.tbGläubigerID = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
      this.lGläubigerID = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.bankverbindungPicker1 = new WindowsControlLibrary.BankenControls.KontenControls.BankverbindungPicker();
      this.laBank = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.tpServer = new System.Windows.Forms.TabPage();
      this.groupBox8 = new System.Windows.Forms.GroupBox();
      this.label28 = new System.Windows.Forms.Label();
      this.label24 = new System.Windows.Forms.Label();
      this.label25 = new System.Windows.Forms.Label();
      this.button1 = new System.Windows.Forms.Button();
      this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
      this.label26 = new System.Windows.Forms.Label();
      this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
      this.label27 = new System.Windows.Forms.Label();
      this.groupBox7 = new System.Windows.Forms.GroupBox();
      this.pfadSuchbutton = new WindowsControlLibrary.BaseControls.FenvitoButton();
      this.ztbUpdatePfad = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
      this.label21 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.groupBox6 = new System.Windows.Forms.GroupBox();
      this.fenvitoLabel1 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.cobSMTP_Auth = new WindowsControlLibrary.BaseControls.FenvitoComboBox();
      this.itbSMPT_Port = new WindowsControlLibrary.SpecialControls.IntegerTextBox();
      this.tbSMTP_Server = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
      this.label18 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.label19 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.btTestConnection2 = new System.Windows.Forms.Button();
      this.tbName = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
      this.label12 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.itbPort = new WindowsControlLibrary.SpecialControls.IntegerTextBox();
      this.btTestConnection1 = new System.Windows.Forms.Button();
      this.tbBeschreibung = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
      this.label11 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.cobServerTyp = new WindowsControlLibrary.BaseControls.FenvitoComboBox();
      this.tbServerAdresse = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
      this.tbDatenbank = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
      this.label4 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.label3 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.label6 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.label7 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.tpDokumente = new System.Windows.Forms.TabPage();
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.panel2 = new System.Windows.Forms.Panel();
      this.textBox2 = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
      this.label9 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
      this.ucSuchpanel = new WindowsControlLibrary.Mandanten.MandSuchpanel();
      this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
      this.tabControl1.SuspendLayout();
      this.tpAllgemein.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.tpFaktura.SuspendLayout();
      this.groupBox5.SuspendLayout();
      this.groupBox4.SuspendLayout();
      this.gbZahlung.SuspendLayout();
      this.tpServer.SuspendLayout();
      this.groupBox8.SuspendLayout();
      this.groupBox7.SuspendLayout();
      this.groupBox6.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.tpDokumente.SuspendLayout();
      this.groupBox3.SuspendLayout();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // imageList
      // 
      this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
      this.imageList.Images.SetKeyName(0, "");
      this.imageList.Images.SetKeyName(1, "");
      this.imageList.Images.SetKeyName(2, "");
      this.imageList.Images.SetKeyName(3, "");
      this.imageList.Images.SetKeyName(4, "");
      this.imageList.Images.SetKeyName(5, "");
      this.imageList.Images.SetKeyName(6, "");
      this.imageList.Images.SetKeyName(7, "");
      this.imageList.Images.SetKeyName(8, "");
      this.imageList.Images.SetKeyName(9, "");
      this.imageList.Images.SetKeyName(10, "");
      this.imageList.Images.SetKeyName(11, "");
      this.imageList.Images.SetKeyName(12, "");
      this.imageList.Images.SetKeyName(13, "");
      this.imageList.Images.SetKeyName(14, "");
      this.imageList.Images.SetKeyName(15, "Info2.gif");
      this.imageList.Images.SetKeyName(16, "");
      this.imageList.Images.SetKeyName(17, "");
      this.imageList.Images.SetKeyName(18, "Historie.gif");
      this.imageList.Images.SetKeyName(19, "reload.gif");
      this.imageList.Images.SetKeyName(20, "lkw2.gif");
      // 
      // tabControl1
      // 
      this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tabControl1.ControlGuid = new System.Guid("b6df70ec-e033-435a-97f8-47d9f098458c");
      this.tabControl1.Controls.Add(this.tpAllgemein);
      this.tabControl1.Controls.Add(this.tpFaktura);
      this.tabControl1.Controls.Add(this.tpServer);
      this.tabControl1.Controls.Add(this.tpDokumente);
      this.tabControl1.Location = new System.Drawing.Point(396, 50);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(616, 604);
      this.tabControl1.TabIndex = 2;
      this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
      // 
      // tpAllgemein
      // 
      this.tpAllgemein.Controls.Add(this.groupBox1);
      this.tpAllgemein.Location = new System.Drawing.Point(4, 24);
      this.tpAllgemein.Name = "tpAllgemein";
      this.tpAllgemein.Size = new System.Drawing.Size(608, 576);
      this.tpAllgemein.TabIndex = 0;
      this.tpAllgemein.Text = "Allgemein";
      // 
      // groupBox1
      // 
      this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox1.Controls.Add(this.fenvitoLabel2);
      this.groupBox1.Controls.Add(this.tbMail);
      this.groupBox1.Controls.Add(this.tbFax);
      this.groupBox1.Controls.Add(this.tbTelefon);
      this.groupBox1.Controls.Add(this.tbVorwahl);
      this.groupBox1.Controls.Add(this.zcbSperre);
      this.groupBox1.Controls.Add(this.pictureHolder1);
      this.groupBox1.Controls.Add(this.tbNotizen);
      this.groupBox1.Controls.Add(this.tbHomepage);
      this.groupBox1.Controls.Add(this.laHome);
      this.groupBox1.Controls.Add(this.laFax);
      this.groupBox1.Controls.Add(this.laNotitz);
      this.groupBox1.Controls.Add(this.laMail);
      this.groupBox1.Controls.Add(this.laTelefon);
      this.groupBox1.Controls.Add(this.ecbSprache);
      this.groupBox1.Controls.Add(this.tbFirma2);
      this.groupBox1.Controls.Add(this.tbFirma1);
      this.groupBox1.Controls.Add(this.laSprache);
      this.groupBox1.Controls.Add(this.laFirma2);
      this.groupBox1.Controls.Add(this.laFirma1);
      this.groupBox1.Controls.Add(this.anschriftsFeld1);
      this.groupBox1.Location = new System.Drawing.Point(0, 0);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(608, 568);
      this.groupBox1.TabIndex = 74;
      this.groupBox1.TabStop = false;
      // 
      // fenvitoLabel2
      // 
      this.fenvitoLabel2.Location = new System.Drawing.Point(12, 88);
      this.fenvitoLabel2.Name = "fenvitoLabel2";
      this.fenvitoLabel2.Size = new System.Drawing.Size(57, 21);
      this.fenvitoLabel2.TabIndex = 100;
      this.fenvitoLabel2.Text = "Gesperrt";
      this.fenvitoLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbMail
      // 
      this.tbMail.Location = new System.Drawing.Point(96, 280);
      this.tbMail.Name = "tbMail";
      this.tbMail.Size = new System.Drawing.Size(496, 21);
      this.tbMail.TabIndex = 99;
      this.tbMail.Validating += new System.ComponentModel.CancelEventHandler(this.tbMail_Validating);
      // 
      // tbFax
      // 
      this.tbFax.BackColor = System.Drawing.SystemColors.Window;
      this.tbFax.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbFax.Location = new System.Drawing.Point(312, 120);
      this.tbFax.MaxLength = 32767;
      this.tbFax.Name = "tbFax";
      this.tbFax.Size = new System.Drawing.Size(160, 21);
      this.tbFax.TabIndex = 6;
      this.tbFax.Validating += new System.ComponentModel.CancelEventHandler(this.tbFax_Validating);
      // 
      // tbTelefon
      // 
      this.tbTelefon.BackColor = System.Drawing.SystemColors.Window;
      this.tbTelefon.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbTelefon.Location = new System.Drawing.Point(96, 120);
      this.tbTelefon.MaxLength = 32767;
      this.tbTelefon.Name = "tbTelefon";
      this.tbTelefon.Size = new System.Drawing.Size(160, 21);
      this.tbTelefon.TabIndex = 5;
      this.tbTelefon.Validating += new System.ComponentModel.CancelEventHandler(this.tbTelefon_Validating);
      // 
      // tbVorwahl
      // 
      this.tbVorwahl.BackColor = System.Drawing.SystemColors.Window;
      this.tbVorwahl.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbVorwahl.Location = new System.Drawing.Point(96, 120);
      this.tbVorwahl.MaxLength = 32767;
      this.tbVorwahl.Name = "tbVorwahl";
      this.tbVorwahl.Size = new System.Drawing.Size(48, 21);
      this.tbVorwahl.TabIndex = 4;
      this.tbVorwahl.Visible = false;
      this.tbVorwahl.Validating += new System.ComponentModel.CancelEventHandler(this.tbVorwahl_Validating);
      // 
      // zcbSperre
      // 
      this.zcbSperre.AutoSize = true;
      this.zcbSperre.Location = new System.Drawing.Point(96, 91);
      this.zcbSperre.Name = "zcbSperre";
      this.zcbSperre.Size = new System.Drawing.Size(15, 14);
      this.zcbSperre.TabIndex = 98;
      this.zcbSperre.CheckedChanged += new System.EventHandler(this.zcbSperre_CheckedChanged);
      // 
      // pictureHolder1
      // 
      this.pictureHolder1.BackColor = System.Drawing.SystemColors.Window;
      this.pictureHolder1.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pictureHolder1.ForeColor = System.Drawing.SystemColors.ControlText;
      this.pictureHolder1.Größeändern = true;
      this.pictureHolder1.ImageData = null;
      this.pictureHolder1.Location = new System.Drawing.Point(480, 24);
      this.pictureHolder1.Maxbreite = 120;
      this.pictureHolder1.Maxhöhe = 144;
      this.pictureHolder1.Name = "pictureHolder1";
      this.pictureHolder1.Protected = false;
      this.pictureHolder1.Size = new System.Drawing.Size(120, 144);
      this.pictureHolder1.TabIndex = 2;
      this.pictureHolder1.Title = "Bild";
      this.pictureHolder1.Zentrieren = true;
      this.pictureHolder1.ContentChanged += new System.EventHandler(this.pictureHolder1_ContentChanged);
      // 
      // tbNotizen
      // 
      this.tbNotizen.AcceptsReturn = true;
      this.tbNotizen.AcceptsTab = true;
      this.tbNotizen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tbNotizen.BackColor = System.Drawing.SystemColors.Window;
      this.tbNotizen.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbNotizen.Location = new System.Drawing.Point(96, 349);
      this.tbNotizen.MaxLength = 65000;
      this.tbNotizen.Multiline = true;
      this.tbNotizen.Name = "tbNotizen";
      this.tbNotizen.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.tbNotizen.Size = new System.Drawing.Size(496, 211);
      this.tbNotizen.TabForwardHandling = false;
      this.tbNotizen.TabIndex = 10;
      this.tbNotizen.Validating += new System.ComponentModel.CancelEventHandler(this.tbNotizen_Validating);
      // 
      // tbHomepage
      // 
      this.tbHomepage.BackColor = System.Drawing.SystemColors.Window;
      this.tbHomepage.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbHomepage.Location = new System.Drawing.Point(96, 312);
      this.tbHomepage.MaxLength = 32767;
      this.tbHomepage.Name = "tbHomepage";
      this.tbHomepage.Size = new System.Drawing.Size(496, 21);
      this.tbHomepage.TabIndex = 8;
      this.tbHomepage.Validating += new System.ComponentModel.CancelEventHandler(this.tbHomepage_Validating);
      // 
      // laHome
      // 
      this.laHome.Location = new System.Drawing.Point(12, 312);
      this.laHome.Name = "laHome";
      this.laHome.Size = new System.Drawing.Size(82, 21);
      this.laHome.TabIndex = 93;
      this.laHome.Text = "Homepage";
      this.laHome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // laFax
      // 
      this.laFax.Location = new System.Drawing.Point(272, 120);
      this.laFax.Name = "laFax";
      this.laFax.Size = new System.Drawing.Size(34, 21);
      this.laFax.TabIndex = 92;
      this.laFax.Text = "Fax";
      this.laFax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // laNotitz
      // 
      this.laNotitz.Location = new System.Drawing.Point(12, 348);
      this.laNotitz.Name = "laNotitz";
      this.laNotitz.Size = new System.Drawing.Size(52, 21);
      this.laNotitz.TabIndex = 87;
      this.laNotitz.Text = "Notizen";
      this.laNotitz.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // laMail
      // 
      this.laMail.Location = new System.Drawing.Point(12, 280);
      this.laMail.Name = "laMail";
      this.laMail.Size = new System.Drawing.Size(52, 21);
      this.laMail.TabIndex = 86;
      this.laMail.Text = "E-Mail";
      this.laMail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // laTelefon
      // 
      this.laTelefon.Location = new System.Drawing.Point(12, 120);
      this.laTelefon.Name = "laTelefon";
      this.laTelefon.Size = new System.Drawing.Size(52, 21);
      this.laTelefon.TabIndex = 85;
      this.laTelefon.Text = "Telefon";
      this.laTelefon.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ecbSprache
      // 
      this.ecbSprache.BackColor = System.Drawing.SystemColors.Window;
      this.ecbSprache.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ecbSprache.Location = new System.Drawing.Point(96, 152);
      this.ecbSprache.Name = "ecbSprache";
      this.ecbSprache.SelectedID = 0;
      this.ecbSprache.Size = new System.Drawing.Size(160, 23);
      this.ecbSprache.Sorted = true;
      this.ecbSprache.TabIndex = 9;
      this.ecbSprache.Validating += new System.ComponentModel.CancelEventHandler(this.ecbSprache_Validating);
      // 
      // tbFirma2
      // 
      this.tbFirma2.BackColor = System.Drawing.SystemColors.Window;
      this.tbFirma2.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbFirma2.Location = new System.Drawing.Point(96, 56);
      this.tbFirma2.MaxLength = 32767;
      this.tbFirma2.Name = "tbFirma2";
      this.tbFirma2.Size = new System.Drawing.Size(376, 21);
      this.tbFirma2.TabIndex = 1;
      this.tbFirma2.Validating += new System.ComponentModel.CancelEventHandler(this.tbFirma2_Validating);
      // 
      // tbFirma1
      // 
      this.tbFirma1.BackColor = System.Drawing.SystemColors.Window;
      this.tbFirma1.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbFirma1.Location = new System.Drawing.Point(96, 24);
      this.tbFirma1.MaxLength = 32767;
      this.tbFirma1.Name = "tbFirma1";
      this.tbFirma1.Size = new System.Drawing.Size(376, 21);
      this.tbFirma1.TabIndex = 0;
      this.tbFirma1.Validating += new System.ComponentModel.CancelEventHandler(this.tbFirma1_Validating);
      // 
      // laSprache
      // 
      this.laSprache.Location = new System.Drawing.Point(12, 152);
      this.laSprache.Name = "laSprache";
      this.laSprache.Size = new System.Drawing.Size(66, 21);
      this.laSprache.TabIndex = 83;
      this.laSprache.Text = "Sprache";
      this.laSprache.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // laFirma2
      // 
      this.laFirma2.Location = new System.Drawing.Point(12, 56);
      this.laFirma2.Name = "laFirma2";
      this.laFirma2.Size = new System.Drawing.Size(52, 21);
      this.laFirma2.TabIndex = 81;
      this.laFirma2.Text = "Firma 2";
      this.laFirma2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // laFirma1
      // 
      this.laFirma1.Location = new System.Drawing.Point(12, 24);
      this.laFirma1.Name = "laFirma1";
      this.laFirma1.Size = new System.Drawing.Size(52, 21);
      this.laFirma1.TabIndex = 76;
      this.laFirma1.Text = "Firma 1";
      this.laFirma1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // anschriftsFeld1
      // 
      this.anschriftsFeld1.Location = new System.Drawing.Point(12, 184);
      this.anschriftsFeld1.Name = "anschriftsFeld1";
      this.anschriftsFeld1.Size = new System.Drawing.Size(584, 88);
      this.anschriftsFeld1.TabIndex = 3;
      // 
      // tpFaktura
      // 
      this.tpFaktura.Controls.Add(this.groupBox5);
      this.tpFaktura.Controls.Add(this.groupBox4);
      this.tpFaktura.Controls.Add(this.gbZahlung);
      this.tpFaktura.Location = new System.Drawing.Point(4, 24);
      this.tpFaktura.Name = "tpFaktura";
      this.tpFaktura.Size = new System.Drawing.Size(608, 576);
      this.tpFaktura.TabIndex = 1;
      this.tpFaktura.Text = "Faktura";
      // 
      // groupBox5
      // 
      this.groupBox5.Controls.Add(this.tbEnergietarif);
      this.groupBox5.Controls.Add(this.label22);
      this.groupBox5.Controls.Add(this.label8);
      this.groupBox5.Controls.Add(this.tbUnternehmensart);
      this.groupBox5.Controls.Add(this.label1);
      this.groupBox5.Controls.Add(this.tbAGB);
      this.groupBox5.Controls.Add(this.label2);
      this.groupBox5.Controls.Add(this.label5);
      this.groupBox5.Controls.Add(this.tbVorstand1);
      this.groupBox5.Controls.Add(this.tbVorstand2);
      this.groupBox5.Controls.Add(this.label16);
      this.groupBox5.Controls.Add(this.tbFirmenkurzbez);
      this.groupBox5.Controls.Add(this.kreditkartenPicker1);
      this.groupBox5.Controls.Add(this.laKreditk);
      this.groupBox5.Controls.Add(this.label17);
      this.groupBox5.Controls.Add(this.cobTransportversicherung);
      this.groupBox5.Controls.Add(this.label10);
      this.groupBox5.Controls.Add(this.label23);
      this.groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBox5.Location = new System.Drawing.Point(0, 279);
      this.groupBox5.Name = "groupBox5";
      this.groupBox5.Size = new System.Drawing.Size(608, 297);
      this.groupBox5.TabIndex = 11;
      this.groupBox5.TabStop = false;
      this.groupBox5.Text = "Info";
      // 
      // tbEnergietarif
      // 
      this.tbEnergietarif.Location = new System.Drawing.Point(137, 24);
      this.tbEnergietarif.MaxValue = new decimal(new int[] {
            1316134902,
            2328,
            0,
            65536});
      this.tbEnergietarif.MinValue = new decimal(new int[] {
            1316134902,
            2328,
            0,
            -2147418112});
      this.tbEnergietarif.Name = "tbEnergietarif";
      this.tbEnergietarif.Size = new System.Drawing.Size(100, 21);
      this.tbEnergietarif.TabIndex = 11;
      this.tbEnergietarif.Value = new decimal(new int[] {
            0,
            0,
            0,
            131072});
      // 
      // label22
      // 
      this.label22.Location = new System.Drawing.Point(249, 168);
      this.label22.Name = "label22";
      this.label22.Size = new System.Drawing.Size(112, 80);
      this.label22.TabIndex = 10;
      this.label22.Text = "alle felder in dieser groupbox bis auf transportversicherung werden nicht mehr be" +
    "nötigt?";
      this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.label22.Visible = false;
      // 
      // label8
      // 
      this.label8.Location = new System.Drawing.Point(8, 264);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(111, 21);
      this.label8.TabIndex = 9;
      this.label8.Text = "Unternehmensart";
      this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.label8.Visible = false;
      // 
      // tbUnternehmensart
      // 
      this.tbUnternehmensart.BackColor = System.Drawing.Color.Beige;
      this.tbUnternehmensart.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbUnternehmensart.Location = new System.Drawing.Point(137, 264);
      this.tbUnternehmensart.MaxLength = 32767;
      this.tbUnternehmensart.Name = "tbUnternehmensart";
      this.tbUnternehmensart.Protected = true;
      this.tbUnternehmensart.ReadOnly = true;
      this.tbUnternehmensart.Size = new System.Drawing.Size(248, 21);
      this.tbUnternehmensart.TabIndex = 4;
      this.tbUnternehmensart.TabStop = false;
      this.tbUnternehmensart.Visible = false;
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(8, 160);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(111, 21);
      this.label1.TabIndex = 5;
      this.label1.Text = "AGB";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.label1.Visible = false;
      // 
      // tbAGB
      // 
      this.tbAGB.AcceptsReturn = true;
      this.tbAGB.AcceptsTab = true;
      this.tbAGB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tbAGB.BackColor = System.Drawing.Color.Beige;
      this.tbAGB.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbAGB.Location = new System.Drawing.Point(137, 155);
      this.tbAGB.MaxLength = 65000;
      this.tbAGB.Multiline = true;
      this.tbAGB.Name = "tbAGB";
      this.tbAGB.Protected = true;
      this.tbAGB.ReadOnly = true;
      this.tbAGB.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.tbAGB.Size = new System.Drawing.Size(468, 40);
      this.tbAGB.TabForwardHandling = false;
      this.tbAGB.TabIndex = 0;
      this.tbAGB.TabStop = false;
      this.tbAGB.Visible = false;
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(8, 200);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(111, 21);
      this.label2.TabIndex = 5;
      this.label2.Text = "Vorstand 1";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.label2.Visible = false;
      // 
      // label5
      // 
      this.label5.Location = new System.Drawing.Point(8, 232);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(111, 21);
      this.label5.TabIndex = 5;
      this.label5.Text = "Vorstand 2";
      this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.label5.Visible = false;
      // 
      // tbVorstand1
      // 
      this.tbVorstand1.BackColor = System.Drawing.Color.Beige;
      this.tbVorstand1.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbVorstand1.Location = new System.Drawing.Point(137, 200);
      this.tbVorstand1.MaxLength = 32767;
      this.tbVorstand1.Name = "tbVorstand1";
      this.tbVorstand1.Protected = true;
      this.tbVorstand1.ReadOnly = true;
      this.tbVorstand1.Size = new System.Drawing.Size(248, 21);
      this.tbVorstand1.TabIndex = 2;
      this.tbVorstand1.TabStop = false;
      this.tbVorstand1.Visible = false;
      // 
      // tbVorstand2
      // 
      this.tbVorstand2.BackColor = System.Drawing.Color.Beige;
      this.tbVorstand2.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbVorstand2.Location = new System.Drawing.Point(137, 232);
      this.tbVorstand2.MaxLength = 32767;
      this.tbVorstand2.Name = "tbVorstand2";
      this.tbVorstand2.Protected = true;
      this.tbVorstand2.ReadOnly = true;
      this.tbVorstand2.Size = new System.Drawing.Size(248, 21);
      this.tbVorstand2.TabIndex = 3;
      this.tbVorstand2.TabStop = false;
      this.tbVorstand2.Visible = false;
      // 
      // label16
      // 
      this.label16.Location = new System.Drawing.Point(8, 88);
      this.label16.Name = "label16";
      this.label16.Size = new System.Drawing.Size(111, 24);
      this.label16.TabIndex = 4;
      this.label16.Text = "Firmen Kurzbez.";
      this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbFirmenkurzbez
      // 
      this.tbFirmenkurzbez.BackColor = System.Drawing.SystemColors.Window;
      this.tbFirmenkurzbez.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbFirmenkurzbez.Location = new System.Drawing.Point(137, 88);
      this.tbFirmenkurzbez.MaxLength = 32767;
      this.tbFirmenkurzbez.Name = "tbFirmenkurzbez";
      this.tbFirmenkurzbez.Size = new System.Drawing.Size(248, 21);
      this.tbFirmenkurzbez.TabIndex = 1;
      // 
      // kreditkartenPicker1
      // 
      this.kreditkartenPicker1.BackColor = System.Drawing.SystemColors.ControlDark;
      this.kreditkartenPicker1.Enabled = false;
      this.kreditkartenPicker1.Kreditkarten = null;
      this.kreditkartenPicker1.KreditkartenID = -1;
      this.kreditkartenPicker1.Location = new System.Drawing.Point(137, 128);
      this.kreditkartenPicker1.Name = "kreditkartenPicker1";
      this.kreditkartenPicker1.Protected = false;
      this.kreditkartenPicker1.Size = new System.Drawing.Size(463, 21);
      this.kreditkartenPicker1.TabIndex = 1;
      this.kreditkartenPicker1.Visible = false;
      // 
      // laKreditk
      // 
      this.laKreditk.Location = new System.Drawing.Point(8, 128);
      this.laKreditk.Name = "laKreditk";
      this.laKreditk.Size = new System.Drawing.Size(111, 21);
      this.laKreditk.TabIndex = 1;
      this.laKreditk.Text = "Kreditkarten";
      this.laKreditk.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.laKreditk.Visible = false;
      // 
      // label17
      // 
      this.label17.Location = new System.Drawing.Point(8, 56);
      this.label17.Name = "label17";
      this.label17.Size = new System.Drawing.Size(111, 21);
      this.label17.TabIndex = 9;
      this.label17.Text = "Transportvers.";
      this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // cobTransportversicherung
      // 
      this.cobTransportversicherung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cobTransportversicherung.Location = new System.Drawing.Point(137, 56);
      this.cobTransportversicherung.Name = "cobTransportversicherung";
      this.cobTransportversicherung.SelectedID = 0;
      this.cobTransportversicherung.Size = new System.Drawing.Size(248, 23);
      this.cobTransportversicherung.Sorted = true;
      this.cobTransportversicherung.TabIndex = 5;
      this.cobTransportversicherung.ZJsonSupport = true;
      // 
      // label10
      // 
      this.label10.Location = new System.Drawing.Point(8, 24);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(111, 21);
      this.label10.TabIndex = 9;
      this.label10.Text = "Energietarif";
      this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label23
      // 
      this.label23.Location = new System.Drawing.Point(241, 24);
      this.label23.Name = "label23";
      this.label23.Size = new System.Drawing.Size(47, 21);
      this.label23.TabIndex = 9;
      this.label23.Text = "? / kWh";
      this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // groupBox4
      // 
      this.groupBox4.Controls.Add(this.finanzamtPicker1);
      this.groupBox4.Controls.Add(this.buWirtschaftstätigkeit);
      this.groupBox4.Controls.Add(this.tbWirtschaftstätigkeit);
      this.groupBox4.Controls.Add(this.lWirtschaftstätigkeit);
      this.groupBox4.Controls.Add(this.buQuellensteuer);
      this.groupBox4.Controls.Add(this.LabelUStIDArt);
      this.groupBox4.Controls.Add(this.LabelSteuerNrArt);
      this.groupBox4.Controls.Add(this.label20);
      this.groupBox4.Controls.Add(this.cobWährung);
      this.groupBox4.Controls.Add(this.laWährung);
      this.groupBox4.Controls.Add(this.tbUSTID);
      this.groupBox4.Controls.Add(this.tbSteuernummer);
      this.groupBox4.Controls.Add(this.tbHandelsregister);
      this.groupBox4.Controls.Add(this.label15);
      this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
      this.groupBox4.Location = new System.Drawing.Point(0, 87);
      this.groupBox4.Name = "groupBox4";
      this.groupBox4.Size = new System.Drawing.Size(608, 192);
      this.groupBox4.TabIndex = 10;
      this.groupBox4.TabStop = false;
      this.groupBox4.Text = " Faktura";
      // 
      // finanzamtPicker1
      // 
      this.finanzamtPicker1.Location = new System.Drawing.Point(137, 152);
      this.finanzamtPicker1.Name = "finanzamtPicker1";
      this.finanzamtPicker1.Size = new System.Drawing.Size(463, 21);
      this.finanzamtPicker1.TabIndex = 18;
      // 
      // buWirtschaftstätigkeit
      // 
      this.buWirtschaftstätigkeit.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.buWirtschaftstätigkeit.Image = ((System.Drawing.Image)(resources.GetObject("buWirtschaftstätigkeit.Image")));
      this.buWirtschaftstätigkeit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buWirtschaftstätigkeit.Location = new System.Drawing.Point(574, 120);
      this.buWirtschaftstätigkeit.Name = "buWirtschaftstätigkeit";
      this.buWirtschaftstätigkeit.Size = new System.Drawing.Size(26, 21);
      this.buWirtschaftstätigkeit.TabIndex = 17;
      // 
      // tbWirtschaftstätigkeit
      // 
      this.tbWirtschaftstätigkeit.BackColor = System.Drawing.SystemColors.Window;
      this.tbWirtschaftstätigkeit.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbWirtschaftstätigkeit.Location = new System.Drawing.Point(457, 120);
      this.tbWirtschaftstätigkeit.MaxLength = 9;
      this.tbWirtschaftstätigkeit.MaxValue = 999999999;
      this.tbWirtschaftstätigkeit.MinValue = 0;
      this.tbWirtschaftstätigkeit.Name = "tbWirtschaftstätigkeit";
      this.tbWirtschaftstätigkeit.Size = new System.Drawing.Size(117, 21);
      this.tbWirtschaftstätigkeit.TabIndex = 16;
      this.toolTip.SetToolTip(this.tbWirtschaftstätigkeit, "Code der Wirtschaftstätitgkeit");
      // 
      // lWirtschaftstätigkeit
      // 
      this.lWirtschaftstätigkeit.Location = new System.Drawing.Point(328, 120);
      this.lWirtschaftstätigkeit.Name = "lWirtschaftstätigkeit";
      this.lWirtschaftstätigkeit.Size = new System.Drawing.Size(123, 21);
      this.lWirtschaftstätigkeit.TabIndex = 15;
      this.lWirtschaftstätigkeit.Text = "Wirtschaftszweig";
      this.lWirtschaftstätigkeit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // buQuellensteuer
      // 
      this.buQuellensteuer.Location = new System.Drawing.Point(457, 88);
      this.buQuellensteuer.Name = "buQuellensteuer";
      this.buQuellensteuer.Size = new System.Drawing.Size(143, 23);
      this.buQuellensteuer.TabIndex = 14;
      this.buQuellensteuer.Text = "Quellensteuer";
      this.buQuellensteuer.UseVisualStyleBackColor = true;
      this.buQuellensteuer.Click += new System.EventHandler(this.buQuellensteuer_Click);
      // 
      // LabelUStIDArt
      // 
      this.LabelUStIDArt.BackColor = System.Drawing.SystemColors.Control;
      this.LabelUStIDArt.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.LabelUStIDArt.FormattingEnabled = true;
      this.LabelUStIDArt.ItemHeight = 15;
      this.LabelUStIDArt.Location = new System.Drawing.Point(8, 59);
      this.LabelUStIDArt.Name = "LabelUStIDArt";
      this.LabelUStIDArt.Protected = false;
      this.LabelUStIDArt.Rechtsbündig = false;
      this.LabelUStIDArt.Size = new System.Drawing.Size(108, 15);
      this.LabelUStIDArt.TabIndex = 10;
      this.LabelUStIDArt.SelectedIndexChanged += new System.EventHandler(this.LabelUStIDArt_SelectedIndexChanged);
      // 
      // LabelSteuerNrArt
      // 
      this.LabelSteuerNrArt.BackColor = System.Drawing.SystemColors.Control;
      this.LabelSteuerNrArt.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.LabelSteuerNrArt.FormattingEnabled = true;
      this.LabelSteuerNrArt.ItemHeight = 15;
      this.LabelSteuerNrArt.Location = new System.Drawing.Point(8, 90);
      this.LabelSteuerNrArt.Name = "LabelSteuerNrArt";
      this.LabelSteuerNrArt.Protected = false;
      this.LabelSteuerNrArt.Rechtsbündig = false;
      this.LabelSteuerNrArt.Size = new System.Drawing.Size(108, 15);
      this.LabelSteuerNrArt.TabIndex = 11;
      // 
      // label20
      // 
      this.label20.Location = new System.Drawing.Point(8, 152);
      this.label20.Name = "label20";
      this.label20.Size = new System.Drawing.Size(111, 21);
      this.label20.TabIndex = 7;
      this.label20.Text = "Finanzamt";
      this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // cobWährung
      // 
      this.cobWährung.BackColor = System.Drawing.SystemColors.Window;
      this.cobWährung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cobWährung.ForeColor = System.Drawing.SystemColors.ControlText;
      this.cobWährung.Location = new System.Drawing.Point(137, 24);
      this.cobWährung.Name = "cobWährung";
      this.cobWährung.SelectedID = 0;
      this.cobWährung.Size = new System.Drawing.Size(145, 23);
      this.cobWährung.Sorted = true;
      this.cobWährung.TabIndex = 0;
      // 
      // laWährung
      // 
      this.laWährung.Location = new System.Drawing.Point(8, 24);
      this.laWährung.Name = "laWährung";
      this.laWährung.Size = new System.Drawing.Size(111, 21);
      this.laWährung.TabIndex = 3;
      this.laWährung.Text = "Währung";
      this.laWährung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbUSTID
      // 
      this.tbUSTID.BackColor = System.Drawing.Color.Beige;
      this.tbUSTID.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbUSTID.Location = new System.Drawing.Point(137, 56);
      this.tbUSTID.MaxLength = 32767;
      this.tbUSTID.Name = "tbUSTID";
      this.tbUSTID.Protected = true;
      this.tbUSTID.ReadOnly = true;
      this.tbUSTID.Size = new System.Drawing.Size(144, 21);
      this.tbUSTID.TabIndex = 1;
      this.tbUSTID.TabStop = false;
      // 
      // tbSteuernummer
      // 
      this.tbSteuernummer.BackColor = System.Drawing.Color.Beige;
      this.tbSteuernummer.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbSteuernummer.Location = new System.Drawing.Point(137, 88);
      this.tbSteuernummer.MaxLength = 32767;
      this.tbSteuernummer.Name = "tbSteuernummer";
      this.tbSteuernummer.Protected = true;
      this.tbSteuernummer.ReadOnly = true;
      this.tbSteuernummer.Size = new System.Drawing.Size(144, 21);
      this.tbSteuernummer.TabIndex = 2;
      this.tbSteuernummer.TabStop = false;
      // 
      // tbHandelsregister
      // 
      this.tbHandelsregister.BackColor = System.Drawing.Color.Beige;
      this.tbHandelsregister.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbHandelsregister.Location = new System.Drawing.Point(137, 120);
      this.tbHandelsregister.MaxLength = 32767;
      this.tbHandelsregister.Name = "tbHandelsregister";
      this.tbHandelsregister.Protected = true;
      this.tbHandelsregister.ReadOnly = true;
      this.tbHandelsregister.Size = new System.Drawing.Size(144, 21);
      this.tbHandelsregister.TabIndex = 3;
      this.tbHandelsregister.TabStop = false;
      // 
      // label15
      // 
      this.label15.Location = new System.Drawing.Point(8, 120);
      this.label15.Name = "label15";
      this.label15.Size = new System.Drawing.Size(111, 21);
      this.label15.TabIndex = 5;
      this.label15.Text = "Handelsregister";
      this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // gbZahlung
      // 
      this.gbZahlung.Controls.Add(this.tbGläubigerID);
      this.gbZahlung.Controls.Add(this.lGläubigerID);
      this.gbZahlung.Controls.Add(this.bankverbindungPicker1);
      this.gbZahlung.Controls.Add(this.laBank);
      this.gbZahlung.Dock = System.Windows.Forms.DockStyle.Top;
      this.gbZahlung.Location = new System.Drawing.Point(0, 0);
      this.gbZahlung.Name = "gbZahlung";
      this.gbZahlung.Size = new System.Drawing.Size(608, 87);
      this.gbZahlung.TabIndex = 1;
      this.gbZahlung.TabStop = false;
      this.gbZahlung.Text = " Zahlungsverkehr";
      // 
      // tbGläubigerID
      // 
      this.tbGläubigerID.Location = new System.Drawing.Point(137, 56);
      this.tbGläubigerID.MaxLength = 34;
      this.tbGläubigerID.Name = "tbGläubigerID";
      this.tbGläubigerID.Size = new System.Drawing.Size(248, 21);
      this.tbGläubigerID.TabIndex = 2;
      // 
      // lGläubigerID
      // 
      this.lGläubigerID.Location = new System.Drawing.Point(8, 56);
      this.lGläubigerID.Name = "lGläubigerID";
      this.lGläubigerID.Size = new System.Drawing.Size(111, 21);
      this.lGläubigerID.TabIndex = 1;
      this.lGläubigerID.Text = "Gläubiger ID";
      this.lGläubigerID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // bankverbindungPicker1
      // 
      this.bankverbindungPicker1.CausesValidation = false;
      this.bankverbindungPicker1.GeschäftspartnerHistory = null;
      this.bankverbindungPicker1.Location = new System.Drawing.Point(137, 24);
      this.bankverbindungPicker1.Name = "bankverbindungPicker1";
      this.bankverbindungPicker1.Protected = false;
      this.bankverbindungPicker1.Size = new System.Drawing.Size(463, 21);
      this.bankverbindungPicker1.TabIndex = 0;
      // 
      // laBank
      // 
      this.laBank.Location = new System.Drawing.Point(8, 24);
      this.laBank.Name = "laBank";
      this.laBank.Size = new System.Drawing.Size(111, 21);
      this.laBank.TabIndex = 0;
      this.laBank.Text = "Bankverbindung";
      this.laBank.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tpServer
      // 
      this.tpServer.Controls.Add(this.groupBox8);
      this.tpServer.Controls.Add(this.groupBox7);
      this.tpServer.Controls.Add(this.groupBox6);
      this.tpServer.Controls.Add(this.groupBox2);
      this.tpServer.Location = new System.Drawing.Point(4, 24);
      this.tpServer.Name = "tpServer";
      this.tpServer.Size = new System.Drawing.Size(608, 576);
      this.tpServer.TabIndex = 2;
      this.tpServer.Text = "Server";
      // 
      // groupBox8
      // 
      this.groupBox8.Controls.Add(this.label28);
      this.groupBox8.Controls.Add(this.label24);
      this.groupBox8.Controls.Add(this.label25);
      this.groupBox8.Controls.Add(this.button1);
      this.groupBox8.Controls.Add(this.dateTimePicker1);
      this.groupBox8.Controls.Add(this.label26);
      this.groupBox8.Controls.Add(this.dateTimePicker2);
      this.groupBox8.Controls.Add(this.label27);
      this.groupBox8.Dock = System.Windows.Forms.DockStyle.Top;
      this.groupBox8.Location = new System.Drawing.Point(0, 299);
      this.groupBox8.Name = "groupBox8";
      this.groupBox8.Size = new System.Drawing.Size(608, 166);
      this.groupBox8.TabIndex = 6;
      this.groupBox8.TabStop = false;
      this.groupBox8.Text = " Serverwartung";
      // 
      // label28
      // 
      this.label28.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.label28.Location = new System.Drawing.Point(300, 21);
      this.label28.Name = "label28";
      this.label28.Size = new System.Drawing.Size(300, 145);
      this.label28.TabIndex = 7;
      this.label28.Text = resources.GetString("label28.Text");
      // 
      // label24
      // 
      this.label24.Location = new System.Drawing.Point(8, 50);
      this.label24.Name = "label24";
      this.label24.Size = new System.Drawing.Size(98, 21);
      this.label24.TabIndex = 6;
      this.label24.Text = "Laufzeit";
      this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label25
      // 
      this.label25.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.label25.Enabled = false;
      this.label25.Location = new System.Drawing.Point(112, 51);
      this.label25.Name = "label25";
      this.label25.Size = new System.Drawing.Size(58, 21);
      this.label25.TabIndex = 5;
      this.label25.Text = "00:00";
      this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // button1
      // 
      this.button1.Location = new System.Drawing.Point(190, 50);
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size(100, 21);
      this.button1.TabIndex = 4;
      this.button1.Text = "Ausschalten";
      this.button1.UseVisualStyleBackColor = true;
      this.button1.Click += new System.EventHandler(this.button1_Click);
      // 
      // dateTimePicker1
      // 
      this.dateTimePicker1.CustomFormat = "HH:mm";
      this.dateTimePicker1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dateTimePicker1.Location = new System.Drawing.Point(112, 21);
      this.dateTimePicker1.Name = "dateTimePicker1";
      this.dateTimePicker1.ShowUpDown = true;
      this.dateTimePicker1.Size = new System.Drawing.Size(58, 21);
      this.dateTimePicker1.TabIndex = 0;
      this.dateTimePicker1.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
      this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
      // 
      // label26
      // 
      this.label26.Location = new System.Drawing.Point(176, 20);
      this.label26.Name = "label26";
      this.label26.Size = new System.Drawing.Size(50, 21);
      this.label26.TabIndex = 3;
      this.label26.Text = "Ende";
      this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // dateTimePicker2
      // 
      this.dateTimePicker2.CustomFormat = "HH:mm";
      this.dateTimePicker2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dateTimePicker2.Location = new System.Drawing.Point(232, 20);
      this.dateTimePicker2.Name = "dateTimePicker2";
      this.dateTimePicker2.ShowUpDown = true;
      this.dateTimePicker2.Size = new System.Drawing.Size(58, 21);
      this.dateTimePicker2.TabIndex = 1;
      this.dateTimePicker2.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
      this.dateTimePicker2.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
      // 
      // label27
      // 
      this.label27.Location = new System.Drawing.Point(8, 21);
      this.label27.Name = "label27";
      this.label27.Size = new System.Drawing.Size(98, 21);
      this.label27.TabIndex = 2;
      this.label27.Text = "Start";
      this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // groupBox7
      // 
      this.groupBox7.Controls.Add(this.pfadSuchbutton);
      this.groupBox7.Controls.Add(this.ztbUpdatePfad);
      this.groupBox7.Controls.Add(this.label21);
      this.groupBox7.Dock = System.Windows.Forms.DockStyle.Top;
      this.groupBox7.Location = new System.Drawing.Point(0, 240);
      this.groupBox7.Name = "groupBox7";
      this.groupBox7.Size = new System.Drawing.Size(608, 59);
      this.groupBox7.TabIndex = 5;
      this.groupBox7.TabStop = false;
      this.groupBox7.Text = " Ordner für Updates";
      // 
      // pfadSuchbutton
      // 
      this.pfadSuchbutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.pfadSuchbutton.Image = ((System.Drawing.Image)(resources.GetObject("pfadSuchbutton.Image")));
      this.pfadSuchbutton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.pfadSuchbutton.Location = new System.Drawing.Point(574, 25);
      this.pfadSuchbutton.Name = "pfadSuchbutton";
      this.pfadSuchbutton.Size = new System.Drawing.Size(26, 21);
      this.pfadSuchbutton.TabIndex = 6;
      this.toolTip.SetToolTip(this.pfadSuchbutton, "Leertaste drücken, um den Button zu aktivieren");
      this.pfadSuchbutton.Click += new System.EventHandler(this.pfadSuchbutton_Click);
      // 
      // ztbUpdatePfad
      // 
      this.ztbUpdatePfad.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.ztbUpdatePfad.BackColor = System.Drawing.SystemColors.Window;
      this.ztbUpdatePfad.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ztbUpdatePfad.Location = new System.Drawing.Point(112, 24);
      this.ztbUpdatePfad.MaxLength = 32767;
      this.ztbUpdatePfad.Name = "ztbUpdatePfad";
      this.ztbUpdatePfad.Size = new System.Drawing.Size(462, 21);
      this.ztbUpdatePfad.TabIndex = 5;
      this.ztbUpdatePfad.TextChanged += new System.EventHandler(this.fenvitoTextBox1_TextChanged);
      // 
      // label21
      // 
      this.label21.Location = new System.Drawing.Point(8, 24);
      this.label21.Name = "label21";
      this.label21.Size = new System.Drawing.Size(79, 21);
      this.label21.TabIndex = 3;
      this.label21.Text = "Serverpfad";
      this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // groupBox6
      // 
      this.groupBox6.Controls.Add(this.fenvitoLabel1);
      this.groupBox6.Controls.Add(this.cobSMTP_Auth);
      this.groupBox6.Controls.Add(this.itbSMPT_Port);
      this.groupBox6.Controls.Add(this.tbSMTP_Server);
      this.groupBox6.Controls.Add(this.label18);
      this.groupBox6.Controls.Add(this.label19);
      this.groupBox6.Dock = System.Windows.Forms.DockStyle.Top;
      this.groupBox6.Location = new System.Drawing.Point(0, 152);
      this.groupBox6.Name = "groupBox6";
      this.groupBox6.Size = new System.Drawing.Size(608, 88);
      this.groupBox6.TabIndex = 4;
      this.groupBox6.TabStop = false;
      this.groupBox6.Text = " Postausgangsserver (SMTP)";
      // 
      // fenvitoLabel1
      // 
      this.fenvitoLabel1.Location = new System.Drawing.Point(8, 51);
      this.fenvitoLabel1.Name = "fenvitoLabel1";
      this.fenvitoLabel1.Size = new System.Drawing.Size(98, 21);
      this.fenvitoLabel1.TabIndex = 8;
      this.fenvitoLabel1.Text = "Authentifizierung";
      this.fenvitoLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // cobSMTP_Auth
      // 
      this.cobSMTP_Auth.BackColor = System.Drawing.SystemColors.Window;
      this.cobSMTP_Auth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cobSMTP_Auth.ForeColor = System.Drawing.SystemColors.ControlText;
      this.cobSMTP_Auth.Location = new System.Drawing.Point(112, 51);
      this.cobSMTP_Auth.Name = "cobSMTP_Auth";
      this.cobSMTP_Auth.SelectedID = 0;
      this.cobSMTP_Auth.Size = new System.Drawing.Size(125, 23);
      this.cobSMTP_Auth.TabIndex = 7;
      this.toolTip.SetToolTip(this.cobSMTP_Auth, "SMTP-Auth Modus");
      // 
      // itbSMPT_Port
      // 
      this.itbSMPT_Port.BackColor = System.Drawing.SystemColors.Window;
      this.itbSMPT_Port.ForeColor = System.Drawing.SystemColors.ControlText;
      this.itbSMPT_Port.Location = new System.Drawing.Point(456, 24);
      this.itbSMPT_Port.MaxLength = 5;
      this.itbSMPT_Port.MaxValue = 65535;
      this.itbSMPT_Port.MinValue = 0;
      this.itbSMPT_Port.Name = "itbSMPT_Port";
      this.itbSMPT_Port.Size = new System.Drawing.Size(48, 21);
      this.itbSMPT_Port.TabIndex = 6;
      this.toolTip.SetToolTip(this.itbSMPT_Port, "Port des EMail-Servers");
      // 
      // tbSMTP_Server
      // 
      this.tbSMTP_Server.BackColor = System.Drawing.SystemColors.Window;
      this.tbSMTP_Server.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbSMTP_Server.Location = new System.Drawing.Point(112, 24);
      this.tbSMTP_Server.MaxLength = 32767;
      this.tbSMTP_Server.Name = "tbSMTP_Server";
      this.tbSMTP_Server.Size = new System.Drawing.Size(288, 21);
      this.tbSMTP_Server.TabIndex = 5;
      this.toolTip.SetToolTip(this.tbSMTP_Server, "Netzwerkadresse des EMail-Servers");
      // 
      // label18
      // 
      this.label18.Location = new System.Drawing.Point(8, 24);
      this.label18.Name = "label18";
      this.label18.Size = new System.Drawing.Size(98, 21);
      this.label18.TabIndex = 3;
      this.label18.Text = "Serveradresse";
      this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label19
      // 
      this.label19.Location = new System.Drawing.Point(416, 24);
      this.label19.Name = "label19";
      this.label19.Size = new System.Drawing.Size(34, 21);
      this.label19.TabIndex = 4;
      this.label19.Text = "Port";
      this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.btTestConnection2);
      this.groupBox2.Controls.Add(this.tbName);
      this.groupBox2.Controls.Add(this.label12);
      this.groupBox2.Controls.Add(this.itbPort);
      this.groupBox2.Controls.Add(this.btTestConnection1);
      this.groupBox2.Controls.Add(this.tbBeschreibung);
      this.groupBox2.Controls.Add(this.label11);
      this.groupBox2.Controls.Add(this.cobServerTyp);
      this.groupBox2.Controls.Add(this.tbServerAdresse);
      this.groupBox2.Controls.Add(this.tbDatenbank);
      this.groupBox2.Controls.Add(this.label4);
      this.groupBox2.Controls.Add(this.label3);
      this.groupBox2.Controls.Add(this.label6);
      this.groupBox2.Controls.Add(this.label7);
      this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
      this.groupBox2.Location = new System.Drawing.Point(0, 0);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(608, 152);
      this.groupBox2.TabIndex = 3;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = " Datenbankverbindung";
      // 
      // btTestConnection2
      // 
      this.btTestConnection2.Location = new System.Drawing.Point(512, 56);
      this.btTestConnection2.Name = "btTestConnection2";
      this.btTestConnection2.Size = new System.Drawing.Size(88, 21);
      this.btTestConnection2.TabIndex = 11;
      this.btTestConnection2.Text = "Test  DB";
      this.btTestConnection2.Click += new System.EventHandler(this.btTestConnection2_Click);
      // 
      // tbName
      // 
      this.tbName.BackColor = System.Drawing.SystemColors.Window;
      this.tbName.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbName.Location = new System.Drawing.Point(112, 24);
      this.tbName.MaxLength = 32767;
      this.tbName.Name = "tbName";
      this.tbName.Size = new System.Drawing.Size(288, 21);
      this.tbName.TabIndex = 0;
      this.toolTip.SetToolTip(this.tbName, "Offizieller Name der Datenbank");
      // 
      // label12
      // 
      this.label12.Location = new System.Drawing.Point(8, 24);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(49, 21);
      this.label12.TabIndex = 10;
      this.label12.Text = "Name";
      this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // itbPort
      // 
      this.itbPort.BackColor = System.Drawing.SystemColors.Window;
      this.itbPort.ForeColor = System.Drawing.SystemColors.ControlText;
      this.itbPort.Location = new System.Drawing.Point(456, 56);
      this.itbPort.MaxLength = 5;
      this.itbPort.MaxValue = 65535;
      this.itbPort.MinValue = 0;
      this.itbPort.Name = "itbPort";
      this.itbPort.Size = new System.Drawing.Size(48, 21);
      this.itbPort.TabIndex = 2;
      this.toolTip.SetToolTip(this.itbPort, "Port des Datenbank-Servers");
      // 
      // btTestConnection1
      // 
      this.btTestConnection1.Location = new System.Drawing.Point(512, 24);
      this.btTestConnection1.Name = "btTestConnection1";
      this.btTestConnection1.Size = new System.Drawing.Size(88, 21);
      this.btTestConnection1.TabIndex = 7;
      this.btTestConnection1.Text = "Test  Server";
      this.btTestConnection1.Click += new System.EventHandler(this.btTestConnection1_Click);
      // 
      // tbBeschreibung
      // 
      this.tbBeschreibung.BackColor = System.Drawing.SystemColors.Window;
      this.tbBeschreibung.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbBeschreibung.Location = new System.Drawing.Point(112, 120);
      this.tbBeschreibung.MaxLength = 32767;
      this.tbBeschreibung.Name = "tbBeschreibung";
      this.tbBeschreibung.Size = new System.Drawing.Size(488, 21);
      this.tbBeschreibung.TabIndex = 5;
      // 
      // label11
      // 
      this.label11.Location = new System.Drawing.Point(8, 120);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(87, 21);
      this.label11.TabIndex = 6;
      this.label11.Text = "Beschreibung";
      this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // cobServerTyp
      // 
      this.cobServerTyp.BackColor = System.Drawing.SystemColors.Window;
      this.cobServerTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cobServerTyp.ForeColor = System.Drawing.SystemColors.ControlText;
      this.cobServerTyp.Location = new System.Drawing.Point(456, 88);
      this.cobServerTyp.Name = "cobServerTyp";
      this.cobServerTyp.SelectedID = 0;
      this.cobServerTyp.Size = new System.Drawing.Size(144, 23);
      this.cobServerTyp.TabIndex = 4;
      this.toolTip.SetToolTip(this.cobServerTyp, "Typ des Datenbank-Servers");
      // 
      // tbServerAdresse
      // 
      this.tbServerAdresse.BackColor = System.Drawing.SystemColors.Window;
      this.tbServerAdresse.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbServerAdresse.Location = new System.Drawing.Point(112, 56);
      this.tbServerAdresse.MaxLength = 32767;
      this.tbServerAdresse.Name = "tbServerAdresse";
      this.tbServerAdresse.Size = new System.Drawing.Size(288, 21);
      this.tbServerAdresse.TabIndex = 1;
      this.toolTip.SetToolTip(this.tbServerAdresse, "Netzwerkadresse des Datenbank-Servers");
      // 
      // tbDatenbank
      // 
      this.tbDatenbank.BackColor = System.Drawing.SystemColors.Window;
      this.tbDatenbank.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
      this.tbDatenbank.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbDatenbank.Location = new System.Drawing.Point(112, 88);
      this.tbDatenbank.MaxLength = 32767;
      this.tbDatenbank.Name = "tbDatenbank";
      this.tbDatenbank.Size = new System.Drawing.Size(288, 21);
      this.tbDatenbank.TabIndex = 3;
      this.toolTip.SetToolTip(this.tbDatenbank, "Interner Name der Datenbank");
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point(8, 88);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(79, 21);
      this.label4.TabIndex = 0;
      this.label4.Text = "Datenbank";
      this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(8, 56);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(98, 21);
      this.label3.TabIndex = 0;
      this.label3.Text = "Serveradresse";
      this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label6
      // 
      this.label6.Location = new System.Drawing.Point(416, 56);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(34, 21);
      this.label6.TabIndex = 0;
      this.label6.Text = "Port";
      this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label7
      // 
      this.label7.Location = new System.Drawing.Point(416, 88);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(34, 21);
      this.label7.TabIndex = 0;
      this.label7.Text = "Typ";
      this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // tpDokumente
      // 
      this.tpDokumente.Controls.Add(this.groupBox3);
      this.tpDokumente.Location = new System.Drawing.Point(4, 24);
      this.tpDokumente.Name = "tpDokumente";
      this.tpDokumente.Size = new System.Drawing.Size(608, 576);
      this.tpDokumente.TabIndex = 3;
      this.tpDokumente.Text = "Dokumente";
      // 
      // groupBox3
      // 
      this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox3.Controls.Add(this.panel2);
      this.groupBox3.Location = new System.Drawing.Point(0, 0);
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.Size = new System.Drawing.Size(608, 568);
      this.groupBox3.TabIndex = 4;
      this.groupBox3.TabStop = false;
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.textBox2);
      this.panel2.Controls.Add(this.label9);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel2.Location = new System.Drawing.Point(3, 17);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(602, 548);
      this.panel2.TabIndex = 6;
      // 
      // textBox2
      // 
      this.textBox2.AcceptsReturn = true;
      this.textBox2.AcceptsTab = true;
      this.textBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBox2.BackColor = System.Drawing.SystemColors.Window;
      this.textBox2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
      this.textBox2.ForeColor = System.Drawing.SystemColors.ControlText;
      this.textBox2.Location = new System.Drawing.Point(8, 32);
      this.textBox2.MaxLength = 65000;
      this.textBox2.Multiline = true;
      this.textBox2.Name = "textBox2";
      this.textBox2.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.textBox2.Size = new System.Drawing.Size(592, 507);
      this.textBox2.TabForwardHandling = false;
      this.textBox2.TabIndex = 1;
      // 
      // label9
      // 
      this.label9.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
      this.label9.Location = new System.Drawing.Point(8, 8);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(46, 21);
      this.label9.TabIndex = 3;
      this.label9.Text = "Infotext";
      this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ucSuchpanel
      // 
      this.ucSuchpanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
      this.ucSuchpanel.AutomatischeSuche = true;
      this.ucSuchpanel.Location = new System.Drawing.Point(0, 48);
      this.ucSuchpanel.Name = "ucSuchpanel";
      this.ucSuchpanel.ProtectedSperre = true;
      this.ucSuchpanel.Size = new System.Drawing.Size(394, 606);
      this.ucSuchpanel.SucheBeimStart = true;
      this.ucSuchpanel.TabIndex = 1;
      // 
      // Mandantenverwaltung
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
      this.ClientSize = new System.Drawing.Size(1012, 655);
      this.Controls.Add(this.ucSuchpanel);
      this.Controls.Add(this.tabControl1);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "Mandantenverwaltung";
      this.Text = "Mandantenverwaltung";
      this.Closed += new System.EventHandler(this.Mandantenverwaltung_Closed);
      this.Controls.SetChildIndex(this.buErweitern, 0);
      this.Controls.SetChildIndex(this.buOK, 0);
      this.Controls.SetChildIndex(this.buAbbrechen, 0);
      this.Controls.SetChildIndex(this.tabControl1, 0);
      this.Controls.SetChildIndex(this.ucSuchpanel, 0);
      this.tabControl1.ResumeLayout(false);
      this.tpAllgemein.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.tpFaktura.ResumeLayout(false);
      this.groupBox5.ResumeLayout(false);
      this.groupBox5.PerformLayout();
      this.groupBox4.ResumeLayout(false);
      this.groupBox4.PerformLayout();
      this.gbZahlung.ResumeLayout(false);
      this.gbZahlung.PerformLayout();
      this.tpServer.ResumeLayout(false);
      this.groupBox8.ResumeLayout(false);
      this.groupBox7.ResumeLayout(false);
      this.groupBox7.PerformLayout();
      this.groupBox6.ResumeLayout(false);
      this.groupBox6.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.tpDokumente.ResumeLayout(false);
      this.groupBox3.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion --- Designer Code ---
  }

}

#region Using Directives

using DatabaseLibrary;
using DatabaseLibrary.Base;
using DatabaseLibrary.Benutzereinstellungen;
using DatabaseLibrary.Dal.Schema;
using DatabaseLibrary.JSON;
using DatabaseLibrary.Misc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WindowsControlLibrary;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Base.Helper;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Datawol;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.SpecialControls;
using Fenvito.Dal.Schema;
using CallaTia;
using User = WindowsControlLibrary.Benutzerverwaltung.User;

#endregion Using Directives

namespace WindowsControlLibrary.FenvitoEinrichtung {
    /// <summary>
    /// Klasse für die Einstellungen eines Profils
    /// </summary>
    public class Profile : ILockableDatensatz, IDatabaseRow {
        /// <summary>
        /// Ermittelt das Default-Profil. Muss einmal zwingend existieren.
        /// </summary>
        public static Profile DefaultProfile = new Profile (Convert.ToInt32 (User.Current.Datenbankverbindung.getScalar ("SELECT ProfileID FROM profiles WHERE bProtected=1 ORDER BY 1 LIMIT 1")));

        private ZJson zjBezeichnung;
        private ZJson zjBeschreibung;
        private DB_Connection dbConn;
        private FenvitoColorSet colorSet;
        private FenvitoDataTable zdt;
        private Sprache sprache;

        /// <summary>
        /// Überschreibcache für die evtl. Aufzwingung einer anderen Mandantensprache beim Anmelden in ein Programm
        /// </summary>
        int override_sprachID = -1;

        private User profileUser = null;
        public User User {
            get {
                int? userID = zdt.GetValue (iUserID) as int?;
                if (profileUser is null && userID.HasValue) {
                    profileUser = new User (User.Current, userID.Value, false); // lädt den Benutzer stumm
                }
                return profileUser;
            }
            set {
                profileUser = value;
                zdt[iUserID] = value?.ID;
            }
        }

        private bool modified;
        [FenvitoNonSerialisable]
        public bool Modified => modified;

        public DataRowLocker Datawolocker { get => drlock; set => drlock = value; }

        public FenvitoColorSet FenvitoColorSet {
            get => colorSet ?? (colorSet = new FenvitoColorSet (id));
            set => colorSet = value;
        }

        public DateTime DateCreated {
            get {
                FenvitoDate zd = zdt.GetFenvitoDate ("dateCreated");
                return zd == null ? dbConn.GetDate () : zd.Date;
            }
        }

        public FenvitoDate DateModified => zdt.GetFenvitoDate ("dateModified");

        public Sprache Sprache {
            get => sprache ?? (sprache = new Sprache (MandSprachID));
            set {
                if (value != null) {
                    sprache = value;
                }
            }
        }

        /// <summary>
        /// Datensatzversion für übertragene Datensätze eines Profils mit den Standardtöchtern. Steigt bei jeder Änderung der Übertragstruktur.
        /// </summary>
        public static decimal DatensatzVersion = 1.01M;

        #region Join-Field-Indexe
        private int iAllgText;
        private int iBeschreibung;
        private int iBezeichnung;
        private int iBildID;
        private int id;
        private static int? standard_0 = null;
        private static int? standard_1 = 1;
        private int iDefault;
        private int iRechtschrKommunikation;
        private int iRechtschrBeschreibungen;
        private int iEmailSignatur;
        private int iMandSprachID;
        private int iSearchDelay;
        private int iTaskgröße;
        private int iProtected;
        private int iUserID;
        #endregion Join-Field-Indexe

        /// <summary>
        /// Datenbankverbindung in der das Profil definiert ist.
        /// </summary>
        [FenvitoNonSerialisable]
        public DB_Connection Datenbankverbindung => dbConn;

        [FenvitoNonSerialisable]
        public bool Editiermodus => drlock?.Editiermodus ?? false;

        /// <summary>
        /// Steuert die Anzeige der Hintergrundbilder (Designvorgabe)
        /// 1 = keines / default
        /// </summary>
        public int BackgroundPictureID {
            get {
                int pictID = zdt.GetInt32 (iBildID);
                return pictID >= 0 ? pictID : 1;
            }
            set => zdt[iBildID] = value < 1 ? 1 : value;
        }

        public bool Protected {
            get => zdt.GetBoolean (iProtected);
            set => zdt[iProtected] = value;
        }

        /// <summary>
        /// Gibt an, ob dieses Benutzerprofil das Standardprofil für den Benutzer sein soll wenn er sich anmeldet. Nur wenn <see cref="User"/> gesetzt ist, kann hiermit ein anderes Profil als Standard definiert werden.
        /// </summary>
        public bool Standard {
            get => zdt.GetNullsafeBoolean (iDefault);
            set => zdt[iDefault] = value ? standard_1 : standard_0;
        }

        /// <summary>
        /// Ob Rechtschreibungsprüfung für Kommunikation aktiv ist (Profilvorgabe)
        /// </summary>
        public bool RechtschrKommunikation {
            get => zdt.GetNullsafeBoolean (iRechtschrKommunikation);
            set => zdt[iRechtschrKommunikation] = value;
        }

        /// <summary>
        /// Ob Rechstchreibungsprüfung für Beschreibungen aktiv ist (Profilvorgabe)
        /// </summary>
        public bool RechtschrBeschreibungen {
            get => zdt.GetNullsafeBoolean (iRechtschrBeschreibungen);
            set => zdt[iRechtschrBeschreibungen] = value;
        }

        /// <summary>
        /// ID des Benutzers, dem das Profil gehört
        /// </summary>
        public int? UserID {
            get => zdt.GetValue (iUserID) as int?;
            set {
                zdt[iUserID] = value;
                profileUser = null;
            }
        }

        /// <summary>
        /// ID des Profils
        /// </summary>
        public int ID {
            get => id;
        }

        /// <summary>
        /// Aktuelle Mandantensprache (Profilvorgabe)
        /// </summary>
        public int MandSprachID {
            get {
                if (User != null && profileUser.PrimaryUser && !profileUser.UpdateUser) {
                    if (override_sprachID != -1)
                        return override_sprachID;
                    else
                        return zdt.GetInt32 (iMandSprachID);
                } else {
                    if (Sprache.overrideMandSprachID > 0)
                        return Sprache.overrideMandSprachID;
                    else
                        return zdt.GetInt32 (iMandSprachID);
                }
            }
            set {
                zdt[iMandSprachID] = value;
                sprache = new Sprache (value);
            }
        }

        /// <summary>
        /// Verzögerung in ms für die Schnellsuche (Profilvorgabe)
        /// </summary>
        public int Suchverzögerung {
            get => zdt.GetInt32 (iSearchDelay);
            set => zdt[iSearchDelay] = value.Clamp (0, 3000);
        }

        /// <summary>
        /// Taskgröße für parallele Abfragen über die Datenbank / Verfügbare Threads im Datenbankpool (Profilvorgabe)
        /// </summary>
        public int Taskgröße {
            get => zdt.GetInt32 (iTaskgröße);
            set => zdt[iTaskgröße] = value.Clamp (0, 2);
        }

        /// <summary>
        /// Allgemeiner Text (z.B. wenn als Inspektor bearbeitet) in der Signatur
        /// </summary>
        public string AllgText {
            get => zdt.GetString (iAllgText);
            set => zdt[iAllgText] = value;
        }

        /// <summary>
        /// Beschreibung des Profils
        /// </summary>
        public string Beschreibung {
            get => zjBeschreibung.GetString ();
            set => zjBeschreibung.SetString (value);
        }

        /// <summary>
        /// Bezeichnung des Profils
        /// </summary>
        public string Bezeichnung {
            get => zjBezeichnung.GetString ();
            set => zjBezeichnung.SetString (value);
        }
        /// <summary>
        /// Email-Signatur für Kommunikation (Änderungen E-Mail)
        /// </summary>
        public string EmailSignatur {
            get => zdt.GetString (iEmailSignatur);
            set => zdt[iEmailSignatur] = value;
        }

        [FenvitoNonSerialisable]
        public bool IsNew => id == 0;

        public bool Machine {
            get => false;
            set { }
        }

        /// <summary>
        /// Konstruktor für <see cref="Profile"/>, der einen neuen Profil-Datensatz anlegt
        /// </summary>
        public Profile () {
            dbConn = User.Current.Datenbankverbindung;
            id = 0;
            Load (true);

            zdt.AddRow ();
            zdt[iBildID] = 1;         // kein Hintergrundbild
            zdt[iAllgText] = "";
            zdt[iProtected] = 0;
            zdt["VersionHash"] = 0;
            zdt[iRechtschrKommunikation] = false;
            zdt[iRechtschrBeschreibungen] = false;
            zdt[iMandSprachID] = User.Current.CurrentSprachID;
            zdt[iUserID] = User.Current.ID;
            zdt[iEmailSignatur] = "";
            zdt[iSearchDelay] = 1000;
            zdt[iTaskgröße] = 0;
        }

        public Profile (int ID) {
            dbConn = User.Current.Datenbankverbindung;
            id = ID;
            Load (true);
        }

        public Profile (int ID, User User) : this (ID, User, User is null ? User.Current.Datenbankverbindung : User.Datenbankverbindung) { }

        public Profile (int ID, User User, DB_Connection profileDbc) {
            int userID;
            if (User == null) {
                dbConn = User.Current.Datenbankverbindung;
                userID = ID;
            } else {
                dbConn = User.Datenbankverbindung;
                profileUser = User;
                userID = User.ID;
            }

            // evtl. den Standard suchen
            object o = dbConn.getScalar ("SELECT ProfileID FROM profiles WHERE bDefault=1 AND UserID=" + userID + " LIMIT 1");

            // nichts gefunden? -> Überhaupt irgendeines
            if (o == null) {
                o = dbConn.getScalar ("SELECT ProfileID FROM profiles WHERE UserID=" + userID + " LIMIT 1");
            }

            // nichts gefunden? -> Default
            if (o == null) {
                o = dbConn.getScalar ("SELECT ProfileID FROM profiles WHERE bProtected=1 ORDER BY ProfileID LIMIT 1");
            }

            if (o == null) {
                throw new FenvitoRecordNotFoundException ();
            }

            id = Convert.ToInt32 (o);
            Load (true);

            if (ID == 0) { // Neues Profil
                // Neues Profil mit ID von evtl. 0 für einen neuen Client mit dem Benutzer angelegt
                id = 0;
                zdt = zdt.Clone ();
                zdt["ProfileID"] = null;
                zdt.Reset_IsNew (0);
                zjBeschreibung.Clear ();
                zjBezeichnung.Clear ();
            }
        }

        private void Laden1 () {
            try {
                dbConn.EnableExceptions ();
                zdt = new FenvitoDataTable (dbConn, "profiles", $"SELECT * FROM profiles WHERE ProfileID={id}", null, new string[] { "ProfileID" });

                iBildID = ((DataRecord)zdt).GetOrdinal ("BildID");
                iUserID = ((DataRecord)zdt).GetOrdinal ("UserID");
                iDefault = ((DataRecord)zdt).GetOrdinal ("bDefault");
                iAllgText = ((DataRecord)zdt).GetOrdinal ("aAllgText");
                iProtected = ((DataRecord)zdt).GetOrdinal ("bProtected");
                iSearchDelay = ((DataRecord)zdt).GetOrdinal ("SearchDelay");
                iTaskgröße = ((DataRecord)zdt).GetOrdinal ("eTaskgroesse");
                iBezeichnung = ((DataRecord)zdt).GetOrdinal ("aBezeichnung");
                iMandSprachID = ((DataRecord)zdt).GetOrdinal ("MandSprachID");
                iBeschreibung = ((DataRecord)zdt).GetOrdinal ("aBeschreibung");
                iEmailSignatur = ((DataRecord)zdt).GetOrdinal ("aEmailSignatur");
                iRechtschrKommunikation = ((DataRecord)zdt).GetOrdinal ("bRechtschrKommunikation");
                iRechtschrBeschreibungen = ((DataRecord)zdt).GetOrdinal ("bRechtschrBeschreibungen");
                modified = false;

                drlock = new DataRowLocker (User.Current, "profiles", "ProfileID", id);

                Misc.Rechtschreibung.FürKommunikationAllowed = zdt.GetBoolean (iRechtschrKommunikation);
                Misc.Rechtschreibung.FürBeschreibungenAllowed = zdt.GetBoolean (iRechtschrBeschreibungen);

                if (zdt.RowCount == 0) {
                    zdt.AddRow ();
                    zdt[iMandSprachID] = 1;
                } else {
                    zjBezeichnung.JSON = zdt.GetString (iBezeichnung);
                    zjBeschreibung.JSON = zdt.GetString (iBeschreibung);
                }

                colorSet = new FenvitoColorSet (this);
            } catch (FenvitoRecordNotFoundException) when (id == 0) {
                // Ein neues Profil hat noch keine Zeile: seine Sperre setzt erst Save. Jeder andere Fehler geht an den Aufrufer.
            }
        }

        public void LeaveEditmode () {
            try {
                drlock?.LeaveEditmode ();
                modified = false;
            } catch (Exception ex) {
                FenvitoEvents.Notification (ex);
            }
        }

        public void Load () {
            ISOcode kürzel = User.Current.ISO639_2B;
            zjBezeichnung = new ZJson (kürzel);
            zjBeschreibung = new ZJson (kürzel);
        }

        public void Load (bool Komplett) {
            Load ();
            if (Komplett) {
                Laden1 ();
            }
        }

        private DataRowLocker drlock;

        public bool QueryEditmode () {
            return drlock?.QueryEditmode () ?? false;
        }

        private string QueryMaker (Type TblType, string PIdxName, string KopieID) {
            string tblname = TblType.Name.ToLower ();
            tblname = tblname.Substring (0, tblname.Length - 5);
            string flds = Support.GetFieldNames (TblType).Tuple2String ().Replace ('\'', '`');
            StringBuilder sb = new StringBuilder ("INSERT IGNORE INTO ").Append (tblname).Append (' ').Append (flds).Append (" SELECT");
            if (!string.IsNullOrEmpty (PIdxName)) {
                flds = flds.Replace ("`" + PIdxName + "`", "NULL");
            }
            flds = flds.Replace ("`ProfileID`", KopieID).TrimStart ('(').TrimEnd (')');
            sb.Append (' ').Append (flds).Append (" FROM ").Append (tblname).Append (" WHERE ProfileID=").Append (id.ToString ());
            return sb.ToString ();
        }

        public void Reject () {
            modified = false;
        }

        public void Save () {
            Save (out _);
        }

        #region DS_erstellen
#if !SILVERLIGHT

        /// <summary>
        /// Variablen für DataSetErstellen-Enummeration
        /// </summary>
        [Flags]
        public enum ProfilKats {
            None = 0,
            Signatur = 0x1,
            Farbtabelle = 0x2,
            ListviewcolumnIndices = 0x4,
            ListViewColumnSort = 0x8,
            TabcontrolOrder = 0x10,
            UserEinstellungen = 0x20,
            UserWindows = 0x40,
            All = 0x7F
        }

        /// <summary>
        /// Erstellt ein DataSet für ein Profil
        /// </summary>
        /// <param name="PrfKats">Inhalt der Profildatei festlegen wenn ungleich <see cref="ProfilKats.Signatur"/> | <see cref="ProfilKats.Farbtabelle"/> | <see cref="ProfilKats.ListviewcolumnIndices"/> | <see cref="ProfilKats.ListViewColumnSort"/> | <see cref="ProfilKats.TabcontrolOrder"/> | <see cref="ProfilKats.UserEinstellungen"/> | <see cref="ProfilKats.UserWindows"/>. Dieser erlaubt eine gezielte Übertragung von Profilbestandteilen.</param>
        internal DataSet CreateDataSet (ProfilKats PrfKats) {
            DataSet DS = new DataSet ("Profil");

            DataTable dt = DS.Tables.Add ("Header");
            dt.Columns.Add ("Name");
            dt.Columns.Add ("Username");
            dt.Columns.Add ("ISO639_2B");
            dt.Columns.Add ("Signature");
            dt.Columns.Add ("Description");
            dt.Columns.Add ("GeneralText");
            dt.Columns.Add ("FenvitoAvenueVersion");
            dt.Columns.Add ("BackgroundPictureName");
            dt.Columns.Add ("DatasetVersion", typeof (decimal));
            dt.Columns.Add ("bRechtschrKommunikation", typeof (bool));
            dt.Columns.Add ("bRechtschrBeschreibungen", typeof (bool));
            dt.Columns.Add ("SearchDelay", typeof (int));
            dt.Columns.Add ("eTaskgroesse", typeof (int));
            dt.Columns.Add ("Protected", typeof (bool));
            dt.Columns.Add ("Created", typeof (DateTime));

            DataRow dr;
            dr = dt.NewRow ();
            dr["Name"] = zjBezeichnung.JSON;
            dr["Username"] = User == null ? "" : User.Username;
            dr["FenvitoAvenueVersion"] = User.Current.Mandant.FenvitoFullVersion;
            dr["BackgroundPictureName"] = dbConn.gettext ($"SELECT aName FROM backgroundpict WHERE BildID={BackgroundPictureID}");
            dr["bRechtschrBeschreibungen"] = RechtschrBeschreibungen;
            dr["bRechtschrKommunikation"] = RechtschrKommunikation;
            dr["DatasetVersion"] = DatensatzVersion;
            dr["Description"] = zjBeschreibung.JSON;
            dr["SearchDelay"] = Suchverzögerung;
            dr["eTaskgroesse"] = Taskgröße;
            dr["ISO639_2B"] = Sprache.ISO639_2B;
            dr["Protected"] = Protected;
            dr["Created"] = DateCreated;
            if (PrfKats.HasFlag (ProfilKats.Signatur)) {
                dr["Signature"] = EmailSignatur;
                dr["GeneralText"] = AllgText;
            }
            dt.Rows.Add (dr);

            if (PrfKats.HasFlag (ProfilKats.Farbtabelle)) {
                DataTable ft = DS.Tables.Add ("FT");
                ft.Columns.Add ("ID", typeof (int));
                ft.Columns.Add ("eBezeichnung");
                ft.Columns.Add ("Farbe", typeof (int));

                foreach (eFenvitoColors zc in Enum.GetValues (typeof (eFenvitoColors))) {
                    var c = colorSet[zc];
                    dr = ft.NewRow ();
                    dr[0] = (int)zc;
                    dr[1] = zc.ToString ();
                    dr[2] = c.ToArgb ();
                    ft.Rows.Add (dr);
                }
            }

            if (PrfKats.HasFlag (ProfilKats.ListviewcolumnIndices)) {
                DataTable lvci = DS.Tables.Add ("LVCI");
                lvci.Columns.Add ("Listview");
                lvci.Columns.Add ("Name");
                lvci.Columns.Add ("PhysicalIndex", typeof (int));
                lvci.Columns.Add ("Virtualindex", typeof (int));
                lvci.Columns.Add ("Width", typeof (int));
                lvci.Columns.Add ("Visible", typeof (bool));

                using (var resReader = dbConn.getResultReaderEx ("SELECT lvci.*,lv.aName as LvName "
                        + "FROM listviewcolumnindices lvci "
                        + "JOIN listviews lv ON lvci.ListViewID=lv.ListViewID"
                        + $" WHERE lvci.ProfileID={id}")) {
                    while (resReader.Read ()) {
                        dr = lvci.NewRow ();
                        dr[0] = resReader.GetString ("LvName");
                        dr[1] = resReader.GetString ("aName");
                        dr[2] = resReader.GetInt32 ("PhysicalIndex");
                        dr[3] = resReader.GetInt32 ("Virtualindex");
                        dr[4] = resReader.GetInt32 ("Width");
                        dr[5] = resReader.GetBoolean ("bVisible");
                        lvci.Rows.Add (dr);
                    }
                }
            }

            if (PrfKats.HasFlag (ProfilKats.ListViewColumnSort)) {
                DataTable lvsort = DS.Tables.Add ("LVCS");
                lvsort.Columns.Add ("Listview");
                lvsort.Columns.Add ("SortColumnIdx", typeof (int));
                lvsort.Columns.Add ("Asc", typeof (bool));

                using (var resReader = dbConn.getResultReaderEx ("SELECT lvcs.*,lv.aName FROM listviewcolumnsort lvcs "
                        + "JOIN listviews lv ON lvcs.ListViewID=lv.ListViewID"
                        + $" WHERE lvcs.ProfileID={id}")) {
                    while (resReader.Read ()) {
                        dr = lvsort.NewRow ();
                        dr[0] = resReader.GetString ("aName");
                        dr[1] = resReader.GetInt32 ("SortColumnIdx");
                        dr[2] = resReader.GetBoolean ("bAsc");
                        lvsort.Rows.Add (dr);
                    }
                }
            }

            if (PrfKats.HasFlag (ProfilKats.TabcontrolOrder)) {
                DataTable TCOord = DS.Tables.Add ("TCO");
                TCOord.Columns.Add ("TabControlGuid");
                TCOord.Columns.Add ("TabIndex", typeof (int));
                TCOord.Columns.Add ("TabPage");

                using (var resReader = dbConn.getResultReaderEx ($"SELECT * FROM tabcontrolorder WHERE ProfileID={id}")) {
                    while (resReader.Read ()) {
                        dr = TCOord.NewRow ();
                        dr[0] = resReader.GetString ("aTabControlGuid");
                        dr[1] = resReader.GetInt32 ("Tabindex");
                        dr[2] = resReader.GetString ("aTabPage");
                        TCOord.Rows.Add (dr);
                    }
                }
            }

            if (PrfKats.HasFlag (ProfilKats.UserEinstellungen)) {
                DataTable UE = DS.Tables.Add ("UE");
                UE.Columns.Add ("Modul");
                UE.Columns.Add ("Key");
                UE.Columns.Add ("Value", typeof (long));

                using (var resReader = dbConn.getResultReaderEx ("SELECT ue.Value,pm.aModul,sk.aKey FROM usereinstellungen ue "
                        + "JOIN programmmodul pm ON ue.ProgrammModulID=pm.ProgrammModulID "
                        + "JOIN settingskey sk ON ue.SettingsKeyID=sk.SettingsKeyID"
                        + $" WHERE ue.ProfileID={id}")) {
                    while (resReader.Read ()) {
                        dr = UE.NewRow ();
                        dr[0] = resReader.GetString ("aModul");
                        dr[1] = resReader.GetString ("aKey");
                        dr[2] = resReader.GetInt64 ("Value");
                        UE.Rows.Add (dr);
                    }
                }
            }

            if (PrfKats.HasFlag (ProfilKats.UserWindows)) {
                DataTable uw = DS.Tables.Add ("UW");
                uw.Columns.Add ("ProgrammModul");
                uw.Columns.Add ("SuchDialog", typeof (int));
                uw.Columns.Add ("XPos", typeof (int));
                uw.Columns.Add ("YPos", typeof (int));
                uw.Columns.Add ("Width", typeof (int));
                uw.Columns.Add ("Height", typeof (int));
                uw.Columns.Add ("WindowState", typeof (int));

                using (var resReader = dbConn.getResultReaderEx ("SELECT uw.*,pm.aModul FROM userwindows uw JOIN programmmodul pm ON uw.ProgrammModulID=pm.ProgrammModulID WHERE"
                        + $" uw.ProfileID={id}")) {
                    while (resReader.Read ()) {
                        dr = uw.NewRow ();
                        dr[0] = resReader.GetString ("aModul");
                        dr[1] = resReader.GetInt32 ("SuchDialog");
                        dr[2] = resReader.GetInt32 ("XPos");
                        dr[3] = resReader.GetInt32 ("YPos");
                        dr[4] = resReader.GetInt32 ("Width");
                        dr[5] = resReader.GetInt32 ("Height");
                        dr[6] = resReader.GetInt32 ("WindowState");
                        uw.Rows.Add (dr);
                    }
                }
            }

            return DS;
        }

        /// <summary>
        /// Speichert ein Profil als XML-Datei
        /// </summary>
        /// <param name="PrfKats">Inhalt der Profildatei</param>
        public void DataSet_erstellen (ProfilKats PrfKats) {

            using (SaveFileDialog newsaveDialog = new SaveFileDialog ()) {
                newsaveDialog.DefaultExt = "profil.xml";
                newsaveDialog.Filter = "Profildateien (*.profil.xml)|*.profil.xml|Alle Dateien (*.*)|*.*";
                if (newsaveDialog.ShowDialog (WindowsControlLibrary.Base.FenvitoBaseForm4.MainWindow) == DialogResult.OK) {
                    var dataSet = CreateDataSet (PrfKats);
                    try {
                        dataSet.WriteXml (newsaveDialog.FileName, XmlWriteMode.WriteSchema);
                    } catch { }
                }
            }
        }
#endif
        #endregion DS_erstellen

        #region Copy

        /// <summary>
        /// Kopiert ein Profil mit allen Einstellungen
        /// </summary>
        /// <returns></returns>
        public Profile Copy () {
            var neu = new Profile {
                Standard = false,
                Protected = false,
                UserID = UserID,
                Machine = Machine,
                Bezeichnung = Bezeichnung,
                Beschreibung = Beschreibung,
                MandSprachID = MandSprachID,
                RechtschrKommunikation = RechtschrKommunikation,
                RechtschrBeschreibungen = RechtschrBeschreibungen,
                EmailSignatur = EmailSignatur,
                AllgText = AllgText,
                BackgroundPictureID = BackgroundPictureID,
                Suchverzögerung = Suchverzögerung,
                Taskgröße = Taskgröße
            };

            neu.Save ();
            neu.LeaveEditmode ();
            string KopieID = neu.ID.ToString ();

            dbConn.nonquery (QueryMaker (typeof (ListviewcolumnindicesTable), null, KopieID));
            dbConn.nonquery (QueryMaker (typeof (ListviewcolumnsortTable), null, KopieID));
            dbConn.nonquery (QueryMaker (typeof (UsereinstellungenTable), null, KopieID));
            dbConn.nonquery (QueryMaker (typeof (TabcontrolorderTable), null, KopieID));
            dbConn.nonquery (QueryMaker (typeof (UserwindowsTable), null, KopieID));
            dbConn.nonquery (QueryMaker (typeof (FarbtabelleTable), (new FarbtabelleTable ("a")).FarbID.ColumnName, KopieID));

            return new Profile (neu.id);
        }
        #endregion Copy

        public void Delete () {
            if (id > 0) {
                if (UserID != null) {
                    int mainid = Convert.ToInt32 (dbConn.getScalar ("SELECT ProfileID FROM profiles WHERE bDefault=1 AND UserID=" + UserID));
                    if (mainid == id || mainid == 1000) {
                        throw new InvalidOperationException (Globalization.Sprachtools.Translate ("Das Standard-Profil kann nicht gelöscht werden."));
                    }
                }
                QueryEditmode ();
                dbConn.nonquery ($"DELETE FROM profiles WHERE ProfileID={id}");
                drlock = null;
                modified = false;
            }
        }

        #region Hülfsroutinen

        public static bool UserExists (int? UserID) {
            if (UserID == null) return false;
            int found = Convert.ToInt32 (User.Current.Datenbankverbindung.getScalar ($"SELECT UserID FROM user WHERE UserID={UserID.Value}"));
            return found != 0;
        }
        #endregion

        public int SprachCheck (WarteWin WW, Lizenz MainLizenz) {
            // Hat der Mandant noch freie Sprachlizenzen?
            string fltr = Sprache.overrideMandSprachTerm;
            if (string.IsNullOrEmpty (fltr)) {
                fltr = Sprache.CSVkürzel;
            }
            fltr = string.IsNullOrEmpty (fltr) ? "" : " AND aSprache<>" + DbTools.ValueToDBValue (fltr);
            var AktiveSprachen = Lizenzen.dbc.getSingleColumn_Raw ("SELECT aSprache FROM aktive_lizenzen_v4 WHERE LizenzCode=0" + fltr + " AND " + Lizenzen.AliveCondition () + " GROUP BY aSprache HAVING TRIM(aSprache)<>''");

            int lic = Lizenzen.GetLicenseCount (LizenzTyp.SpracheZusatzSprache_e453216);
            int tln = Lizenzen.Get_LicCount (MainLizenz, Lizenzen.GetFeatureID (LizenzTyp.SpracheZusatzSprache_e453216));
            if (Math.Min (lic, tln) >= AktiveSprachen.Count) {
                // Kontrolle der Sprachvorgabe gerastert und wird übernommen
                override_sprachID = Sprache.overrideMandSprachID;
                profileUser.Datenbankverbindung.UpdateValues ("dbverbindungen", "ConnID=" + profileUser.VerbindungsID, new Parameter ("MandantenspracheID", zdt.GetInt32 (iMandSprachID)));
                return 0;
            }

            List<string> iso = new List<string> ();
            List<string> liso = new List<string> ();
            foreach (string s in AktiveSprachen) {
                if (s.Contains ("-") || s.Length == 2) {
                    liso.Add (s);
                } else {
                    iso.Add (s);
                }
            }

            string strICU = liso.Tuple2String ();
            string strISO = iso.Tuple2String ();
            strISO = string.IsNullOrEmpty (strISO) ? "" : "ms.ISO639_2B IN" + strISO;
            strICU = string.IsNullOrEmpty (strICU) ? "" : "ms.aCultureName IN" + strICU;
            if (strICU != "" && strISO != "") strISO += " OR ";
            // alle noch zugänglichen Sprachen
            var zdtSpr = new FenvitoDataTable (dbConn, "SELECT * FROM mandantensprache ms WHERE " + strISO + strICU);
            var neuerUserKuerzel = User.ISO639_2B.ToString ();
            var cursp = new Sprache (zdtSpr.Locate ("ISO639_2B", neuerUserKuerzel)
                    ? zdtSpr.GetInt32 ("MandantenspracheID")
                    : Convert.ToInt32 (dbConn.getScalar ($"SELECT msp.MandantenspracheID FROM mandantensprache msp JOIN sprache sp ON msp.SprachID=sp.glSprachID WHERE sp.ISO639_2B="+DbTools.ValueToDBValue(neuerUserKuerzel))));

            string voreinst_aktuell = new ZJson(new ISOcode( neuerUserKuerzel), dbConn.gettext ($"SELECT aBezeichnung FROM mandantensprache WHERE MandantenspracheID={zdt.GetString(iMandSprachID)}")).ToString ();

            string txt = Sprachtools.Translate ("Die maximale Anzahl an lizenzierten Benutzersprachen ist zur Zeit erreicht.\r\nIhre voreingestellte Sprache '{0}' steht somit aktuell nicht zur Verfügung.");
            try {
                txt = cursp.GetSprachString (txt, voreinst_aktuell);
            } catch { }

            if (zdtSpr.RowCount == 0) {
                WW.Hide ();
                using (KeineFreieSpracheForm kfsf = new KeineFreieSpracheForm ()) {
                    kfsf.Text = Sprachtools.S_Achtung;
                    kfsf.lbPlatzhalter.Text = txt;
                    kfsf.ShowDialog (WindowsControlLibrary.Base.FenvitoBaseForm4.MainWindow);
                }
                return -1;
            } else if (zdtSpr.RowCount == 1) {
                zdtSpr.First ();
                string str_2 = Sprachtools.Translate ("Möchten Sie daher zwischenzeitlich die verfügbare Sprache '{0}' verwenden?\r\n\r\nMit 'Nein' wird das Programm beendet!");
                try {
                    str_2 = cursp.GetSprachString (str_2, new ZJson(new ISOcode( neuerUserKuerzel), ((DataRecordEx)zdtSpr).GetString ("aBezeichnung")).GetString());
                } catch { }
                WW.Hide ();
                if (MessageBox.Show (Application.OpenForms[0], txt + "\r\n\r\n" + str_2,
                        cursp.GetSprachString ("Sprachauswahl"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    // eine gefunden, die immerhin die zugängliche ist
                    override_sprachID = ((DataRecordEx)zdtSpr).GetInt32 ("MandantenspracheID");
                    Sprache.overrideMandSprachID = override_sprachID;
                    Sprache.overrideMandSprachTerm = string.IsNullOrEmpty(((DataRecordEx)zdtSpr).GetString ("aCultureName")) ? ((DataRecordEx)zdtSpr).GetString ("ISO639_2B") : ((DataRecordEx)zdtSpr).GetString ("aCultureName");
                } else {
                    return -1;
                }
            } else {
                // 2..5 Sprachen zur Wahl:
                using (SprachwahlDlg swd = new SprachwahlDlg ()) {
                    try {
                        Sprachtools.ControlÜbersetzen (swd, cursp);
                    } catch { }
                    swd.label1.Text = txt;
                    zdtSpr.First ();
                    while (!zdtSpr.EOF) {
                        int mandspid = ((DataRecordEx)zdtSpr).GetInt32 ("MandantenspracheID");
                        string spr = new ZJson(User.ISO639_2B, ((DataRecordEx)zdtSpr).GetString ("aBezeichnung")).GetString();

                        switch (zdtSpr.Cursor) {
                            case 0:
                                swd.radioButton1.Tag = mandspid;
                                swd.radioButton1.Text = spr;
                                swd.radioButton1.Visible = true;
                                break;
                            case 1:
                                swd.radioButton2.Tag = mandspid;
                                swd.radioButton2.Text = spr;
                                swd.radioButton2.Visible = true;
                                break;
                            case 2:
                                swd.radioButton3.Tag = mandspid;
                                swd.radioButton3.Text = spr;
                                swd.radioButton3.Visible = true;
                                break;
                            case 3:
                                swd.radioButton4.Tag = mandspid;
                                swd.radioButton4.Text = spr;
                                swd.radioButton4.Visible = true;
                                break;
                            case 4:
                                swd.radioButton5.Tag = mandspid;
                                swd.radioButton5.Text = spr;
                                swd.radioButton5.Visible = true;
                                break;
                        }
                        if (zdtSpr.Cursor > 4) break;
                        zdtSpr.Next ();
                    }
                    WW.Hide ();
                    if (swd.ShowDialog (Application.OpenForms[0]) == DialogResult.OK) {
                        override_sprachID = swd.SpracheID;
                        zdtSpr.Locate ("MandantenspracheID", override_sprachID.ToString ());
                        Sprache.overrideMandSprachID = override_sprachID;
                        Sprache.overrideMandSprachTerm = string.IsNullOrEmpty (((DataRecordEx)zdtSpr).GetString ("aCultureName")) ? ((DataRecordEx)zdtSpr).GetString ("ISO639_2B") : ((DataRecordEx)zdtSpr).GetString ("aCultureName");
                    } else {
                        return -1;
                    }
                }
            }
            return 1;
        }

        public void SetModified () {
            if (!modified) {
                modified = true;
                if (drlock?.Editiermodus ?? false) {
                    drlock.Modify (true);
                }
            }
        }

        public void Save (out int OldID) {
            if (!IsNew && !Editiermodus) {
                throw new FenvitoIllegalOperationException (Sprachtools.Translate ("Der Datensatz war nicht im Editiermodus."));
            }
            string borSt = zjBezeichnung.JSON;
            if (borSt != zdt.GetString (iBezeichnung)) zdt[iBezeichnung] = borSt;
            borSt = zjBeschreibung.JSON;
            if (borSt != zdt.GetString (iBeschreibung)) zdt[iBeschreibung] = borSt;

            if (Standard) {
                // Anderes (aktuell als Standard geführtes Profil) des Benutzers bestimmen, um es nicht mehr als Standard zu führen
                if (UserID is null) {
                    OldID = 0;      // Behelfsmässig für unbekannte Benutzer/Gruppen.
                    Standard = false;
                } else {
                    OldID = Convert.ToInt32 (dbConn.getScalar ($"SELECT ProfileID FROM profiles WHERE bDefault=1 AND UserID={UserID} AND ProfileID<>{id}"));
                    if (OldID != 0) {
                        dbConn.nonquery ($"UPDATE profiles SET bDefault=NULL,VersionHash=VersionHash+0x1000000 WHERE ProfileID={OldID}");     // Unabhängig vom Datenbanktrigger eine neue HashVersion hinzufügen
                    }
                }
            } else {
                OldID = 0;
            }

            if (zdt.IsNew ()) {
                zdt["dateCreated"] = dbConn.GetDate ();
            } else if (zdt.IsTableModified ()) {
                zdt["dateModified"] = dbConn.GetDate ();
            }
            zdt.Update ();
            if (id == 0) {
                id = zdt.GetInt32 ("ProfileID");
                drlock = new DataRowLocker (User.Current, "profiles", "ProfileID", id); // Das wird erst hier gesetzt!
                drlock.QueryEditmode ();
            }
            if (colorSet == null) {
                FenvitoColorSet.Delete (this);
            } else {
                colorSet.Save ();
            }
            modified = false;
        }

        #region Import

        internal static Profile CreateFromDataSet (DataSet DS, ProfilKats PrfKats, bool Merge) {
            var dbConn = User.Current.Datenbankverbindung;      // im Kontext des gegenwärtigen Mitarbeiters importieren
            IDbTransaction transaction = null;
            try {
                transaction = dbConn.BeginTransaction ();
                // Profil bestimmen (neues Profil, oder evtl. vorhandenes Profil des anmeldenden Benutzers überschreiben/mergen siehe Import).
                Profile currentprofile;
                if (Merge) {
                    currentprofile = User.Current.Profile;
                    if (!currentprofile.Editiermodus) {
                        currentprofile.QueryEditmode ();
                    }
                } else {
                    currentprofile = new Profile ();
                    currentprofile.Save ();
                }

                #region Header
                int i = DS.Tables.IndexOf ("Header");
                if (i == -1) {
                    throw new ApplicationException ("Fehlender Header");
                }

                DataRow dr = DS.Tables[i].Rows[0];
                if ((decimal)dr["DatasetVersion"] != DatensatzVersion)
                    throw new ApplicationException ("Falsche DatensatzVersion");
                currentprofile.zdt["dateCreated"] = (DateTime)dr["Created"];

                currentprofile.zjBezeichnung.JSON = dr["Name"].ToString ();
                currentprofile.zjBeschreibung.JSON = dr["Description"].ToString ();
                currentprofile.Suchverzögerung = (int)dr["SearchDelay"];

                currentprofile.Standard = false;
                if (PrfKats.HasFlag (ProfilKats.Signatur)) {
                    currentprofile.AllgText = dr["GeneralText"].ToString ();
                    currentprofile.EmailSignatur = dr["Signature"].ToString ();
                }

                currentprofile.MandSprachID = Convert.ToInt32 (dbConn.getScalar ("SELECT MandantenspracheID FROM mandantensprache ms JOIN sprache sp ON ms.SprachID=sp.glSprachID WHERE sp.ISO639_2B=" + dr["ISO639_2B"].ToString ().ValueToDBValue ()));

                ZJson backpic = new ZJson(User.Current.ISO639_2B);
                backpic.JSON = dr["BackgroundPictureName"].ToString ();
                StringBuilder sb = new StringBuilder ("SELECT BildID FROM backgroundpict WHERE ");
                int c = backpic.JsonDict.Keys.Count;
                foreach (string key in backpic.JsonDict.Keys) {
                    sb.Append ("aName LIKE '%\"").Append (key.Replace ("\\", "\\\\").Replace ("'", "''")).Append ("\":").Append ($"{(backpic.GetString (key)).ValueToDBValue ()}".Replace ("'", "\""));
                    sb.Append ((c = --c) > 0 ? "%' OR " : "%'");
                }
                sb.Append (" LIMIT 1");
                currentprofile.BackgroundPictureID = Convert.ToInt32 (dbConn.getScalar (sb.ToString ()));
                #endregion Header

                #region Farbtabelle FT
                try {
                    i = DS.Tables.IndexOf ("FT");
                    if (i > -1 && PrfKats.HasFlag (ProfilKats.Farbtabelle)) {
                        // Merge bedeutet immer überschreiben
                        DataTable FT = DS.Tables[i];
                        currentprofile.colorSet = new FenvitoColorSet (currentprofile);
                        foreach (DataRow r in FT.Rows) {
                            int col = (int)r["Farbe"] | unchecked((int)0xff000000);
                            eFenvitoColors id = (eFenvitoColors)(int)r["ID"];
                            currentprofile.colorSet[id] = Color.FromArgb (col);
                        }
                    }
                } catch { }
                #endregion Farbtabelle FT

                #region ListViewColumnIndices LVCI
                Dictionary<string, int> LvIdent = new Dictionary<string, int> { };
                List<string> lstr_sql = new List<string> { };
                List<int> lst_LV = new List<int> { };

                try {
                    i = DS.Tables.IndexOf ("LVCI");
                    if (i > -1 && PrfKats.HasFlag (ProfilKats.ListviewcolumnIndices)) {
                        DataTable LVCI = DS.Tables[i];

                        FenvitoDataTable zdtLVCI = new FenvitoDataTable (dbConn, "listviewcolumnindices", "SELECT * FROM listviewcolumnindices WHERE FALSE", null, new string[] { "ListViewID" }) {
                            AutoInc = false
                        };

                        lst_LV = new List<int> { };

                        foreach (DataRow d in LVCI.Rows) {
                            zdtLVCI.AddRow ();
                            string lvstr = d["Listview"].ToString ();
                            if (!LvIdent.TryGetValue (lvstr, out i)) {
                                // holen der LvID für den entsprechenden LvNamen
                                i = Convert.ToInt32 (dbConn.getScalar ("SELECT ListViewID FROM listviews WHERE aName=" + lvstr.ValueToDBValue ()));
                                if (i == 0) {
                                    // hinzufügen in die Tab
                                    i = dbConn.InsertValues_ID ("listviews", new Parameter ("aName", lvstr));
                                }
                                LvIdent.Add (lvstr, i);
                            }
                            if (!lst_LV.Contains (i)) {
                                lst_LV.Add (i);
                            }

                            zdtLVCI["ProfileID"] = currentprofile.id;
                            zdtLVCI["ListViewID"] = i;
                            zdtLVCI["PhysicalIndex"] = (int)d["PhysicalIndex"];
                            zdtLVCI["Virtualindex"] = (int)d["Virtualindex"];
                            zdtLVCI["bVisible"] = (bool)d["Visible"];
                            zdtLVCI["aName"] = d["Name"].ToString ();
                            zdtLVCI["Width"] = (int)d["Width"];
                        }

                        if (Merge && lst_LV.Count > 0) {
                            dbConn.nonquery ($"DELETE FROM listviewcolumnindices WHERE ProfileID={currentprofile.id} AND ListViewID IN{lst_LV.Tuple2String ()}");
                        }
                        zdtLVCI.Update ();
                    }
                } catch { }
                #endregion ListViewColumnIndices LVCI

                #region ListViewColumnSort LVCS
                try {
                    i = DS.Tables.IndexOf ("LVCS");
                    if (i > -1 && PrfKats.HasFlag (ProfilKats.ListViewColumnSort)) {
                        DataTable LVCI = DS.Tables[i];

                        FenvitoDataTable zdtLVCS = new FenvitoDataTable (dbConn, "listviewcolumnsort", "SELECT * FROM listviewcolumnsort WHERE FALSE", null, new string[] { "ListViewID" }) {
                            AutoInc = false
                        };

                        lst_LV.Clear ();
                        foreach (DataRow d in LVCI.Rows) {
                            zdtLVCS.AddRow ();
                            string lvstr = d["Listview"].ToString ();
                            if (!LvIdent.TryGetValue (lvstr, out i)) {
                                // holen der LvID für den entsprechenden LvNamen
                                i = Convert.ToInt32 (dbConn.getScalar ("SELECT ListViewID FROM listviews WHERE aName=" + lvstr.ValueToDBValue ()));
                                if (i == 0) {
                                    // hinzufügen in die Tab
                                    i = dbConn.InsertValues_ID ("listviews", new Parameter ("aName", lvstr));
                                }
                                LvIdent.Add (lvstr, i);
                            }
                            if (!lst_LV.Contains (i)) {
                                lst_LV.Add (i);
                            }

                            zdtLVCS["ProfileID"] = currentprofile.id;
                            zdtLVCS["ListViewID"] = i;
                            zdtLVCS["SortColumnIdx"] = (int)d["SortColumnIdx"];
                            zdtLVCS["bAsc"] = (bool)d["Asc"];
                        }

                        if (Merge && lst_LV.Count > 0) {
                            dbConn.nonquery ($"DELETE FROM listviewcolumnsort WHERE ProfileID={currentprofile.id} AND ListViewID IN{lst_LV.Tuple2String ()}");
                        }
                        zdtLVCS.Update ();

                    }
                } catch { }
                #endregion ListViewColumnSort LVCS

                #region TabcontrolOrder TCO
                try {
                    i = DS.Tables.IndexOf ("TCO");
                    if (i > -1 && PrfKats.HasFlag (ProfilKats.TabcontrolOrder)) {
                        DataTable TCO = DS.Tables[i];

                        FenvitoDataTable zdtTCO = new FenvitoDataTable (dbConn, "tabcontrolorder", "SELECT * FROM tabcontrolorder WHERE FALSE", null, new string[] { "aTabControlGuid" }) {
                            AutoInc = false
                        };

                        lstr_sql.Clear ();
                        foreach (DataRow d in TCO.Rows) {
                            string key = d["TabControlGuid"].ToString ();
                            if (!lstr_sql.Contains (key)) {
                                lstr_sql.Add (key);
                            }
                            zdtTCO.AddRow ();
                            zdtTCO["ProfileID"] = currentprofile.id;
                            zdtTCO["aTabControlGuid"] = key;
                            zdtTCO["aTabPage"] = d["TabPage"].ToString ();
                            zdtTCO["Tabindex"] = (int)d["TabIndex"];
                        }

                        if (Merge && lstr_sql.Count > 0) {
                            dbConn.nonquery ("DELETE FROM tabcontrolorder WHERE ProfileID=" + currentprofile.id.ToString () + " AND aTabControlGuid IN" + lstr_sql.Tuple2String ());
                        }
                        zdtTCO.Update ();
                    }
                } catch { }
                #endregion TabcontrolOrder TCO

                #region UserEinstellungen UE
                LvIdent.Clear ();
                try {
                    i = DS.Tables.IndexOf ("UE");
                    if (i > -1 && PrfKats.HasFlag (ProfilKats.UserEinstellungen)) {
                        DataTable UE = DS.Tables[i];
                        string flt = Merge ? "ProfileID=" + currentprofile.id.ToString () : "FALSE";

                        FenvitoDataTable zdtUE = new FenvitoDataTable (dbConn, "usereinstellungen", "SELECT * FROM usereinstellungen WHERE " + flt, null, new string[] { "ProfileID", "SettingsKeyID", "ProgrammModulID" }) {
                            AutoInc = false
                        };

                        Dictionary<string, int> SettingsLookup = new Dictionary<string, int> ();
                        foreach (DataRow d in UE.Rows) {
                            string pmb = d["Modul"].ToString ();
                            if (!LvIdent.TryGetValue (pmb, out i)) {
                                // holen der ModuleID
                                i = Convert.ToInt32 (dbConn.getScalar ("SELECT ProgrammModulID FROM programmmodul WHERE aModul=" + pmb.ValueToDBValue ()));
                                if (i == 0) {
                                    // hinzufügen in die Tab
                                    i = dbConn.InsertValues_ID ("programmmodul", new Parameter ("aModul", pmb));
                                }
                                LvIdent.Add (pmb, i);
                            }
                            string pms = d["Key"].ToString ();
                            int pmsi;
                            if (!SettingsLookup.TryGetValue (pms, out pmsi)) {
                                // holen der SettingsKeyID
                                pmsi = Convert.ToInt32 (dbConn.getScalar ("SELECT SettingsKeyID FROM settingskey WHERE aKey=" + pms.ValueToDBValue ()));
                                if (pmsi == 0) {
                                    // hinzufügen in die Tab
                                    pmsi = dbConn.InsertValues_ID ("settingskey", new Parameter ("aKey", pms));
                                }
                                SettingsLookup.Add (pms, pmsi);
                            }
                            if ((!Merge) || (Merge && !zdtUE.LocateEx (new string[] { "ProgrammModulID", "SettingsKeyID" }, new string[] { i.ToString (), pmsi.ToString () })))
                                zdtUE.AddRow ();
                            zdtUE["ProfileID"] = currentprofile.id;
                            zdtUE["SettingsKeyID"] = pmsi;
                            zdtUE["ProgrammModulID"] = i;
                            zdtUE["Value"] = (long)d["Value"];
                        }
                        zdtUE.Update ();
                    }
                } catch { }
                #endregion UserEinstellungen UE

                #region UserWindows UW
                try {
                    i = DS.Tables.IndexOf ("UW");
                    if (i > -1 && PrfKats.HasFlag (ProfilKats.UserWindows)) {
                        DataTable UW = DS.Tables[i];
                        string flt = Merge ? "ProfileID=" + currentprofile.id.ToString () : "FALSE";

                        FenvitoDataTable zdtUW = new FenvitoDataTable (dbConn, "userwindows", "SELECT * FROM userwindows WHERE " + flt, null, new string[] { "ProfileID", "ProgrammModulID", "SuchDialog" }) {
                            AutoInc = false
                        };

                        foreach (DataRow d in UW.Rows) {
                            string pmb = d["ProgrammModul"].ToString ();
                            if (!LvIdent.TryGetValue (pmb, out i)) {
                                // holen der ModuleID
                                i = Convert.ToInt32 (dbConn.getScalar ("SELECT ProgrammModulID FROM programmmodul WHERE aModul=" + pmb.ValueToDBValue ()));
                                if (i == 0) {
                                    // hinzufügen in die Tab
                                    i = dbConn.InsertValues_ID ("programmmodul", new Parameter ("aModul", pmb));
                                }
                                LvIdent.Add (pmb, i);
                            }
                            if ((!Merge) || (Merge && !zdtUW.LocateEx (new string[] { "ProgrammModulID", "SuchDialog" }, new string[] { i.ToString (), d["SuchDialog"].ToString () })))
                                zdtUW.AddRow ();
                            zdtUW["ProfileID"] = currentprofile.id;
                            zdtUW["ProgrammModulID"] = i;
                            zdtUW["XPos"] = (int)d["XPos"];
                            zdtUW["YPos"] = (int)d["YPos"];
                            zdtUW["Width"] = (int)d["Width"];
                            zdtUW["Height"] = (int)d["Height"];
                            zdtUW["SuchDialog"] = (int)d["SuchDialog"];
                            zdtUW["WindowState"] = (int)d["WindowState"];
                        }
                        zdtUW.Update ();
                    }
                } catch { }
                #endregion UserWindows UW

                currentprofile.Save ();
                currentprofile.LeaveEditmode ();
                transaction.Commit ();
                return currentprofile;
            } catch {
                transaction?.Rollback ();
                throw;
            }
        }
        #endregion Import
    }
}

/*
 * Loads, stores and searches the records of the "mandanten" table. MandantList.Connect picks
 * server, port and database either from the current user's registry key (initial login) or from
 * the current user's existing connection. It keeps retrying through a ConnectionErrorDialog until
 * a connection opens or the user cancels. Generate builds a SELECT with optional filter, ordering
 * and LIMIT on that connection and wraps the result in a FenvitoDataTable. MandantXML copies one
 * table row into public fields, or appends a Mandant as a row of an upper-case-named DataTable.
 * MandSuchpanel turns the search box text into a LIKE filter, calls Generate and refills its list
 * view with one item per row.
 */
using System;
using System.Diagnostics;
using System.Data;
using Microsoft.Win32;

using DatabaseLibrary;
using Fenvito.Dal.Schema;
using CallaTia;
using WindowsControlLibrary.BaseControls.ListViewControl;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary.Mandanten
{
	#region MandantList
	/// <summary>
	/// Static helpers that open the connection to the "mandanten" database, query it, delete
	/// entries from it and escape values for the SQL literals built here and in MandSuchpanel.
	/// </summary>
	public static class MandantList
	{
		/// <summary>
		/// Gibt das Datenset zurück.
		/// </summary>
		/// <param name="InitialLogin">Ist dies der erste Login?</param>
		/// <param name="Where">Filter</param>
		public static FenvitoDataTable Generate(bool InitialLogin, string Where, bool DEMO)
		{
            // A limit of 0 means no LIMIT clause at all, because the inner overload appends one
            // only when Limit > 0.
            return Generate(InitialLogin, Where, DEMO ? 3 /* Für die Demo reichen 3 */ : 0, DEMO);
		}

		/// <summary>
		/// Gibt das Datenset zurück.
		/// </summary>
		/// <param name="InitialLogin">Ist dies der erste Login?</param>
		/// <param name="Where">Filter</param>
		public static FenvitoDataTable Generate(bool InitialLogin, string Where, int Limit, bool DEMO)
		{
			// The login arrives through the out parameter and the password as the return value of
			// the call below; both go to Connect unchanged.
			string login, password;
            // Lizenzdaten beim Lizenzserver holen
            password = CallaTia.Lizenzen.Reticulum(out login);
			// The connection is created by the inner overload through this ref variable and closed
			// here once the table is built, so callers of this overload never hold it.
			DB_Connection DBMandanten = null;
            // When Connect returns null (the user cancelled the error dialog), table is null and
            // DBMandanten stays null, so nothing is closed.
            FenvitoDataTable table = Generate(login, password, InitialLogin, Where, ref DBMandanten, Limit, DEMO);
			if (DBMandanten != null)
				DBMandanten.Close();
			return table;
		}

		/// <summary>
		/// Gibt das Datenset zurück.
		/// </summary>
		/// <param name="InitialLogin">Ist dies der erste Login?</param>
		/// <param name="Where">Filter</param>
		public static FenvitoDataTable Generate(string Login, string Password, bool InitialLogin, string Where, ref DB_Connection DbMandanten, bool DEMO)
		{
            // Same demo rule as above: 3 rows in demo mode, otherwise 0, which means no limit.
            return Generate(Login, Password, InitialLogin, Where, ref DbMandanten, DEMO ? 3 : 0, DEMO);
		}

		
		/// <summary>
		/// Gibt das Datenset zurück.
		/// </summary>
		public static FenvitoDataTable Generate(string Login, string Password, bool InitialLogin, string Where, ref DB_Connection DbMandanten, int Limit, bool DEMO)
		{
			// On success the opened connection is also handed back to the caller through
			// DbMandanten, and the caller owns closing it.
			DbMandanten = Connect(Login, Password, InitialLogin, DEMO);
			if (DbMandanten == null)
				return null;

			// Example with DEMO false, Where "aName LIKE 'A%'", InitialLogin true and Limit 5:
			// "SELECT * FROM mandanten WHERE aName LIKE 'A%' ORDER BY aName LIMIT 5".
			string sql = "SELECT * FROM mandanten";
			// In demo mode the fixed local host and port 8306 filter replaces any caller filter,
			// so Where is ignored.
			if (DEMO)
				sql += " WHERE (aHostname_IP='127.0.0.1' or aHostname_IP='localhost') AND Port=8306";
			else if ((Where != null) && (Where != ""))
				sql += " WHERE " + Where;

			// Where is inserted as it stands, so callers escape their values with EscapeSql first;
			// only initial logins get sorted by name.
			if (InitialLogin)
				sql += " ORDER BY aName";
			
			if (Limit > 0)
				sql += string.Format(" LIMIT {0}", Limit); 
			
			// MandID is passed as the key column of the resulting table.
			return new FenvitoDataTable(DbMandanten, "mandanten", sql, null, new string[] { "MandID" });
		}

        /// <summary>
        /// Returns an open connection to the login database, or null when a non-initial caller
        /// cancels the error dialog; an initial login that is cancelled ends the process instead.
        /// </summary>
        public static DB_Connection Connect(string Login, string Password, bool InitialLogin, bool DEMO)
        {
            // benutzer-abhängige Benutzer- und Passwortprüfung
            // Registry öffnen
            string regKey = DEMO ? @"Software\Valnefen\FENVITO DEMO" : @"Software\Valnefen\FENVITO";
            // CreateSubKey opens the key or creates it, so the reads below also work on the very
            // first run and simply fall back to their defaults.
            Microsoft.Win32.RegistryKey reg = Registry.CurrentUser.CreateSubKey(regKey);

            uint port;
            string db, server;

            uint defaultPort;
            if (InitialLogin)
            {
                // beim Initiallogin die letzten Verbindungsdaten aus der Registry holen
                if (DEMO)
                {
                    // Demo mode always uses port 8306, the same port that Generate filters for in
                    // demo mode, and ignores any stored port.
                    defaultPort = 8306;
                    port = defaultPort;
                }
                else
                {
                    defaultPort = 3306;
                    // A missing Port value yields the 3306 default; a stored value that is not a
                    // valid unsigned number makes Convert throw and also falls back to 3306.
                    try
                    {
                        port = Convert.ToUInt32(reg.GetValue("Port", defaultPort).ToString());
                    }
                    catch
                    {
                        port = defaultPort;
                    }
                }
                // Empty strings result when nothing has been stored yet; the connection attempt
                // below then fails and the dialog lets the user enter the values.
                db = reg.GetValue("Database", "").ToString();
                server = reg.GetValue("Server", "").ToString();
            }
            else
            {
                // ansonsten die bereits bestehenden Verbindungsdaten zum Mandantenserver verwenden
                db = "mandanten";
                // Later logins reuse server and port of the current user's connection, but always
                // connect to the database "mandanten".
                server = User.Current.Datenbankverbindung.Server;
                port = User.Current.Datenbankverbindung.Port;
                // Needed only so the compiler sees defaultPort definitely assigned; it is read
                // only in the InitialLogin block below.
                defaultPort = port;
            }

            // E-Mail Login erstmal nicht unterstützt, da mit e-Mail kein Connect zum Login-Server möglich ist.
            // Daher: Immer Login in "mandanten" und nicht bei einem speziellen Mandanten einloggen.
            DB_Connection result = null;
            // Each failed attempt shows the dialog; OK retries with the edited values, Cancel
            // leaves through the else branch, so this loop ends only with a connection, an exit or
            // null.
            while (result == null)
            {
                try
                {
                    result = new DB_Connection(db, server, port, Login, Password);
                }
                catch (Exception ex)
                {
                    // Only the exception type name is traced, under the category "SQL_Prf".
                    Trace.WriteLine(ex.GetType().ToString(), "SQL_Prf");
                    // A BadImageFormatException, direct or as inner exception, leaves Connect
                    // without any dialog, so no retry loop is shown for it.
                    if (ex.GetType() == typeof(BadImageFormatException))
                    {
                        throw ex;
                    }
                    if (ex.InnerException != null && ex.InnerException.GetType() == typeof(BadImageFormatException))
                    {
                        throw ex.InnerException;
                    }
                    // The dialog receives the current server, port, login, password and database
                    // so the user can edit them.
                    using (ConnectionErrorDialog ced = new ConnectionErrorDialog(ex, Globalization.Sprachtools.Translate("zum Lizenz/Index-Server"), server, port, Login, Password, db))
                    {
                        if (ced.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            server = ced.Server;
                            // This runs inside the catch block, so a port text that is not a
                            // number makes uint.Parse throw straight out of Connect.
                            port = uint.Parse(ced.Port);
                            Login = ced.Login;
                            Password = ced.Password;
                            db = ced.Database;

                        }
                        else
                        {
                            // The key is closed before leaving; an initial login terminates the
                            // application with exit code -1, while later logins get null, which
                            // Generate passes on as a null table.
                            reg.Close();
                            if (InitialLogin)
                                Environment.Exit(-1);
                            else
                                return null;
                        }
                    }
                }
            }
            // Only initial logins persist the values that finally worked, so the next start
            // proposes them.
            if (InitialLogin)
            {
                // Under Mono the key handle is void once another handle of the same key has been
                // closed (the static constructors that the error dialog runs): open it anew.
                reg.Close();
                // The comment above names the handle problem; the fresh handle is used for the
                // comparisons and writes below.
                reg = Registry.CurrentUser.CreateSubKey(regKey);
                try
                {
                    // Each value is written only when it differs from the stored one. Example:
                    // stored Port "3306" and port 3306 compare equal and nothing is written.
                    // Registry errors are swallowed by the empty catch, so the open connection is
                    // still returned.
                    if (db != reg.GetValue("Database","").ToString())
                        reg.SetValue("Database", db);
                    if (server != reg.GetValue("Server","").ToString())
                        reg.SetValue("Server", server);
                    if (port != Convert.ToUInt32(reg.GetValue("Port", defaultPort).ToString()))
                        reg.SetValue("Port", port);
                    // For the comparison a missing User value counts as "client", so the login
                    // "client" is not written into an empty key.
                    if (Login != reg.GetValue("User", "client").ToString())
                        reg.SetValue("User", Login);
                }
                catch { }
            }
            // Reached on every successful path, so the key handle never stays open after Connect
            // returns a connection.
            reg.Close();
            return result;
        }
        /// <summary>
        /// Löscht den Mandanten anhand der DB-Connection und den Namen der Datenbank.
        /// </summary>
        public static bool DeleteMandant(DB_Connection DBConn, DB_Connection DBMandConn)
        {
            // Rows are matched on database name, host, port and interface of DBMandConn; the
            // result is true when at least one row was deleted. Name and host pass through
            // EscapeSql.
            return (DBConn.DeleteMultipleRows("mandanten.mandanten",
                "aDbName='" + EscapeSql(DBMandConn.Database) +
                "' AND aHostname_IP='" + EscapeSql(DBMandConn.Server) +
                "'" + string.Format(" AND Port={0} AND eInterface='{1}'", DBMandConn.Port, DBMandConn.getIFace)) > 0);
        }

        /// <summary>
        /// Maskiert einen Wert für die Verwendung in einem SQL-Stringliteral.
        /// </summary>
        internal static string EscapeSql(string value)
        {
            // A null value comes back as null, which the string concatenations then treat as
            // empty.
            if (value == null)
                return value;
            // Backslashes are doubled and single quotes doubled, e.g. it's\x becomes it''s\\x.
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

	}
	#endregion

	#region MandantXML
	/// <summary>
	/// Bearbeiten der Mandantendaten in der Datenbank (Tabelle MANDANTEN).
	/// </summary>
    public class MandantXML
    {

        #region Kanonische Namen der Felder aus Tabelle Mandanten
        /// <summary>
        /// Every name is upper-cased, so AddMandant creates columns under exactly the names the
        /// constructor looks up.
        /// </summary>
        public static readonly string TableName
            = Tables.Mandant.TableName.ToUpper();
        public static readonly string ColName_MandID
            = Tables.Mandant.MandID.ColumnName.ToUpper();
        public static readonly string ColName_aFirm1
            = Tables.Mandant.aFirm1.ColumnName.ToUpper();
        public static readonly string ColName_aFirm2
            = Tables.Mandant.aFirm2.ColumnName.ToUpper();
        public static readonly string ColName_AnschriftID
            = Tables.Mandant.AnschriftID.ColumnName.ToUpper();
        public static readonly string ColName_SprachID
            = Tables.Mandant.SprachID.ColumnName.ToUpper();
        public static readonly string ColName_aVorwahl
            = Tables.Mandant.aVorwahl.ColumnName.ToUpper();
        public static readonly string ColName_aTelefon
            = Tables.Mandant.aTelefon.ColumnName.ToUpper();
        public static readonly string ColName_aFax
            = Tables.Mandant.aFax.ColumnName.ToUpper();
        public static readonly string ColName_aEmail
            = Tables.Mandant.aEmail.ColumnName.ToUpper();
        public static readonly string ColName_aWeb
            = Tables.Mandant.aWeb.ColumnName.ToUpper();
        public static readonly string ColName_aFirmenkurzbez
            = Tables.Mandant.aFirmenkurzbez.ColumnName.ToUpper();
        public static readonly string ColName_aUmstID
            = Tables.Mandant.aUmstID.ColumnName.ToUpper();
        public static readonly string ColName_aSteuerNr
            = Tables.Mandant.aSteuerNr.ColumnName.ToUpper();
        public static readonly string ColName_aHandelsregister
            = Tables.Mandant.aHandelsregister.ColumnName.ToUpper();
        public static readonly string ColName_WaehrungID
            = Tables.Mandant.WaehrungID.ColumnName.ToUpper();
        /// <summary>
        /// Unlike the others, this column name comes from the Fibuparameter table's eSKR column,
        /// not from the Mandant table.
        /// </summary>
        public static readonly string ColName_SKRNummer
            = Tables.Fibuparameter.eSKR.ColumnName.ToUpper();
        public static readonly string ColName_aFenvitoVersion
            = Tables.Mandant.aFenvitoVersion.ColumnName.ToUpper();
        #endregion


        #region zusätzliche nicht in MANDANT vorhandene Datenbankfelder (in DATABASES?)
        /// <summary>
        /// Fixed names not taken from the schema; AddMandant creates both as string columns.
        /// </summary>
        public static readonly string ColName_TimeStamp = "_TIMESTAMP";
        public static readonly string ColName_EigeneNummer = "_EIGENENUMMER";
        #endregion

        #region Fields
        /// <summary>
        /// One instance holds the values of one table row; the string defaults of "" remain only
        /// where the constructor does not overwrite them.
        /// </summary>
        public int MandID;
        public string aFirm1 = "";
        public string aFirm2 = "";
        public int AnschriftID;
        public int SprachID;
        public string aVorwahl = "";
        public string aTelefon = "";
        public string aFax = "";
        public string aEmail = "";
        public string aWeb = "";
        public string aFirmenkurzbez = "";
        public string aUmstID = "";
        public string aSteuerNr = "";
        public string aHandelsregister = "";
        public int WaehrungID;
        public int SKRNummer;
        public string aFenvitoVersion = "";

        /// <summary>
        /// Stays DateTime.MinValue when the timestamp column is missing or cannot be parsed;
        /// EigeneNummer then stays "" as well.
        /// </summary>
        public DateTime TimeStamp = DateTime.MinValue;
        public string EigeneNummer = "";
        #endregion

		/// <summary>
		/// Übergabe der im DataSet gefundenen Mandanten.
		/// </summary>
		/// <param name="dt">Datatable</param>
		/// <param name="index">Index, beginnend bei 0</param>
        public MandantXML(DataTable dt, int index)
        {

            // The required columns are cast directly, so DBNull, a different type, a missing
            // column or an index outside the rows throws out of the constructor.
            this.MandID = (int)(dt.Rows[index][dt.Columns[ColName_MandID]]);
            this.aFirm1 = (string)(dt.Rows[index][dt.Columns[ColName_aFirm1]]);
            this.aFirm2 = (string)(dt.Rows[index][dt.Columns[ColName_aFirm2]]);
            this.AnschriftID = (int)(dt.Rows[index][dt.Columns[ColName_AnschriftID]]);
            this.SprachID = (int)(dt.Rows[index][dt.Columns[ColName_SprachID]]);
            this.aVorwahl = (string)(dt.Rows[index][dt.Columns[ColName_aVorwahl]]);
            this.aTelefon = (string)(dt.Rows[index][dt.Columns[ColName_aTelefon]]);
            this.aFax = (string)(dt.Rows[index][dt.Columns[ColName_aFax]]);
            this.aEmail = (string)(dt.Rows[index][dt.Columns[ColName_aEmail]]);
            this.aWeb = (string)(dt.Rows[index][dt.Columns[ColName_aWeb]]);
            this.aFirmenkurzbez = (string)(dt.Rows[index][dt.Columns[ColName_aFirmenkurzbez]]);
            this.aUmstID = (string)(dt.Rows[index][dt.Columns[ColName_aUmstID]]);
            this.aSteuerNr = (string)(dt.Rows[index][dt.Columns[ColName_aSteuerNr]]);
            this.aHandelsregister = (string)(dt.Rows[index][dt.Columns[ColName_aHandelsregister]]);
            this.WaehrungID = (int)(dt.Rows[index][dt.Columns[ColName_WaehrungID]]);
            this.aFenvitoVersion = (string)(dt.Rows[index][dt.Columns[ColName_aFenvitoVersion]]);
            // The SKR column is optional; any failure to read or cast it sets 3.
            try
            {
                this.SKRNummer = (int)(dt.Rows[index][dt.Columns[ColName_SKRNummer]]);
            }
            catch
            {
                this.SKRNummer = 3;
            }
            try
            {
                // The timestamp is stored as a string, matching the string column that AddMandant
                // creates, and parsed with Convert.ToDateTime.
                this.TimeStamp = Convert.ToDateTime((string)(dt.Rows[index][dt.Columns[ColName_TimeStamp]]));

                // Shares the try block with the timestamp, so a failed timestamp parse leaves
                // EigeneNummer at "".
                this.EigeneNummer = dt.Rows[index][dt.Columns[ColName_EigeneNummer]].ToString();
                int dummynummer;
                // Only empty or integer text is kept: "00123" stays, "12a" becomes "".
                if (this.EigeneNummer != "" && !int.TryParse(this.EigeneNummer, out dummynummer))
                {
                    this.EigeneNummer = "";
                }
            }
            catch
            {
            }
        }

		/// <summary>
		/// DataTable mit Daten eines Mandanten füllen.
		/// </summary>
		/// <param name="ds">Das DataSet mit den Tabellen</param>
		/// <param name="mandant">Mandant mit den Daten</param>
		/// <param name="eigeneNummer">Eigene Kundennummer</param>
		public static void AddMandant(DataSet ds, Mandant mandant, string eigeneNummer, int SKRNummer)
		{
			// Appends exactly one row per call; the table and its columns are created on the first
			// call and reused afterwards. SKRNummer and eigeneNummer come from the parameters, not
			// from mandant.
			DataTable dt;

			DataColumn MandID, aFirm1, aFirm2, AnschriftID, SprachID, aVorwahl, aTelefon, aFax, aEmail, aWeb;
			DataColumn aFirmenkurzbez, aUmstID, aSteuerNr, aHandelsregister, WaehrungID, TimeStamp, EigeneNummer;

			DataColumn colSKRNummer;

			DataColumn aFenvitoVersion;

			// An existing table is expected to have every column; a missing one makes the lookup
			// return null, and assigning through it below throws.
			if (ds.Tables.Contains(TableName))
			{
				dt = ds.Tables[TableName];
                MandID = dt.Columns[ColName_MandID];
				aFirm1 = dt.Columns[ColName_aFirm1];
				aFirm2 = dt.Columns[ColName_aFirm2];
                AnschriftID = dt.Columns[ColName_AnschriftID];
                SprachID = dt.Columns[ColName_SprachID];
                aVorwahl = dt.Columns[ColName_aVorwahl];
                aTelefon = dt.Columns[ColName_aTelefon];
                aFax = dt.Columns[ColName_aFax];
                aEmail = dt.Columns[ColName_aEmail];
                aWeb = dt.Columns[ColName_aWeb];
                aFirmenkurzbez = dt.Columns[ColName_aFirmenkurzbez];
                aUmstID = dt.Columns[ColName_aUmstID];
                aSteuerNr = dt.Columns[ColName_aSteuerNr];
                aHandelsregister = dt.Columns[ColName_aHandelsregister];
                WaehrungID = dt.Columns[ColName_WaehrungID];

                colSKRNummer = dt.Columns[ColName_SKRNummer];
				TimeStamp = dt.Columns[ColName_TimeStamp];

                aFenvitoVersion = dt.Columns[ColName_aFenvitoVersion];

				EigeneNummer = dt.Columns[ColName_EigeneNummer];
			}
			else
			{

				// IDs are int columns, everything else including the timestamp is a string column.
				dt = new DataTable(TableName);

                MandID = dt.Columns.Add(ColName_MandID, typeof(int));
				aFirm1 = dt.Columns.Add(ColName_aFirm1, typeof(string));
				aFirm2 = dt.Columns.Add(ColName_aFirm2, typeof(string));
                AnschriftID = dt.Columns.Add(ColName_AnschriftID, typeof(int));
                SprachID = dt.Columns.Add(ColName_SprachID, typeof(int));
                aVorwahl = dt.Columns.Add(ColName_aVorwahl, typeof(string));
                aTelefon = dt.Columns.Add(ColName_aTelefon, typeof(string));
                aFax = dt.Columns.Add(ColName_aFax, typeof(string));
                aEmail = dt.Columns.Add(ColName_aEmail, typeof(string));
                aWeb = dt.Columns.Add(ColName_aWeb, typeof(string));
                aFirmenkurzbez = dt.Columns.Add(ColName_aFirmenkurzbez, typeof(string));
                aUmstID = dt.Columns.Add(ColName_aUmstID, typeof(string));
                aSteuerNr = dt.Columns.Add(ColName_aSteuerNr, typeof(string));
                aHandelsregister = dt.Columns.Add(ColName_aHandelsregister, typeof(string));
                WaehrungID = dt.Columns.Add(ColName_WaehrungID, typeof(int));

                colSKRNummer = dt.Columns.Add(ColName_SKRNummer, typeof(int));
				TimeStamp = dt.Columns.Add(ColName_TimeStamp, typeof(string));

                aFenvitoVersion = dt.Columns.Add(ColName_aFenvitoVersion, typeof(string));

				EigeneNummer = dt.Columns.Add(ColName_EigeneNummer, typeof(string));

				// The new table joins the DataSet only after all its columns exist, so later calls
				// find it complete.
				ds.Tables.Add(dt);
			}

			DataRow dr = dt.NewRow();
			dr[MandID] = mandant.ID;
			dr[aFirm1] = mandant.Firma1;
			dr[aFirm2] = mandant.Firma2;
			dr[AnschriftID] = mandant.AnschriftID;
			dr[SprachID] = mandant.SprachID;
			dr[aVorwahl] = mandant.Vorwahl;
			dr[aTelefon] = mandant.Telefon;
			dr[aFax] = mandant.Fax;
			dr[aEmail] = mandant.Email;
			dr[aWeb] = mandant.Homepage;
			dr[aFirmenkurzbez] = mandant.Firmenkurzbez;
			dr[aUmstID] = mandant.UST_ID;
			dr[aSteuerNr] = mandant.SteuerNr;
			dr[aHandelsregister] = mandant.Handelsregister;
			dr[WaehrungID] = mandant.WährungID;
			
			dr[colSKRNummer] = SKRNummer;

			dr[aFenvitoVersion] = mandant.FenvitoVersion;

			// The timestamp is the time returned by the current user's database connection, so
			// User.Current must be set when this runs.
			dr[TimeStamp] = DbTools.DateTimeToDBValue(User.Current.Datenbankverbindung.GetDateTime());

			dr[EigeneNummer] = eigeneNummer;

			// The row comes from NewRow, so it has this table's schema before it is added.
			dt.Rows.Add(dr);
		}


    }

	#endregion

	#region MandantenSuchpanel
	/// <summary>
	/// Summary description for MandantenSuchpanel.
	/// </summary>
	public class MandSuchpanel : WindowsControlLibrary.SuchPanel
	{
		/// <summary>
		/// Opened by InitDB and closed in Dispose. SucheBeginnen only checks that it is set; the
		/// search rows come through the connection Generate opens and closes itself.
		/// </summary>
		internal DB_Connection dbMandanten; // DAtenbankverbindung zu den Mandantendaten
		/// <summary>
		/// Replaced on each search; the Tag of each list item holds a cursor into the table that
		/// was current when the item was filled.
		/// </summary>
		internal FenvitoDataTable zdtMandanten; // RecordSet mit dichter Gruppe aller zu berücksichtigenden Mandanten

		#region
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		private WindowsControlLibrary.BaseControls.FenvitoLabel label1;
		private WindowsControlLibrary.BaseControls.FenvitoLabel label2;
		private System.Windows.Forms.GroupBox groupBox2;
		internal WindowsControlLibrary.BaseControls.ListViewControl.FenvitoListView lvMandanten;
		private System.Windows.Forms.ColumnHeader chName;
		private System.Windows.Forms.ColumnHeader chDatenbank;
		private System.Windows.Forms.ColumnHeader chServer;
		private System.Windows.Forms.ColumnHeader chID;
		private System.Windows.Forms.TextBox tbSuche;
		private System.Windows.Forms.ComboBox cbArt;
        private System.Windows.Forms.ColumnHeader chSperre;
        #endregion

        #region Felder
        /// <summary>
        /// These translated texts fill cbArt and are compared with cbArt.Text in SucheBeginnen, so
        /// both uses see the same strings.
        /// </summary>
        string alleFelder = Globalization.Sprachtools.Translate("Alle Felder");
		string Datenbank = Globalization.Sprachtools.Translate("Datenbank");
		string Server = Globalization.Sprachtools.Translate("Server");
		string Name = Globalization.Sprachtools.Translate("Name");
        #endregion Felder
        #region Konstruktor
        /// <summary>
        /// Without a current user only the designer layout is set up, leaving the combo box without
        /// items and the timer interval unchanged.
        /// </summary>
        public MandSuchpanel()
        {
            this.InitializeComponent();
            if (User.Current == null) return;
            this.cbArt.Items.Clear();
            this.cbArt.Items.AddRange(new object[] { alleFelder, Name, Datenbank, Server });
            // The profile's search delay becomes the pause between the last keystroke and the
            // search.
            this.suchTimer.Interval = User.Current.Profile.Suchverzögerung;
	    } 
        #endregion

		#region Eigenschaften
		/// <summary>
		/// Gibt die aktuelle ListView zurück.
		/// </summary>
		public override FenvitoListView ActiveListView
		{
			// Returns the list view that the SuchPanel base works on.
			get { return this.lvMandanten;  }
		} 
		#endregion

		/// <summary>
		/// The five column types match the five list columns ID, Name, Database, Server and Lock,
		/// with only the ID sorted as a number.
		/// </summary>
		public void Init()
		{
			if (User.Current != null)
			{
				this.lvMandanten.SetColumnTypes(new FenvitoColumnTypes[]
					{FenvitoColumnTypes.INT,
					 FenvitoColumnTypes.STRING,
					 FenvitoColumnTypes.STRING,
					 FenvitoColumnTypes.STRING,
					 FenvitoColumnTypes.STRING});
				this.lvMandanten.Load_CustomSortColumn(Benutzerverwaltung.User.Current.Datenbankverbindung);
			}
		}

        /// <summary>
        /// Initialisiert die Datenbank
        /// </summary>
        public void InitDB(User user)
        {
            // Starts with the user's encrypted credentials and current server and port; the
            // database is always "mandanten".
            string login = user.EncryptedLogin;
            string password = user.EncryptedPassword;
            string server = user.Datenbankverbindung.Server;
            uint port = user.Datenbankverbindung.Port;
            // A successful connect reaches the break after the try. Cancel breaks out, and OK
            // continues to the loop condition, so the retry happens while dbMandanten is still
            // null.
            do
            {
                try
                {
                    if (this.dbMandanten != null)
                        this.dbMandanten.Close(); // Alte Verbindung schließen, da nicht null.
                    this.dbMandanten = new DB_Connection("mandanten", server, port, login, password);
                }
                catch (Exception ex)
                {
                    if (this.dbMandanten != null)
                        this.dbMandanten.Close(); // Alte Verbindung schließen, da nicht null.
                    // The dialog is prefilled with "root", an empty password and "mandanten"
                    // rather than the current login; the database the user enters is not read
                    // back.
                    using (ConnectionErrorDialog ced = new ConnectionErrorDialog(ex, "zur Mandanten-Datenbank", server, port, "root", "", "mandanten"))
                    {
                        if (ced.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
                            break;
                        server = ced.Server;
                        port = uint.Parse(ced.Port);
                        login = ced.Login;
                        password = ced.Password;
                        continue;
                    }
                }
                break;
            } while (dbMandanten == null);
            // Choosing "all fields" raises SelectedIndexChanged when the index changes, which runs
            // the first search.
            this.cbArt.SelectedIndex = 0;
        }

        /// <summary>
		/// Sucht die Datensätze anhand der Suchparameter (ausgelöst von btnSearch und Suchfeld)
		/// </summary>
		public override void SucheBeginnen()
		{
			// Stopping the timer keeps a pending typed search from repeating this one right
			// afterwards.
			this.suchTimer.Stop();
			if (this.dbMandanten == null) return;

			string where = ""; // WHERE-Teil der Auswahl der Daten aus DB

            string Such = this.tbSuche.Text;
            // The user's wildcards * and ? become SQL's % and _ before escaping. Example: "Mü*"
            // under Name gives "aName LIKE 'Mü%%'"; the default text "*" matches everything.
            Such = Such.Replace("*","%");
            Such = Such.Replace("?", "_");
            Such = MandantList.EscapeSql(Such);

            // The else branch adds the neutral 1=1, so the " AND ..." parts appended below always
            // follow a valid condition.
            if (this.cbArt.Text == alleFelder)
				where = "(aName LIKE '" + Such + "%' OR aDbName LIKE '" + Such + "%')";
			else if (this.cbArt.Text == Name)
				where = "aName LIKE '" + Such + "%'";
			else if (this.cbArt.Text == Datenbank)
				where = "aDbName LIKE '" + Such + "%'";
            else if (this.cbArt.Text == Server)
				where = "aHostname_IP LIKE '" + Such + "%'";
			else
				where +=" 1=1 ";

            // Sperrung aller Mandanten, also negatives Sperrlevel nicht anzeigen, auch nicht für root.
            if (!User.Rechte.Permission(Access.MndRead))
            {
                // Zeige Mandanten, welche mit Login bzw. Session kompatibel sind, da dies der einzige Mandant ist für den der Benutzer Lese-Berechtigung hat.
                Mandant mandant = User.Mandant;
                // Without read permission for all entries, the filter is narrowed to the user's
                // own entry by database, host, port and interface.
                DB_Connection mdbc = mandant.DBConn;
                where += " AND aDbName LIKE '" + MandantList.EscapeSql(mandant.Datenbank) + "' AND aHostname_IP LIKE '" + MandantList.EscapeSql(mdbc.Server) + "' AND Port=" + mdbc.Port.ToString() + " AND eInterface LIKE '" + mdbc.getIFace + "'";
            }
            where += " AND bSperre >= 0";

            // Generate with InitialLogin false connects through the current user's connection; a
            // null result (cancelled dialog) returns and leaves the list as it was.
            this.zdtMandanten = MandantList.Generate(false, where, Benutzerverwaltung.User.Current.Demo);
			if (this.zdtMandanten == null) return;
			this.zdtMandanten.First();
			this.lvMandanten.Items.Clear();
			while (!this.zdtMandanten.EOF)
			{
				int id = this.zdtMandanten.GetInt32("MandID");
				// Each row becomes one item: ID, name, database, host with optional port, and lock
				// value, in the column order Init declares.
				System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(id.ToString());
				// name hinzufügen
				item.SubItems.Add(this.zdtMandanten.GetString("aName"));
				// datenbank hinzufügen
				item.SubItems.Add(this.zdtMandanten.GetString("aDbName"));
				// server hinzufügen
				int port = this.zdtMandanten.GetInt32("Port");
				// The interface is upper-cased for the substring checks. Example: port 3306 on a
				// MySQL interface shows just the host, while port 3307 shows "host:3307".
				string iface = this.zdtMandanten.GetString("eInterface").ToUpper();
				// Port nicht zum Server hinzufügen, wenn dieser null ist (also der Default ist) oder wenn es ein eMySQL-DB mit dem Default-Port 3306 oder es eine PostgreSQL-Datenbank mit dem Default-Port 5432 ist.
				if (port == 0 || (port == 3306 && iface.IndexOf("MYSQL") != -1) || (port == 5432 && iface.IndexOf("POSTGRE") != -1))
					item.SubItems.Add(this.zdtMandanten.GetString("aHostname_IP"));
				else
					item.SubItems.Add(this.zdtMandanten.GetString("aHostname_IP") + ":" + port.ToString());
                // Sperre hinzufügen
                item.SubItems.Add(this.zdtMandanten.GetString("bSperre"));
				//Cursor hinzufügen
				item.Tag = this.zdtMandanten.Cursor;
				// The Tag set above is the table cursor, so a selected item can lead back to its
				// row.
				this.lvMandanten.Items.Add(item);
				this.zdtMandanten.Next();
			}
		}
        #region Events
        /// <summary>
        /// Changing the search field choice searches at once, without waiting for the timer.
        /// </summary>
        private void cbArt_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.SucheBeginnen();
		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			// Typing only starts the timer; the search runs on its Tick.
			this.suchTimer.Start();
		}

        #endregion
        #region Methoden

        /// <summary>
        /// Lets the base panel move keyboard focus into the search box.
        /// </summary>
        public override void SuchfeldFokussieren()
		{
			this.tbSuche.Focus();
		}
		private void suchTimer_Tick(object sender, System.EventArgs e)
		{
			// The timer is stopped first, so each tick starts exactly one search.
			this.suchTimer.Stop();
			this.SucheBeginnen();
		}
        #endregion
        #region Diposer-Methode
        /// <summary>
		/// Gibt die von uns genutzten Ressourcen frei.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The connection is closed on every Dispose call, whatever the value of disposing.
			if (this.dbMandanten != null)
				this.dbMandanten.Close();

			if(disposing)
			{
				if(components != null)
				{
					// Disposes the designer components only when disposing is true, before the
					// base class runs.
					components.Dispose();
				}
			}
			base.Dispose(disposing);
        }

        #endregion
        #region Vom Komponenten-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbSuche = new System.Windows.Forms.TextBox();
            this.cbArt = new System.Windows.Forms.ComboBox();
            this.label2 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
            this.label1 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lvMandanten = new WindowsControlLibrary.BaseControls.ListViewControl.FenvitoListView();
            this.chID = new System.Windows.Forms.ColumnHeader();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chDatenbank = new System.Windows.Forms.ColumnHeader();
            this.chServer = new System.Windows.Forms.ColumnHeader();
            this.chSperre = new System.Windows.Forms.ColumnHeader();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbSuche);
            this.groupBox1.Controls.Add(this.cbArt);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(394, 80);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Suche";
            // 
            // tbSuche
            // 
            this.tbSuche.Location = new System.Drawing.Point(88, 24);
            this.tbSuche.Name = "tbSuche";
            this.tbSuche.Size = new System.Drawing.Size(168, 21);
            this.tbSuche.TabIndex = 1;
            this.tbSuche.Text = "*";
            this.tbSuche.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // cbArt
            // 
            this.cbArt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbArt.Location = new System.Drawing.Point(264, 24);
            this.cbArt.Name = "cbArt";
            this.cbArt.Size = new System.Drawing.Size(121, 23);
            this.cbArt.TabIndex = 3;
            this.cbArt.SelectedIndexChanged += new System.EventHandler(this.cbArt_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 21);
            this.label2.TabIndex = 2;
            this.label2.Text = "Suchbegriffe";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(376, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "-";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.lvMandanten);
            this.groupBox2.Location = new System.Drawing.Point(0, 80);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(394, 520);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " Mandanten";
            // 
            // lvMandanten
            // 
            this.lvMandanten.AllowColumnReorder = true;
            this.lvMandanten.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvMandanten.BackColor = System.Drawing.SystemColors.Window;
            this.lvMandanten.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chID,
            this.chName,
            this.chDatenbank,
            this.chServer,
            this.chSperre});
            this.lvMandanten.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lvMandanten.FullRowSelect = true;
            this.lvMandanten.GridLines = true;
            this.lvMandanten.HideSelection = false;
            this.lvMandanten.Location = new System.Drawing.Point(8, 20);
            this.lvMandanten.Name = "lvMandanten";
            this.lvMandanten.Protected = false;
            this.lvMandanten.Size = new System.Drawing.Size(378, 492);
            this.lvMandanten.TabIndex = 0;
            this.lvMandanten.UseCompatibleStateImageBehavior = false;
            this.lvMandanten.View = System.Windows.Forms.View.Details;
            // 
            // chID
            // 
            this.chID.Text = "ID";
            this.chID.Width = 25;
            // 
            // chName
            // 
            this.chName.Text = "Name";
            this.chName.Width = 100;
            // 
            // chDatenbank
            // 
            this.chDatenbank.Text = "Datenbank";
            this.chDatenbank.Width = 100;
            // 
            // chServer
            // 
            this.chServer.Text = "Server";
            this.chServer.Width = 100;
            // 
            // chSperre
            // 
            this.chSperre.Text = "Sperre";
            // 
            // MandSuchpanel
            // 
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            base.Name = "MandSuchpanel";
            this.Size = new System.Drawing.Size(394, 600);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
    #endregion
}

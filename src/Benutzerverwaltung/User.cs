/*
 * Logs a user into a mandant database and keeps that user's record, database server account and
 * role rights in step. The login constructor hashes the user name and password together with the
 * mandant name into the server account's credentials, opens the connection, and checks the mandant
 * lock, the version range, the user row and the user lock. It then records the session in
 * DbVerbindungen and, for the first login object, sets the static Current. Role rights come from
 * group blobs, walked through a group tree, merged with the user's own blob into slRollenRechte,
 * and turned into a thread principal. The other constructors, Save, Delete, CopyUser and
 * RenameUser administer users, and the settings and window methods store values per profile; many
 * of these read Current, so a login must have happened first.
 */
#region Using directives

using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Security.Permissions;
using System.Security.AccessControl;

using DatabaseLibrary;
using DatabaseLibrary.Base;
using DatabaseLibrary.Dal;
using DatabaseLibrary.Misc;

using Microsoft.Win32;

using WindowsControlLibrary;
using WindowsControlLibrary.Dal;
using WindowsControlLibrary.FenvitoEinrichtung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Interfaces;
using WindowsControlLibrary.Mandanten;
using CallaTia;
using Fenvito.Dal.Schema;

using Benutzerverwaltung;

#endregion

namespace WindowsControlLibrary.Benutzerverwaltung
{
	
/// <summary>
/// Zusammenfassung für User.
/// </summary>
public class User : IDatensatz, IDatabaseRow
{
	#region interne Attribute

	string clientVersionString = "";

	/// <summary>
	/// Table that holds the user rows. The login constructor switches it to "benutzer" on
	/// PostgreSQL, and the other constructors copy it from the user they are given, so every query
	/// in this class follows that choice.
	/// </summary>
	readonly public string table = "User";
	
	#endregion

	#region öffentliche Attribute, Konstruktoren, Destruktoren

	#region Über-Ladung der Ausgabe

	public override string ToString()
	{
		// The same trimmed "Vorname Nachname" text as VollName, so list and combo boxes show the
		// person's name.
		return VollName;
	}

	#endregion

	#region Zugriff auf bestimmte User

	/// <summary>
	/// Looks up the ID through Current's connection and table, then builds a user with the
	/// two-argument constructor, which reads the row but not the group tables. A null answer means
	/// no row matched and becomes a translated ApplicationException.
	/// </summary>
	public static User UserLaden(string usernummer)
	{
		string id = Current.Datenbankverbindung.gettext("SELECT UserID FROM "+Current.table+" WHERE aUserNummer=?", new Parameter("aUserNummer", usernummer));
		if (id == null)
		{
			throw new ApplicationException(Sprachtools.Translate("Der Benutzer konnte nicht gefunden werden."));
		}
		return new User(Current, int.Parse(id));
	}
	
	/// <summary>The ID of the user with this user number; 0 when there is none.</summary>
	public static int Exists(string usernummer)
	{
		string id = Current.Datenbankverbindung.gettext("SELECT UserID FROM "+Current.table+" WHERE aUserNummer=?", new Parameter("aUserNummer", usernummer));
		// int.Parse is only reached when a row was found, so a missing user gives 0 instead of an
		// exception.
		return id == null ? 0 : int.Parse(id);
	}

	#endregion

	#region Kopieren des aktuellen Benutzers

	/// <summary>
	/// Builds a new, unsaved user that shares the connection, mandant and table of the given one.
	/// The result has userID 0 and isnew true until Save inserts it.
	/// </summary>
	public User (User user)
	{
		dbConn		= user.dbConn;
		mandant		= user.Mandant;
		table		= user.table;

		// Only the text after the first slash counts: "srv/lager" gives "lager", and "a/b/c" gives
		// "b". mandantbez goes into every hashed account name, so this choice has to match the one
		// the login constructor made.
		if (mandant.Bezeichnung.IndexOf('/') > -1)
		{
			mandantbez = mandant.Bezeichnung.Split('/')[1];
		} 
		else mandantbez = mandant.Bezeichnung;
		rechte		= new Rechte(this);

		username		= "Neuer User";
		DateTime now	= dbConn.GetDateTime();
		// Both dates come from the server clock rather than the local one, so they agree with
		// dates other stations write.
		angelegt		= new FenvitoDate(now);
		geändert		= new FenvitoDate(now);
		userID			= 0;
		benutzerID		= 0;
		anschrift		= new Anschrift(this);
		isnew			= true;
		// Reserves the next number of the "User" sequence over column aUsernummer. Save writes it
		// back through laufNummer.Save.
		laufNummer		= new LaufnummerAlpha ("User", user.table, "aUsernummer");
		userNr			= laufNummer.Nummer;
		typ				= Benutzertyp.Manuell;
		// Laden is skipped because there is no row yet. Laden2 only loads the group tables, and
		// with userID 0 the user-group table comes back empty.
		Laden2();
	}

	#endregion

	#region Ein bestimmter User der Datenbank

	/// <summary>
	/// Reads an existing user row through the given user's connection, for display or editing.
	/// Laden throws when no row exists, and it returns early when userID is 0. Group tables are
	/// only read when rechteladen is true.
	/// </summary>
	public User	(User user, int userID, bool rechteladen)
	{
		this.userID		= userID;
		table			= user.table;
		dbConn			= user.Datenbankverbindung;
		mandant			= user.Mandant;

		if (mandant.Bezeichnung.IndexOf('/') > -1)
		{
			mandantbez = mandant.Bezeichnung.Split('/')[1];
		} 
		else mandantbez = mandant.Bezeichnung;

		Laden();
		if (rechteladen)
			Laden2();
	}

	public User (User user, int userID) : this (user, userID, false)
	{
	}
	#endregion

	#region Login

	/// <summary>
	/// Login without the mandant override and as a normal user, not an update user.
	/// </summary>
	public User (string Mandant, string Server, uint Port, string Interface, string Username, string Password)
		: this (Mandant, Server, Port, Interface, Username, Password, false, false)
	{
	}

	/// <summary>
	/// The steps must run in this order: hash the credentials, open the connection, check the
	/// mandant, find and check the user row, mark the login, record the session, merge the rights
	/// and build the principal. Every refusal closes the connection, sets userID to 0 and throws;
	/// several also show a message box first.
	/// </summary>
	public User(string Mandant, string Server, uint Port, string Interface, string Username, string Password, bool MandOverride, bool UpdateUser)
	{
		// The override skips the mandant lock check. Only an already logged-in Current holding
		// role "43" may request it.
		if (MandOverride)
		{
			if (currentUser == null)
				throw new System.Security.SecurityException(Sprachtools.Translate("Anforderung für Hauptberechtigung fehlgeschlagen.\r\n(Keine Rollen verfügbar, da 'User.Current' == null)"));
			if (!currentUser.IsInRole("43"))
				throw new System.Security.SecurityException(Sprachtools.Translate("Anforderung für Hauptberechtigung fehlgeschlagen."));
		}

		this.UpdateUser = UpdateUser;
		primaryUser = true;

		username = Username;

		// A mandant name containing a slash uses the lowercase Crypt login and the Crypt32
		// password; otherwise Crypt is used for both. EncryptedLogin, EncryptedPassword and
		// RenameUser produce the same forms, and any mismatch leaves the account unable to log in.
		if (Mandant.IndexOf('/') > -1)
		{
			mandantbez = Mandant.Split('/')[1];
			crypt_user = Crypt(username + '@' + mandantbez).ToLower();
			crypt_pass = Crypt32(username + ':' + Password + '@' + mandantbez);
		} 
		else
		{
			mandantbez = Mandant;
			crypt_user = Crypt(username + '@' + mandantbez);
			crypt_pass = Crypt(username + ':' + Password + '@' + mandantbez);
		}

		try
		{
			dbConn = new DB_Connection(Interface, Mandant, Server, Port, crypt_user, crypt_pass);
		}
		catch (Exception e)
		{
			Exception newe = new Exception(Conv_Confidential_Msg(e.Message));
			newe.HelpLink = e.HelpLink;
			throw newe;
		}

		if (dbConn.getDB_Type == DB_TYPE.POSTGRES)
		{
			table = "benutzer";
		}

		// An update user skips the mandant object, the lock check, the version check and Laden,
		// and later loads only the three group tables. Current is set here, before anything else,
		// so later calls find a global connection.
		if (UpdateUser)
		{
			if (currentUser == null || !currentUser.eingeloggt)
			{
				currentUser = this; // damit die globale Datenbankverbindung noch vor dem Attribut ZDBConnection gesetzt wird
				DB_Connection.ErrorDialogHelper = new ErrorDialogHelper();
			}
			System.Diagnostics.Trace.WriteLine("Update-User");
		}
		else
		{
			// The mandant is read through this user, so it needs dbConn to be open already.
			mandant = new Mandant (this, Mandant);
			// Users named "boss" or "admin" only get a warning for a locked mandant and go on.
			// Everyone else has the connection closed and gets a bare Exception.
			if (!MandOverride && mandant.Sperre)
			{
				if (username == "boss" || username == "admin")
					MessageBox.Show(
						Sprachtools.Translate("Der Mandant '{0}' wurde gesperrt.\n\n" +
						"Aufgrund ihrer administrativen Berechtigung wird ihnen trotzdem der Zugriff gewährt.\n\n" +
						"Bitte prüfen Sie ob gerade ein Update bzw. eine Wartung der Datenbank durchgeführt wird !", mandant.Bezeichnung),
						Sprachtools.Translate(" Hinweis"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				else
				if (username != "boss" && username != "admin")
				{
					this.dbConn.Close();
					MessageBox.Show(Sprachtools.Translate("Der Mandant '{0}' wurde gesperrt.\nBitte wenden sie sich an ihren Datenbankadministrator.", mandant.Bezeichnung), Sprachtools.Translate(" Fehler"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
					userID = 0;
					throw new Exception();
				}
			}

			//Versionsprüfung Anfang
			string [] pstrMandVers = mandant.FenvitoVersion.Split('.');
			// Turns "major.minor.build" into one number: "2.4.3" gives 2*1000000 + 4*10000 + 3*100
			// = 2040300. The text needs at least three numeric parts, or the indexing or
			// conversion throws.
			int nMandVers	= Convert.ToInt32(pstrMandVers[0]) * 1000000 +
							Convert.ToInt32(pstrMandVers[1]) * 10000 +
							Convert.ToInt32(pstrMandVers[2]) * 100;

			byte pMajor		= 2;
			byte pMinor		= 4;
			byte pBuild		= 3;
			// The lowest mandant version accepted, 2.4.3, which is 2040300.
			int nMinVers	= pMajor * 1000000 + pMinor * 10000 + pBuild * 100;
			Version pVersion= Assembly.GetExecutingAssembly().GetName().Version;
			int nMaxVers	= pVersion.Major * 1000000 + pVersion.Minor * 10000 + pVersion.Build * 100;

			if (pVersion.Revision > 1)
				nMaxVers += pVersion.Revision;

			// When the assembly is older than the fixed minimum, the bounds are swapped so the
			// range test below still works on an ordered pair.
			if (nMaxVers < nMinVers)
			{
				int nswap = nMinVers;
				nMinVers = nMaxVers;
				nMaxVers = nswap;
			}

			// A mandant outside [nMinVers, nMaxVers] is refused. msg says whether the mandant is
			// older or newer, and full describes the supported range.
			if (nMandVers < nMinVers || nMandVers > nMaxVers)
			{
				string msg, full;

				if (nMandVers < nMinVers)
					msg = "ältere";
				else
					msg = "neuere";
				if (nMinVers == nMaxVers)
					full = "mit der Version '" + string.Format("{0}.{1}.{2:D2}", pMajor, pMinor, pBuild);
				else
					full = "mit Versionen zwischen 'V" + string.Format("{0}.{1}.{2:D2}", pMajor, pMinor, pBuild) +
								"' und 'V" + string.Format("{0}.{1}.{2:D2}", pVersion.Major, pVersion.Minor, pVersion.Build);

				MessageBox.Show(
					Sprachtools.Translate("Für die Arbeit an diesem Mandanten ('V{0}') benötigen sie eine {1} FENVITO Avenue Version.\n" +
					"Ihre Version unterstützt nur Mandanten {2}' .\n\n" +
					"Bitte wenden sie sich an ihren Administrator oder starten sie das Updateprogramm.",
					mandant.FenvitoVersion, msg, full),
					Sprachtools.Translate(" Falsche FENVITO Avenue Version"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				// The connection is closed before the throw. The exception's Data carries the
				// database name, server, port, interface and mandant version for whoever catches
				// it.
				this.dbConn.Close();
				this.userID = 0;

				FenvitoWrongVersionException WrongVers = new FenvitoWrongVersionException();
				DB_Connection dbConnMand = mandant.DBConn;
				WrongVers.Data.Add("DbName", mandant.Datenbank);
				WrongVers.Data.Add("Server", dbConnMand.Server);
				WrongVers.Data.Add("Port", dbConnMand.Port);
				WrongVers.Data.Add("Interface", dbConnMand.getIFace);
				WrongVers.Data.Add("MandVersion", mandant.FenvitoVersion);
				throw (WrongVers);
			} 
			//Versionsprüfung Ende
		}

		// The plain user name (not the hash) finds the row. No row gives a message, userID 0 and a
		// bare Exception.
		IList queryResult = dbConn.getSingleColumn_Raw(string.Format("SELECT UserID FROM {0} WHERE aUserName=?", table), new Parameter("aUserName", Username));
		if (queryResult == null || queryResult.Count == 0)
		{
			MessageBox.Show(Sprachtools.Translate("Der User '{0}' konnte im Mandant '{1}' nicht gefunden werden.\nBitte wenden sie sich an ihren Datenbankadministrator.", username, this.dbConn.Database), Sprachtools.Translate(" Fehler"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
			userID = 0;
			throw new Exception();
		}
		userID = Convert.ToInt32(queryResult[0]);

		//Benutzer auf 'gesperrt' überprüfen
		if (dbConn.gettext("SELECT bGesperrt FROM " + table + " WHERE userID=" + userID) == "1")
		{
			// bGesperrt read as text "1" locks the user. The connection is closed before the
			// message so the refused login leaves no open session behind.
			this.dbConn.Close();
			MessageBox.Show(Sprachtools.Translate("Der User '{0}' wurde gesperrt.\nBitte wenden sie sich an ihren Datenbankadministrator.", username), Sprachtools.Translate(" Fehler"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
			userID = 0;
			throw new Exception();
		}

		// The update user reads the three group tables directly, without Laden2's table locks. The
		// normal login reads the row, loads the tables under lock and builds the menu.
		if (UpdateUser)
		{
			zdtGroup = new FenvitoDataTable(dbConn, "SELECT GruppenID,blobRollenRechte FROM Benutzergruppen");
			zdtGroupRef = new FenvitoDataTable(dbConn, "SELECT RootID,NodeID FROM BenutzergruppenRef ORDER BY RootID,NodeID");
			zdtUsrGrpRef = new FenvitoDataTable(dbConn, "SELECT * FROM User_Gruppen WHERE UserID=" + UserID);
		} 
		else
		{
			rechte = new Rechte (this);
			Laden ();
			Laden2();
			menuVerwaltung = new MenuVerwaltung (this);
		}

		String s_remoteIP = null, s_hostname = null;
		try
		{
			// On MySQL the process list holds one row per connection, and the row whose Id equals
			// this connection's ID gives the "address:port" Host. On PostgreSQL the query builds
			// that single row itself from this connection's ID and the client address and port.
			string info = "SHOW FULL PROCESSLIST";

			if (dbConn.getDB_Type == DB_TYPE.POSTGRES)
			{
				info = "SELECT " + dbConn.ConnectionID + " AS id,(rtrim(inet_client_addr()::text,'/32') || ':' || inet_client_port()::text) AS host";
			}

			using (DataReaderEx dr = dbConn.getResultReaderEx(info))
			{
				while (dr.Read())
				{
					if (dr.GetInt32("Id") == dbConn.ConnectionID)
					{
						s_hostname = dr.GetString("Host");
						// The text before ':' is handed to Resolver. When that yields nothing, a
						// Resolver without argument supplies the address instead.
						s_remoteIP = new Resolver((s_hostname).Split(':')[0]).DottetAddress(0);
						if (s_remoteIP == null || s_remoteIP == "")
							s_remoteIP = new Resolver().DottetAddress(0);
						break;
					}
				}
			}
		} 
		catch
		{
		}
		// Any failure in the lookup above is swallowed, and null becomes "", so the session row
		// below never gets a null address or host.
		if (s_remoteIP == null)
			s_remoteIP = "";
		if (s_hostname == null)
			s_hostname = "";

		// Counts the login, sets the login flag and time from the server's date expression, and
		// stores the connection ID in CurrentPort. Logins is then read back, so the value reflects
		// what the server holds.
		dbConn.nonquery("UPDATE " + table + " SET Logins=Logins+1,bEingeloggt=1,dateEingeloggt=" + dbConn.Functions.DateAndTime.ExpressionString + ",CurrentPort=" + dbConn.ConnectionID + " WHERE UserID=" + userID);
		logins	= (int)dbConn.getSingleRow_Raw("SELECT Logins FROM " + table + " WHERE UserID=" + userID)[0];

		bool globalIsNull = false;
		// Only the first logged-in object becomes Current. globalIsNull remembers this so the
		// thread principal is only replaced for that object.
		if (currentUser == null || !currentUser.eingeloggt)
		{
			currentUser = this; // damit die globale Datenbankverbindung noch vor dem setzen der userID gesetzt werden kann

			DB_Connection.ErrorDialogHelper = new ErrorDialogHelper();
			globalIsNull = true;
		}
	
		verbID	= 0;
		// The setter first asks the Eingeloggt getter, which compares against Current and the
		// process list. That is why Current must already be set at this point. A duplicate login
		// throws with HelpLink "#1000".
		this.Eingeloggt = true;

		station_key = CallaTia.Lizenzen.StationKey;

		// Closes this user's old sessions that never logged out by giving them a logout time equal
		// to their login time. The row inserted next is then the only open one, which
		// IstEingeloggt relies on.
		dbConn.nonquery("UPDATE DbVerbindungen SET dateLogout=dateLogin WHERE UserID=" + userID + " AND dateLogout IS NULL");
		// Ticks is Environment.TickCount, the milliseconds since this station started.
		// GetLastTimestamp uses it to tell whether the station has restarted since this session
		// began. UID ties the row to the station.
		verbID	= dbConn.InsertValues_ID("DbVerbindungen",
			new Parameter("UserID"		, userID, OdbcType.Int ),
			new Parameter("aUserName"	, username),
			new Parameter("ThreadID"	, dbConn.ConnectionID, OdbcType.Int ),
			new Parameter("aIP"			, s_remoteIP),
			new Parameter("aHost"		, s_hostname),
			new Parameter("UID"			, station_key),
			new Parameter("Ticks"		, Environment.TickCount, OdbcType.Int ),
			new Parameter("dateLogin"	, dbConn.Functions.DateAndTime.ExpressionValue ),
			new Parameter("dateLogout"	, DBNull.Value ));

		// Needs the group tables loaded above. The result is stored in slRollenRechte, which
		// GeneratePricipal turns into roles.
		Read_User_Gruppen(this);

		Konfig = new Konfiguration(this);

		// GeneratePricipal erst hier, da Konfig vorher noch nicht gesetzt ist !!
		if (globalIsNull)
			GeneratePricipal();
	}

	#endregion

	#region Destruktor

	/// <summary>
	/// Logout only clears the in-memory flag, so finalization writes nothing to the database and
	/// does not close the connection.
	/// </summary>
	~User()
	{
		Logout();
	}

	#endregion

	#endregion

	#region private Methoden

	/// <summary>
	/// The hashed server account name and password. They are set by the login constructor, Laden
	/// (name only), EncryptedLogin, EncryptedPassword and RenameUser.
	/// </summary>
	string crypt_user, crypt_pass;

	#region Generierung von Codeblöcken

	/// <summary>
	/// Replaces the hashed login with the plain user name and the hashed password with "*****".
	/// Both fields must be non-null, because IndexOf throws on null.
	/// </summary>
	public string Conv_Confidential_Msg(string msg)
	{
		if (msg.IndexOf(crypt_user) != -1)
		{
			msg = msg.Replace(crypt_user, username);
		} 
		if (msg.IndexOf(crypt_pass) != -1)
		{
			msg = msg.Replace(crypt_pass, "*****");
		} 
		return msg;
	}

	#endregion
	
	#region Benutzerattribute

	#region Benutzerrechte einlesen
	
	/// <summary>
	/// Groups are collected first: each group the user belongs to, plus all groups below it in the
	/// tree, keyed by GruppenID text so that each is taken once. Their blobs are unrolled into
	/// role-to-rights bytes and ORed per role. The user's own blob is then combined through
	/// Rechte.EffektiveRechte. The group tables come from this object, while the user's blob is
	/// read from usr and the result is written to usr.
	/// </summary>
	internal void Read_User_Gruppen(User usr)
	{
		// Rebuilds gb1 from the group edge table so that NextLeaf walks the current tree.
		Load_gb1();
		SortedList hashGB = new SortedList();

		int col = zdtUsrGrpRef.GetOrdinal("GruppenID");
		zdtUsrGrpRef.First();
		while (!zdtUsrGrpRef.EOF)
		{
			// Locate moves zdtGroup's cursor to the group. Column 0 is GruppenID and column 1 is
			// the rights blob. A group already collected keeps its first entry.
			if (zdtGroup.Locate("GruppenID", zdtUsrGrpRef.GetString(col)))
			{	
				string sh = zdtGroup.GetString(0);
				if (!hashGB.ContainsKey(sh))
					hashGB.Add(sh, zdtGroup.GetValue(1));
			}

			// The depth counter starts at 0 for each group the user belongs to directly.
			int jj = 0;
					
			NextLeaf(ref hashGB, zdtUsrGrpRef.GetInt32(col), ref jj);
			zdtUsrGrpRef.Next();
		}

		SortedList slmerge = new SortedList();

		foreach (DictionaryEntry dicRolleBit in hashGB)
		{
			// Only byte[] values are unrolled. A group without a blob, for example one read as
			// DBNull, adds no rights.
			if (dicRolleBit.Value is byte[])
			{
				// The group ID is handed to Unroll along with the blob, because a version 3 blob's
				// pairs are read using the owner's ID.
				foreach (KeyValuePair<Rolle, byte> rr in Rolle.Unroll((byte[])dicRolleBit.Value, Convert.ToInt32(dicRolleBit.Key)))
				{
					byte RolleByte = (byte)rr.Key.Value;
					//Abb. Rechte merfen oder ersetzen
					if (slmerge.ContainsKey(RolleByte))
						slmerge[RolleByte] = (byte)((byte)slmerge[RolleByte] | rr.Value);
					else
						slmerge.Add(RolleByte, rr.Value);
				}
			}
		}

		// The user's own blob is unrolled with the user's ID as owner. Its byte is combined with
		// the group result, or with 0 when no group mentions the role.
		foreach (KeyValuePair<Rolle, byte> rr in Rolle.Unroll(usr.blobRollenRechte, usr.UserID))
		{
			byte RolleByte = (byte)rr.Key.Value;

			//'User' Rollen-Recht merfen oder ersetzen
			if (slmerge.ContainsKey(RolleByte))
				slmerge[RolleByte] = Rechte.EffektiveRechte(rr.Value, (byte)slmerge[RolleByte]);
			else
				slmerge.Add(RolleByte, Rechte.EffektiveRechte(rr.Value, 0));
		}

		// "boss" and "admin" replace the merged result with every role in Roles.list at 0x0f,
		// whatever the groups say.
		if (usr.Username == "boss" || usr.Username == "admin")
		{
			byte RechteByte = 0x0f;	// alle Rechte setzen
			slmerge.Clear();

			foreach (DictionaryEntry dic in Roles.list)
			{
				slmerge.Add((byte)dic.Value, RechteByte);
			}
		}
		else
		{
			// The low nibble holds granted bits, and the high nibble removes bits from it. For
			// 0x2B, 0x0B & ~0x02 gives 0x09.
			for (int ii = 0; ii < slmerge.Count; ii++)
			{
				byte b = (byte)slmerge.GetByIndex(ii);
				slmerge.SetByIndex(ii, (byte)(b & 0x0f & ~(b >> 4)));
			}
		}
		usr.slRollenRechte = slmerge;
	}

	/// <summary>
	/// Copies the RootID/NodeID pairs into gb1 in the query's sort order, which NextLeaf's early
	/// break depends on. With no rows, gb1 keeps whatever it held before, null at first.
	/// </summary>
	private void Load_gb1()
	{
		int z = zdtGroupRef.RowCount;

		if (z != 0)
		{
			gb1 = new int[z, 2];
			int i = 0;
			zdtGroupRef.First();
			while (!zdtGroupRef.EOF)
			{
				gb1[i, 0] = zdtGroupRef.GetInt32(0);
				gb1[i, 1] = zdtGroupRef.GetInt32(1);
				i++;
				zdtGroupRef.Next();
			}
		}
	}

	/// <summary>
	/// Edges of the group tree: column 0 is the parent GruppenID and column 1 is the child.
	/// </summary>
	internal int[,] gb1 = null;
	//KnotenStufe
	private void NextLeaf(ref SortedList sl, int idx, ref int level)
	{
		// The limit of 32 ends recursion on cycles. With edges 1→2, 2→3 and 3→1 the walk goes
		// round until level passes 32. level rises before each descent and falls after it, so it
		// counts depth, not visits.
		if(gb1 == null || level > 32)
			return;
		string s;
		bool wasthere = false;
		// Rows are sorted by RootID, so the rows for idx form one run. The first non-matching row
		// after that run ends the scan. A child that is missing from zdtGroup is neither added nor
		// descended into.
		for (int i=0; i < gb1.GetLength(0); i++)
		{
			if (gb1[i, 0] != idx)
			{
				if (wasthere)
					break;
				else
					continue;
			}
			wasthere = true;
			int j = gb1[i, 1];
			if (zdtGroup.Locate("GruppenID", j.ToString()))
			{
				s = zdtGroup.GetString(0);
				if (!sl.ContainsKey(s))
					sl.Add(s, zdtGroup.GetValue(1));
						
				level++;
				NextLeaf(ref sl, gb1[i, 1], ref level);
				level--;
			}
		}
	}

	#endregion

	#region Laden/Aktualisieren der Benutzerdaten

	/// <summary>
	/// Fills every field from the user row. The hashed login is rebuilt with Crypt alone, without
	/// lowercasing. When no row matches, an ApplicationException with HelpLink "User::Laden" is
	/// thrown.
	/// </summary>
	private void Laden()
	{
		if (UserID == 0)
			return;

		using (DataReaderEx dr = dbConn.getResultReaderEx("SELECT * FROM " + table + " WHERE UserID=" + UserID))
		{
			if (dr.Read())
			{
				username			= dr.GetString("aUsername");
				this.userNr			= dr.GetString("aUsernummer");
				this.vorname		= dr.GetString("aVName");
				this.nachname		= dr.GetString("aName");
				this.funktion		= dr.GetString("aFunktion");
				this.abteilung		= dr.GetString("aAbteilung");
				this.vorwahlFest	= dr.GetString("aVorTel");
				this.telefon		= dr.GetString("aTel");
				this.fax			= dr.GetString("aFax");
				this.vorwahlMobil	= dr.GetString("aVorHandy");
				this.mobil			= dr.GetString("aHandy");
				eingeloggt			= dr.GetBoolean("bEingeloggt");
				angelegt			= dr.GetFenvitoDate("dateAngelegt");
				geändert			= dr.GetFenvitoDate("dateLtzAenderung");
				gesperrt			= dr.GetBoolean("bGesperrt");
				bereichsID			= dr.GetNullsafeInt("BereicheID");
				crypt_user			= Crypt(username + '@' + mandantbez);

				smtpUsername		= dr.GetNullsafeString("aSMTP_User");
				// The stored SMTP password blob is decrypted by CryptoClass. Save encrypts it
				// again with CryptPass.
				smtpPassword		= CryptoClass.DecryptPass(dr.GetArray("blobSMTP_Password"));

				#region Lade persID

				benutzerID			= dr.GetNullsafeInt("persID");
				// An eTyp that Benutzertyp does not know falls back to Manuell.
				typ = Benutzertyp.GetByID(dr.GetInt32("eTyp"));

				if (typ == null) typ = Benutzertyp.Manuell;

				// Manual, POS and terminal users keep the e-mail and address of their own row.
				// Linked types take the name, e-mail and address from the linked staff, temporary
				// worker or customer record. For a customer, the two firm lines take the place of
				// first and last name.
				if (typ == Benutzertyp.Manuell || typ == Benutzertyp.Kasse_POS || IsTerminalUser(typ))
				{
					this.mail = dr.GetString("aEmail");
					this.anschriftID = dr.GetInt32("AnschriftID");
				}
				else
				{
					try
					{
						SelectQuery resQuery = new SelectQuery();
						if (typ == Benutzertyp.Personal)
						{
							PersonalTable pt = new PersonalTable("p");
							
							resQuery.Select(pt.aVName, pt.aName, pt.aEMail, pt.AnschriftID);
							resQuery.From(pt);
							resQuery.Where(pt.PersID == benutzerID);
						}
						else if (typ == Benutzertyp.Fremdarbeiter)
						{
							LeiharbeiterTable lt = new LeiharbeiterTable("l");
							
							resQuery.Select(lt.aVName, lt.aName, lt.aEMail, lt.AnschriftID);
							resQuery.From(lt);
							resQuery.Where(lt.LeihArbID == benutzerID);
						}
						else if (typ == Benutzertyp.Lieferant)
						{
							KundenTable kt = new KundenTable("k");
							
							resQuery.Select(kt.aFirm1, kt.aFirm2, kt.aEmail, kt.AnschriftID);
							resQuery.From(kt);
							resQuery.Where(kt.KundenID == benutzerID);
						}
						else
							throw new FenvitoException("Benutzerverwaltung.User.Laden(): Unbekannter Benutzertyp");

						// When the linked row is missing, the names from the user row stay, and
						// mail and anschriftID keep the values they had before.
						using (DataReaderEx pers = dbConn.getResultReaderEx(resQuery.QueryString))
						{
							if (pers.Read())
							{
								this.vorname = pers.GetNullsafeString(0);
								this.nachname = pers.GetNullsafeString(1);
								this.mail = pers.GetNullsafeString(2);
								this.anschriftID = pers.GetInt32(3);
							}
						}

					}
					catch (Exception ex)
					{
						Trace.WriteLine(ex.Message, "Keine EMail");
						this.mail = "";
						this.anschriftID = 0;
					}
				}
				#endregion

				blobRollenRechte	= dr.GetArray("blobRollenRechte");
			} 
			else
			{
				ApplicationException ex = new ApplicationException(Sprachtools.Translate( "Der Benutzer wurde nicht gefunden"));
				ex.HelpLink = "User::Laden";
				throw ex;
			}
		}
	}

	private void Laden2()
	{
		try
		{
			// Locks Benutzergruppen, BenutzergruppenRef, User and User_Gruppen for reading while
			// the three tables are read, so the groups, the tree and the memberships match each
			// other. finally releases the locks on success and on failure.
			dbConn.LockTables("Benutzergruppen", "READ, BenutzergruppenRef READ, User READ, User_Gruppen READ");
			zdtGroup = new FenvitoDataTable(dbConn, "SELECT GruppenID,blobRollenRechte FROM Benutzergruppen");
			zdtGroupRef = new FenvitoDataTable(dbConn, "SELECT RootID,NodeID FROM BenutzergruppenRef ORDER BY RootID,NodeID");
			zdtUsrGrpRef = new FenvitoDataTable(dbConn, "SELECT * FROM User_Gruppen WHERE UserID=" + UserID);
		} 
		catch (Exception ex)
		{
			throw ex;
		} 
		finally
		{
			dbConn.UnlockTables();
		}
	}

	/// <summary>
	/// Rereads the row, then the group tables, then merges the rights, in that order, because each
	/// step uses the previous one. The thread principal is only rebuilt when this object equals
	/// Current.
	/// </summary>
	public void Refresh()
	{
		Laden();
		Laden2();
		Read_User_Gruppen(this);
		if (this.Equals(Current))
		{
			this.GeneratePricipal();
		}
	}

	#endregion

	#region Passwort und Mandanten-Gruppe überprüfen

	/// <summary>
	/// For a new user only the fields change: the name is converted to ANSI, then hashed, then the
	/// password is hashed with that name, which also sets bNewPassword, so the order matters. Save
	/// creates the server account later. An existing user is renamed and given the new password on
	/// the server right away through RenameUser.
	/// </summary>
	public bool Set_User_Password(string Username, string Password)
	{
		if (isnew)
		{
			username		= Unicode2Ansi_String(Username);
			EncryptedLogin	= username;
			EncryptedPassword	= Password;
			return true;
		}
		
		return RenameUser(Username, Password);
	}

	public ArrayList GetProcessList()
	{
		if (dbConn.getDB_Type == DB_TYPE.MySQL)
		{
			char [] cHost = {':'};
			string [] strInfo;

			ArrayList userProcesses = new ArrayList();
			using (DataReaderEx dr = dbConn.getResultReaderEx("SHOW FULL PROCESSLIST"))
			{
				while (dr.Read())
				{
					if ( dr.GetString("db") == dbConn.Database && 
						dr.GetString("Command") != "Killed" )
					{
						strInfo = new string[4];
						strInfo[0] = dr.GetString("User");
						strInfo[1] = dr.GetString("Id");
						strInfo[2] = dr.GetString("Time");

						//Wenn host mit port, dann Trennen, ansonsten direkt abfüllen
						strInfo[3] = dr.GetString("Host").Split(cHost, 2)[0];
						userProcesses.Add(strInfo);
					}
				}
			}
			return userProcesses;
		} 
		else
			throw new Exception(Sprachtools.Translate("GetProcessList(): Der Datenbanktyp wird noch nicht unterstützt."));
	}
	
	/// <summary>
	/// Reads the user's newest session row and returns its last sign of life, or DateTime.MinValue
	/// when there is no row or the session was logged out. As a side effect it sets bRestarted and
	/// overwrites station_key with the row's UID.
	/// </summary>
	public DateTime GetLastTimestamp()
	{
		//Verbindung holen
		string qry = 
			"SELECT ConnID,dateLogout,dateLogin,Ticks,UID FROM DbVerbindungen " +
			"WHERE UserID=" + ID + " AND dateLogin <= NOW() ORDER BY dateLogin DESC LIMIT 1";
		using (DataReaderEx dr = dbConn.getResultReaderEx(qry))
		{
			if (dr.Read())
			{
				//Datenbank restarted?
				station_key = dr.GetString("UID");
				if (station_key == Current.StationKey)
				{
					// Login time minus the uptime at login gives the station's start time. Server
					// now minus the current uptime gives it again. Login at 10:00 with 3,600,000
					// ms and now 11:00 with 7,200,000 ms both give 09:00, so no restart. A gap
					// over 10 seconds sets bRestarted.
					TimeSpan dbStart = new TimeSpan(dr.GetInt64("Ticks")*10000);
					DateTime ts1 = dr.GetDateTime("dateLogin"); 
					DateTime ts2 = ts1.Subtract(dbStart);

					long Ticks = Convert.ToInt64(Environment.TickCount);
					TimeSpan nowTicks = new TimeSpan(Ticks*10000);
					DateTime DBnow = dbConn.GetDateTime().Subtract(nowTicks);

					TimeSpan ts = ts2.Subtract(DBnow);
					this.bRestarted = Math.Abs(ts.TotalSeconds) > 10;
				}
				//Anwendung regulär ausgeloggt?
				object o = dr.GetValue("dateLogout");
				// An open session (null, DBNull or MinValue logout) asks Lizenzen for the
				// connection's last sign of life. A closed one reports MinValue.
				if (o == null || DBNull.Value.Equals(o) || dr.GetDateTime("dateLogout") == DateTime.MinValue)
				{
					lastTimestamp = Lizenzen.GetConnAliveTS(dr.GetInt32("ConnID"), this.ID);
				}
				else
				{
					lastTimestamp = DateTime.MinValue;
				}
				return lastTimestamp;
			}
			
			return DateTime.MinValue;
		}
	}
	DateTime lastTimestamp = DateTime.MinValue;
	#endregion

	#region Login/Logout

	[FenvitoNonSerialisableAttribute]
	public string ClientVersionString
	{
		set { clientVersionString = value; }
		get { return clientVersionString; }
	}

	/// <summary>
	/// On MySQL, for Current's own login, the connection on Current's connection ID supplies the
	/// station address. Another connection of the same login from a different address counts as
	/// logged in at once. One from the same address only counts together with the timestamp test.
	/// Other users skip straight to the timestamp test. PostgreSQL always answers false.
	/// </summary>
	public bool Eingeloggt
	{
		get
		{
			if (dbConn.getDB_Type == DB_TYPE.MySQL)
			{
				bool us;

				string fromDB = Current.Datenbankverbindung.ConnectionID.ToString();
				if (EncryptedLogin == Current.EncryptedLogin)
				{
					us = true;

					ArrayList pList = GetProcessList();
					string keyip = "";
					foreach (string[] s in pList)
					{
						if (s[0] == EncryptedLogin && s[1] == fromDB)
						{
							keyip = s[3];
							break;
						}
					}

					int intTwin = 0;
					foreach (string[] s in pList)
					{
						if (s[0] == EncryptedLogin && s[1] != fromDB)
						{
							if (s[3] != keyip)
							{
								//Bei Login mit einem anderen Rechner gleich OK
								return true;
							}
							intTwin++;
						}
					}
					us = intTwin > 0;
				}
				else
				{
					us = true;
				}

				if (us)
				{
					//Zuletzt noch die TimeStamps kontrollieren
					return (dbConn.GetDateTime().Subtract(GetLastTimestamp()) > new TimeSpan(0, 5, 30)) ? false : (bRestarted ? false : true);
				}
				else
				{
					return false;
				}
			}
			else if (dbConn.getDB_Type == DB_TYPE.POSTGRES)
			{
				return false;
			}
			else
				throw new Exception(Sprachtools.Translate("Eingeloggt: Der Datenbanktyp wird noch nicht unterstützt."));
		}
		set	
		{
			// Setting true throws when a live login already exists. LogoutEx(false) then closes
			// the connection without touching the rows. The login time comes from the server, or
			// from the local clock if the server cannot be asked.
			if (value)
			{
				if (Eingeloggt)
				{
					LogoutEx(false);
					ApplicationException Ex = new ApplicationException("Sie sind bereits in dieser Datenbank eingeloggt.");
					Ex.HelpLink = "#1000";
					throw Ex;
				}
				try
				{
					// Das passiert am Server, da lokale Zeit abweichen kann
					loginTime = dbConn.GetDateTime();
				}
				catch
				{
					loginTime = DateTime.Now;
				}
			}
			eingeloggt = value;
		}
	}
	
	/// <summary>
	/// Only clears the in-memory flag. LogoutEx also resets the rows and closes the connection.
	/// </summary>
	public void Logout()
	{
		Eingeloggt = false;
	}
	public void LogoutEx() { LogoutEx(true); }
	/// <summary>
	/// With bUpdateDB the user row's flag and port are reset and the session row gets its logout
	/// time, and any error there is ignored. The connection is closed in both cases, and Current is
	/// cleared when it was this object.
	/// </summary>
	public void LogoutEx(bool bUpdateDB)
	{
		if (eingeloggt)
		{
			Logout();
		}
		if (dbConn.State == System.Data.ConnectionState.Open)
		{
			if (bUpdateDB)
			{
				try
				{
					dbConn.EnableExceptions();
					dbConn.nonquery("UPDATE " + table + " SET bEingeloggt=0,CurrentPort=0 WHERE UserID=" + userID);
					if (verbID != 0)
					{
						dbConn.EnableExceptions();
						dbConn.UpdateValues("DbVerbindungen", "ConnID=" + verbID,
							new Parameter ("DateLogout", dbConn.Functions.DateAndTime));
					}
				} 
				catch
				{
				}
			}
			dbConn.Close();
		}
		if(this.Equals(currentUser))
		{
			currentUser = null;
		}
	}

	#endregion

	#region Codier-Funktionen

	/// <summary>
	/// Round-trips the text through the system ANSI code page, so characters that page lacks come
	/// back as its fallback characters. "" is returned as is, and null throws in GetBytes.
	/// </summary>
	public static string Unicode2Ansi_String(string Value)
	{
		if (Value != "")
		{
			Encoding defaultEncoding = Encoding.Default;
			Encoding unicode = Encoding.Unicode;
			return defaultEncoding.GetString(Encoding.Convert(unicode, defaultEncoding, unicode.GetBytes(Value)));
		}
		return Value;
	}

	/// <summary>
	/// Bytes of the text in the system ANSI code page, which is what the hashes below are computed
	/// over. "" gives an empty array.
	/// </summary>
	private static byte[] Unicode2Ansi_Array(string Value)
	{
		if(Value != "")
		{
			Encoding unicode = Encoding.Unicode;
			return Encoding.Convert(unicode, Encoding.Default, unicode.GetBytes(Value));
		}
		return new byte[]{};
	}

	/// <summary>
	/// MD5 of the ANSI bytes turned into 16 characters, one per hash byte: low nibble plus high
	/// nibble plus a shift. The shift starts at the first byte mod 6 and then cycles 0..5. Sums of
	/// 0..35 map to '0'-'9' and 'A'-'Z'. Byte 0xA7 with shift 2 gives 7+10+2 = 19, which maps to
	/// 'J'.
	/// </summary>
	internal static string Crypt(string plaintext)
	{
		StringBuilder sb = new StringBuilder(16);	//Rückgabestring
		byte[] blta = new MD5CryptoServiceProvider().ComputeHash(Unicode2Ansi_Array(plaintext));

		byte Shift = (byte)(blta[0] % 6);

		foreach(byte b in blta)
		{
			byte alpha = (byte)((b&15) + (b>>4) + Shift);
			sb.Append((char)(alpha < 10 ? alpha + 48 : alpha + 55));

			if(Shift >= 5) Shift = 0;
			else Shift++;
		}

		return sb.ToString();
	}

	/// <summary>
	/// MD5 turned into 16 characters from 0-9, A-Z and a-z. alpha = ((b &amp; 63) + (b &gt;&gt; 6)
	/// * shift) % 62, with the shift starting at the first byte mod 7 plus 1 and then cycling 1..7.
	/// Byte 0xC5 with shift 4 gives 5 + 3*4 = 17, which maps to 'H'.
	/// </summary>
	internal static string Crypt16(string plaintext)
	{
		StringBuilder sb = new StringBuilder(16);	//Rückgabestring
		byte[] blta = new MD5CryptoServiceProvider().ComputeHash(Unicode2Ansi_Array(plaintext));

		byte Shift = (byte)(blta[0] % 7 + 1);

		foreach(byte b in blta)
		{
			byte alpha = (byte)(((b&63) + (b>>6) * Shift) % 62);
			sb.Append((char)(alpha + (alpha < 10 ? 48 : alpha < 36 ? 55 : 61)));

			if(Shift >= 7) Shift = 1;
			else Shift++;
		}

		return sb.ToString();
	}

	/// <summary>
	/// SHA-256 turned into 32 characters with no shift. alpha = (b &amp; 15) + (b &gt;&gt; 2) % 6 +
	/// (b &gt;&gt; 4) * 3, which ranges from 0 to 65. 0..9 map to digits, 10..38 to '?' through
	/// '[', and 39..65 to 'a' through '{'. Byte 0x3C gives 12 + 3 + 9 = 24, which maps to 'M'.
	/// </summary>
	internal static string Crypt32(string plaintext)
	{
		StringBuilder sb = new StringBuilder(32);	//Rückgabestring

		byte alpha;
		foreach(byte b in new SHA256Managed().ComputeHash(Unicode2Ansi_Array(plaintext)))
		{
			alpha = (byte)((b&15) + (b>>2)%6 + (b>>4) * 3);
			sb.Append((char)(alpha + (alpha<10 ? 48 : alpha<39 ? 53 : 58)));
		}

		return sb.ToString();
	}

	/// <summary>
	/// Double SHA-1 in uppercase hex behind '*', quoted as an SQL literal: 40 hex digits plus 3
	/// characters. It is the value that SET PASSWORD receives here.
	/// </summary>
	internal static string MySQL_make_scramble_password(string plaintext)
	{
		SHA1Managed sha1 = new SHA1Managed();
			byte[] newpw = sha1.ComputeHash(sha1.ComputeHash(System.Text.Encoding.Default.GetBytes(plaintext)));
		sha1.Clear();

		StringBuilder pass = new StringBuilder(20 * 2 + 3);
		pass.Append("'*");
		foreach (byte b in newpw)
			pass.Append(b.ToString("X2"));
		pass.Append("'");

		return pass.ToString();
	}

	/// <summary>
	/// 'md5' followed by the lowercase hex MD5 of the text, quoted as an SQL literal. Callers pass
	/// the password followed by the role name, which is the form PostgreSQL's md5 passwords take.
	/// </summary>
	internal string Postgres_make_scramble_password(string plaintext)
	{
		MD5CryptoServiceProvider sha1 = new MD5CryptoServiceProvider();
			byte[] newpw = sha1.ComputeHash(System.Text.Encoding.Default.GetBytes(plaintext));
		sha1.Clear();

		StringBuilder pass = new StringBuilder(16 * 2 + 5);
		pass.Append("'md5");
		foreach (byte b in newpw)
			pass.Append(b.ToString("x2"));
		pass.Append("'");

		return pass.ToString();
	}

	#endregion

	#endregion

	#region Benutzerlösung

	/// <summary>
	/// Creates the server account for crypt_user and crypt_pass, so both must be set before the
	/// call. On failure it tries DeleteUser, ignores that attempt's errors, and rethrows the first
	/// error. Clearing bNewPassword stops Save from setting the same password again.
	/// </summary>
	private bool CreateNewUser()
	{
		if (dbConn.getDB_Type == DB_TYPE.MySQL)
		{
			try
			{
				// CREATE USER is only issued when ServerVers is at least 5000200. The GRANT that
				// follows works for both cases here.
				if (dbConn.ServerVers >= 5000200)
				{
					dbConn.nonquery("CREATE USER '" + crypt_user + "'@'%'");
				}
				dbConn.nonquery("GRANT SELECT,INSERT,UPDATE,DELETE,CREATE TEMPORARY TABLES,LOCK TABLES ON " + dbConn.Database + ".* TO '" + crypt_user + "'@'%'");
				dbConn.nonquery("SET PASSWORD FOR '" + crypt_user + "'@'%'=" + MySQL_make_scramble_password(crypt_pass));
				dbConn.nonquery("GRANT SUPER ON *.* TO '" + crypt_user + "'@'%'");
				dbConn.nonquery("FLUSH PRIVILEGES");

				bNewPassword = false;
				return true;
			} 
			catch (Exception ex)
			{
				try
				{
					this.DeleteUser(username);
				}
				catch
				{
				}
				throw ex;
			}
		} 
		else if (dbConn.getDB_Type == DB_TYPE.POSTGRES)
		{
			try
			{
				// The role's password is md5(crypt_pass + crypt_user) in hex. Membership in
				// mandantbez + "_grp" gives the role its table rights.
				dbConn.BeginTransaction();
				StringBuilder SQL = new StringBuilder(1024);
				SQL.Append("CREATE ROLE \"" + crypt_user
					+ "\" LOGIN ENCRYPTED PASSWORD 'md5");
					foreach (byte b in new MD5CryptoServiceProvider().ComputeHash(Encoding.Default.GetBytes(crypt_pass + crypt_user)))
						SQL.AppendFormat("{0:x2}", b);

				SQL.Append("' NOSUPERUSER INHERIT NOCREATEDB NOCREATEROLE");
				dbConn.nonquery(SQL.ToString());
				dbConn.nonquery("GRANT " + mandantbez + "_grp TO \"" + crypt_user + "\"");
				bNewPassword = false;
				dbConn.Commit();
			}
			catch (Exception ex)
			{
				dbConn.Rollback();
				try
				{
					this.DeleteUser(username);
				}
				catch
				{
				}
				throw ex;
			}
			return true;
		} 
		else
			throw new Exception(Sprachtools.Translate("CreateNewUser(): Der Datenbanktyp wird noch nicht unterstützt."));
	}

	#region User rename/delete

	/// <summary>
	/// Copies a reference user under a free name and returns the new ID. The chosen name comes back
	/// through username: "lager", then "lager1", "lager2" and so on until no row has it. Address,
	/// picture and group memberships are copied. Personal fields, rights blob and counters start
	/// empty.
	/// </summary>
	internal int CopyUser(ref string username, User Ref_User)
	{
		int RefUserID = Ref_User.ID;
		int NewUserID = 0;
		try
		{
			dbConn.LockTables(table, "READ, LaufendeNummern READ");
			int result = 0;
			string testusr = username;
			for (;;)
			{
				string oldusr = dbConn.gettext("SELECT COUNT(*) FROM " + table + " WHERE aUserName=?", new Parameter("aUserName", testusr));
				if (oldusr == "0")
				{
					username = testusr;
					break;
				}
				result++;
				testusr = username + result.ToString();
			}

			// A new number is drawn while the user table and LaufendeNummern are locked.
			laufNummer = new LaufnummerAlpha("User", table, "aUsernummer");

			dbConn.BeginTransaction();
			Anschrift AdrRef = new Anschrift(Current, false);
			AdrRef.Übernehmen(Ref_User.Anschrift);
			AdrRef.Save();

			DateTime DBDate = dbConn.GetDateTime();
			// The copied row keeps a terminal type. Any other type becomes Manuell, because the
			// personal link (persID) is cleared.
			NewUserID = dbConn.InsertSelect_ID(table, table, "UserID=" + RefUserID,
				new Parameter("aUserName", username),
				new Parameter("aUserNummer", laufNummer.Nummer),
				new Parameter("aName", null),
				new Parameter("aVName", null),
				new Parameter("persID", null),
				new Parameter("eTyp", IsTerminalUser(Ref_User.Benutzertyp) ? Ref_User.Benutzertyp.ID : Benutzertyp.Manuell.ID),
				new Parameter("aFunktion", null),
				new Parameter("aAbteilung", null),
				new Parameter("aVorTel", null),
				new Parameter("aTel", null),
				new Parameter("aFax", null),
				new Parameter("aVorHandy", null),
				new Parameter("aHandy", null),
				new Parameter("aEmail", null),
				new Parameter("AnschriftID", AdrRef.ID),
				new Parameter("dateAngelegt", DBDate),
				new Parameter("dateLtzAenderung", DBDate),
				new Parameter("bGesperrt", null),
				new Parameter("CurrentIP", ""),
				new Parameter("CurrentPort", 0),
				new Parameter("bEingeloggt", 0),
				new Parameter("Rechte_UsrGrpMnd", 0),
				new Parameter("MenuVersID", null),
				new Parameter("MenuBitArray", null),
				new Parameter("blobRollenRechte", null),
				new Parameter("Logins", 0));

			dbConn.InsertSelect("UserBild", "UserBild", "UserID=" + RefUserID, 
				new Parameter("UserID", NewUserID),
				new Parameter("VersionHash", 0)
				);

			dbConn.InsertSelect("User_Gruppen", "User_Gruppen", "UserID=" + RefUserID, 
				new Parameter("UserID", NewUserID));

			// The new account gets a password made from the current tick count. It is only usable
			// after a password is set later.
			this.EncryptedLogin		= username;
			this.EncryptedPassword	= Environment.TickCount.ToString();
			CreateNewUser();
			dbConn.Commit();
		}
		catch (Exception e)
		{
			dbConn.Rollback();
			throw (e);
		}
		finally
		{
			dbConn.UnlockTables();
		}

		return NewUserID;
	}

	/// <summary>
	/// Role 41 must be present, with no particular rights (RoleAccess.None). MySQL only: it lists
	/// the grants of the hashed name built from username and the database name, and any error gives
	/// null.
	/// </summary>
	internal static IList GetUserPrivileges(DB_Connection dbc, string username)
	{
		// Benutzerrechte abfragen
		Current.RolePermissionEx("41", RoleAccess.None);
		if (dbc.getDB_Type == DB_TYPE.MySQL)
		{
			try
			{
				string UserNull = String.Format(" '{0}'@'%'", Crypt(username + '@' + dbc.Database));
				return dbc.getSingleColumn_Raw("SHOW GRANTS FOR" + UserNull);
			}
			catch {}
		}
		else
			throw new Exception(Sprachtools.Translate("DeleteUser(): Der Datenbanktyp wird noch nicht unterstützt."));
		return null;
	}

	private void DeleteUser(string username)
	{
		// Runs the static DeleteUser on this object's connection.
		DeleteUser(dbConn, username);
	}

	//Privilegien und Tabellenzeilen des Benutzers dbc.Database werden gelöscht
	internal static void DeleteUser(DB_Connection dbc, string username)
	{
		// Benutzerrechte überprüfen
		Current.RolePermissionEx("41", RoleAccess.DeleteX);

		// MySQL only, and it needs full rights on role 41. The grants are saved first. Then, in a
		// transaction, the row is deleted and the account is revoked, dropped and flushed. Account
		// statements are not undone by the transaction's rollback, so mysqlstatus records how far
		// they got.
		if (dbc.getDB_Type == DB_TYPE.MySQL)
		{
			int mysqlstatus = 0;
			IList userGrants = null;
			
			string UserNull = String.Format(" '{0}'@'%'", Crypt(username + '@' + dbc.Database));
			
			try
			{
				// Status des User am Server
				userGrants = GetUserPrivileges(dbc, username);

				dbc.BeginTransaction();
				
				// User in der usereigenen Tabelle auf dem Client löschen
				dbc.EnableExceptions();
				dbc.nonquery("DELETE FROM User WHERE aUserName=?", new Parameter("aUserName", username));
				
				// User am Server löschen
				dbc.EnableExceptions();
				dbc.nonquery("REVOKE ALL PRIVILEGES, GRANT OPTION FROM" + UserNull);
				
				// Status-Änderung merken für Datenrettung
				mysqlstatus = 1;

				dbc.EnableExceptions();
				dbc.nonquery("DROP USER" + UserNull);
				mysqlstatus = 2;

				dbc.EnableExceptions();
				dbc.nonquery("FLUSH PRIVILEGES");
				dbc.Commit();
			}
			catch (Exception ex)
			{
				// Status 2 means the account was dropped, so it is created again, on servers where
				// ServerVers is at least 5000200. Status 1 or more means the rights were revoked,
				// so every saved GRANT statement is run again, one by one, ignoring errors.
				dbc.Rollback();
				
				// Reparaturversuch bei Server
				if (mysqlstatus == 2 && dbc.ServerVers >= 5000200)
				{
					// 2. User angelegt, Rechte aber verloren
					dbc.EnableExceptions();
					try
					{
						dbc.nonquery("CREATE USER" + UserNull);
					} 
					catch {}
				}
				if (mysqlstatus >= 1)
				{
					foreach (string grant in userGrants)
					{
						dbc.EnableExceptions();
						try
						{
							dbc.nonquery(grant);
						}	// ignore exceptions
						catch {}
					}
					// flush von MySQL-Referenz empfohlen.
					dbc.EnableExceptions();
					dbc.nonquery("FLUSH PRIVILEGES");
				}
				throw ex;
			}
		}
		else
			throw new Exception(Sprachtools.Translate("DeleteUser(): Der Datenbanktyp wird noch nicht unterstützt."));
	}

	/// <summary>
	/// true means the name is taken, either as a user row or as a server account under its hash, or
	/// the check itself failed. Callers treat a failed check as taken. Access denied shows a
	/// message when possible.
	/// </summary>
	internal bool CheckUser(string New_name, bool MsgBox)
	{
		string CryptUser = Crypt(New_name + '@' + mandantbez);
		string SelectMysqlUser;
		try
		{
			SelectMysqlUser = "";
			switch (dbConn.getDB_Type)
			{
				case DB_TYPE.MySQL:
					SelectMysqlUser = "SELECT COUNT(*) FROM mysql.user WHERE User='" + CryptUser + "' and Host='%'";
					break;
				case DB_TYPE.POSTGRES:
					SelectMysqlUser = "SELECT COUNT(*) FROM pg_roles WHERE rolname='" + CryptUser + "' AND rolcanlogin";
					break;
				default:
					throw new NotSupportedException(dbConn.getDB_Type.ToString());
			}

			if ((dbConn.gettext("SELECT COUNT(*) FROM " + table + " WHERE aUserName=?", new Parameter("aUserName", New_name)) != "0") ||
				(dbConn.gettext(SelectMysqlUser) != "0" ) )
			{
				if (MsgBox)
					MessageBox.Show(Sprachtools.Translate("Es existiert bereits ein Benutzer '{0}'\nbitte wählen Sie einen anderen Namen.", New_name));
				return true;
			}
		}
		catch (FenvitoException ex)
		{
			if (ex.dbException == DB_EXCEPTIONS.E_ACCESS_DENIED)
			{
				MessageBox.Show(
					Sprachtools.Translate(	"Der Zugriff auf eine privilegierte {0}-Tabelle wurde verweigert.\n\n" +
						"Bitte wenden Sie sich an ihren Datenbank-Administrator.", dbConn.getDB_Type.ToString()),
					Sprachtools.Translate("Benutzer überprüfen"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			return true;
		}
		catch
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// MySQL: builds the new hashes with Crypt. A changed name that CheckUser reports as taken
	/// returns false. In a transaction it renames the row and the account, sets the new password
	/// and moves the rows in the privilege tables. The fields change only after the commit, so a
	/// failure leaves the object on the old name.
	/// </summary>
	internal bool RenameUser(string New_name, string Password)
	{
		if (dbConn.getDB_Type == DB_TYPE.MySQL)
		{
			try
			{
				string CryptUser = Crypt(New_name + '@' + mandantbez);
				string CryptPass = Crypt(New_name + ':' + Password + '@' + mandantbez);
				// An unchanged name skips the check, so the same name with a new password passes.
				if (New_name != username && CheckUser(New_name, true))
				{
					return false;
				}

				dbConn.BeginTransaction();
				dbConn.nonquery("UPDATE " + table + " SET aUserName=? WHERE aUserName=?", new Parameter("aUserName", New_name), new Parameter("aUserNameAlt", username));

				string Where = " WHERE User='" + crypt_user + "' AND Host='%'";
				string UpdateMysqlUser = " SET User='" + CryptUser + "'" + Where;

				// user (from MariaDB 10.4 on mysql.user is a view, the server renames the account itself)
				if (dbConn.ServerVers >= 5000200)
				{
					if (CryptUser != crypt_user)
						dbConn.nonquery("RENAME USER '" + crypt_user + "'@'%' TO '" + CryptUser + "'@'%'");
					dbConn.nonquery("SET PASSWORD FOR '" + CryptUser + "'@'%'=" + MySQL_make_scramble_password(CryptPass));
				}
				else
					dbConn.nonquery("UPDATE mysql.user SET User='" + CryptUser + "',Password=" + MySQL_make_scramble_password(CryptPass) + Where);

				// user_info (MySQL-Administrator MySQL-Client 1.0r6)
				if (dbConn.gettext("SHOW TABLES FROM mysql LIKE 'user_info'") != null)
				{
					// This table only exists on some servers, hence the check before the update.
					dbConn.nonquery("UPDATE mysql.user_info SET User='" + CryptUser + "' WHERE User='" + crypt_user + "'");
				}

				// db/tables_priv/columns_priv/procs_priv
				dbConn.nonquery("UPDATE mysql.db" + UpdateMysqlUser);
				dbConn.nonquery("UPDATE mysql.tables_priv" + UpdateMysqlUser);
				dbConn.nonquery("UPDATE mysql.columns_priv" + UpdateMysqlUser);
				if (dbConn.ServerVers >= 5000000)	// MySQL 5.0+
				{
					dbConn.nonquery("UPDATE mysql.procs_priv" + UpdateMysqlUser);
				}

				dbConn.nonquery("FLUSH PRIVILEGES");
				dbConn.Commit();
				username = New_name;
				crypt_user = CryptUser;
				crypt_pass = CryptPass;
			}
			catch (FenvitoException ex)
			{
				if (ex.dbException == DB_EXCEPTIONS.E_ACCESS_DENIED)
				{
					MessageBox.Show(
						Sprachtools.Translate(	"Der Zugriff auf eine privilegierte {0}-Tabelle wurde verweigert.\n\n" +
							"Bitte wenden Sie sich an ihren Datenbank-Administrator.", dbConn.getDB_Type.ToString()),
						Sprachtools.Translate("Benutzer umbenennen"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				dbConn.Rollback();
				throw ex;
			}
			catch (Exception ex)
			{
				dbConn.Rollback();
				throw ex;
			}
			return true;
		} 
		else if (dbConn.getDB_Type == DB_TYPE.POSTGRES)
		{
			try
			{
				// PostgreSQL uses the lowercase Crypt name and the Crypt32 password, the same
				// forms as a login through a mandant name with a slash.
				string CryptUser = Crypt(New_name + '@' + mandantbez).ToLower();
				string CryptPass = Crypt32(New_name + ':' + Password + '@' + mandantbez);
				if (New_name != username && CheckUser(New_name, true))
				{
					return false;
				}

				dbConn.BeginTransaction();
				dbConn.nonquery("UPDATE " + table + " SET aUserName=? WHERE aUserName=?", new Parameter("aUserName", New_name), new Parameter("aUserNameAlt", username));

				// User umbenennen
				StringBuilder SQL = new StringBuilder(1024);
				SQL.Append("ALTER ROLE \"" + crypt_user);
				SQL.Append("\" RENAME TO \"" + CryptUser + "\"");
				if (CryptUser != crypt_user)
					dbConn.nonquery(SQL.ToString());

				// A renamed PostgreSQL role loses its md5 password, which includes the old name.
				// So the password is always set again, hashed with the new name.
				SQL.Length = 0;
				SQL.Append("ALTER ROLE \"" + CryptUser);
				SQL.Append("\" ENCRYPTED PASSWORD 'md5");
					foreach (byte b in new MD5CryptoServiceProvider().ComputeHash(Encoding.Default.GetBytes(CryptPass + CryptUser)))
						SQL.AppendFormat("{0:x2}", b);

				SQL.Append("'");
				dbConn.nonquery(SQL.ToString());
				dbConn.Commit();
				username = New_name;
				crypt_user = CryptUser;
				crypt_pass = CryptPass;
			}
			catch (Exception ex)
			{
				dbConn.Rollback();
				throw ex;
			}
			return true;
		} 
		else
			throw new Exception(Sprachtools.Translate("RenameUser(): Der Datenbanktyp wird noch nicht unterstützt."));
	}
	#endregion

	#endregion

	#region Verwaltung der GenericPrincipals

	/// <summary>
	/// The identity is the Windows account, or the user name when that cannot be read. Roles are
	/// "00" plus each key of slRollenRechte as two-digit lowercase hex: 0x05 gives "05" and 0x4A
	/// gives "4a". A role counts even when its rights byte is 0.
	/// </summary>
	void GeneratePricipal()
	{
		try
		{
			WindowsIdentity wi = System.Security.Principal.WindowsIdentity.GetCurrent();
			identity = new GenericIdentity(wi.Name, wi.AuthenticationType);
		}
		catch
		{
			identity = new GenericIdentity(username);
		}

		string [] RoleList = new string[slRollenRechte.Count + 1];
		RoleList[0] = "00";

		int j = 1;
		foreach (DictionaryEntry dic in slRollenRechte)
		{
			string sh = Convert.ToString((byte)dic.Key, 16);
			if (sh.Length == 1)
				RoleList[j] = '0' + sh;
			else
				RoleList[j] = sh;
			j++;
		}

		principal = new GenericPrincipal(identity, RoleList);

		Thread.CurrentPrincipal = principal;
		// SetThreadPrincipal throws if the domain's default principal was already set once, so
		// only the first login gets it. The current thread's principal is set in every case.
		try
		{
			AppDomain.CurrentDomain.SetThreadPrincipal(principal);
		}
		catch
		{}
	}


	public bool IsInRole(string role)
	{
		// Tests presence of the role in the principal, not its rights. principal is only set by
		// GeneratePricipal.
		return principal.IsInRole(role);
	}
	
	public bool IsInRole_FullAccess(string role)
	{
		// True only when every bit of RoleAccess.DeleteX is granted for the role.
		return RolePermission(role, RoleAccess.DeleteX);
	}

	/// <summary>
	/// Loads the tables and rights on first use. The role is hex text, "2A" giving 0x2A, and
	/// anything that is not hex up to FF throws. All requested bits must be set: rights 0x07 asked
	/// for 0x03 give true, and asked for 0x08 give false.
	/// </summary>
	public bool RolePermission(string role, RoleAccess ac)
	{
		if (zdtUsrGrpRef == null) Laden2();

		if (slRollenRechte == null)
		{
			Read_User_Gruppen(this);
		}

		byte Selection = Convert.ToByte(role, 16);
		byte Permission = (byte)ac;

		if (slRollenRechte.ContainsKey(Selection))
			return (((byte)slRollenRechte[Selection]) & Permission) == Permission;
		else
			return false;
	}

	/// <summary>
	/// Returns when the role has every requested bit or ac is 0. Otherwise it throws a
	/// SecurityException naming the role and the missing parts, joined with " + ". A role missing
	/// from the list always throws, even for 0.
	/// </summary>
	public void RolePermissionEx(string role, RoleAccess ac)
	{
		if (slRollenRechte == null)
		{
			Read_User_Gruppen(this);
		}

		byte Selection = Convert.ToByte(role, 16);
		byte Permission = (byte)ac;
		if (slRollenRechte.ContainsKey(Selection))
		{
			if (((((byte)slRollenRechte[Selection]) & Permission) == Permission) || ac == 0)
				return;

			int first = 0;
			StringBuilder sb = new StringBuilder();
			// Each requested part adds its word. first counts them, so that two or more use the
			// plural "Rechte".
			if ((ac & RoleAccess.Read) == RoleAccess.Read)
			{
				sb.Append("Lesen");
				first++;
			}
			if ((ac & RoleAccess.Write) == RoleAccess.Write)
			{
				if (first > 0) sb.Append(" + ");
				sb.Append("Schreiben");
				first++;
			}
			if ((ac & RoleAccess.Create) == RoleAccess.Create)
			{
				if (first > 0) sb.Append(" + ");
				sb.Append("Erstellen");
				first++;
			}
			if ((ac & RoleAccess.Delete) == RoleAccess.Delete)
			{
				if (first > 0) sb.Append(" + ");
				sb.Append("Löschen");
				first++;
			}

			string Message;
			if (first <= 1)
				Message = Sprachtools.Translate("Rolle: {0} / Recht: {1}", Roles.GetRoleName(role), sb.ToString());
			else
				Message = Sprachtools.Translate("Rolle: {0} / Rechte: {1}", Roles.GetRoleName(role), sb.ToString());

			throw new SecurityException(Message);
		}
		else
		{
			throw new SecurityException(Sprachtools.Translate("Anforderung für Hauptberechtigung (Rolle: {0}) fehlgeschlagen.", Roles.GetRoleName(role)));
		}
	}

	/// <summary>
	/// The merged rights byte of the role, or 0 when the role is not in the list.
	/// </summary>
	internal byte RoleByte(string role)
	{
		if (zdtUsrGrpRef == null) Laden2();
		if (slRollenRechte == null)
		{
			Read_User_Gruppen(this);
		}

		byte Selection = Convert.ToByte(role, 16);
		if (slRollenRechte.ContainsKey(Selection))
			return (byte)slRollenRechte[Selection];
		return 0;
	}

	public bool IsInRole(Rolle Rolle)
	{
		// A null Rolle is never in a role and never has rights. The overloads below map it to
		// false or 0.
		return Rolle != null && IsInRole(Rolle.LegacyName);
	}

	public bool IsInRole_FullAccess(Rolle Rolle)
	{
		return Rolle != null && IsInRole_FullAccess(Rolle.LegacyName);
	}

	public bool RolePermission(Rolle Rolle, RoleAccess ac)
	{
		return Rolle != null && RolePermission(Rolle.LegacyName, ac);
	}

	public void RolePermissionEx(Rolle Rolle, RoleAccess ac)
	{
		// A null Rolle reaches Convert.ToByte as null, which gives role 0. The check then throws
		// unless role 0 is in the list.
		RolePermissionEx(Rolle == null ? null : Rolle.LegacyName, ac);
	}

	internal byte RoleByte(Rolle Rolle)
	{
		return Rolle == null ? (byte)0 : RoleByte(Rolle.LegacyName);
	}

	/// <summary>
	/// Scans the current account's MySQL grants. It returns true when a GRANT line has CREATE
	/// TEMPORARY TABLES or ALL PRIVILEGES on this database (backquoted, uppercased) or on *.*. Any
	/// error, including a server that does not know the statement, gives false.
	/// </summary>
	public bool GrantsForTempTable()
	{
		try
		{
			dbConn.EnableExceptions();
			IList rightsList = dbConn.getSingleColumn_Raw("SHOW GRANTS FOR CURRENT_USER()");

			// `DB`.* senden:	String.Format("`{0}`.*", dbConn.Database)
			String rightsDBOwn = '`' + dbConn.Database.ToUpper() + "`.*";

			foreach (string Right in rightsList)
			{
				// GRANT `BLA`.* gefunden
				// GRANT bla.* gefunden
				// GRANT BLA.bla gefunden
				string rightUP = Right.ToUpper();
				if (rightUP.StartsWith("GRANT"))
				{
					if (rightUP.Contains("CREATE TEMPORARY TABLES") || rightUP.Contains("ALL PRIVILEGES"))
					{
						if (rightUP.Contains(rightsDBOwn) || rightUP.Contains("*.*"))
							return true;
					}
				}
			}
		}
		catch
		{
		}
		return false;
	}

	#endregion

	#region member variablen

	/// <summary>
	/// Only the login constructor sets it. On other user objects it stays null, which
	/// CurrentSprachID allows for.
	/// </summary>
	public readonly Konfiguration Konfig;
	public readonly bool UpdateUser;

 	private Benutzertyp typ;
	
	/// <summary>
	/// 0 while the user is unsaved, and after a refused login.
	/// </summary>
	int userID;
	int benutzerID;
	/// <summary>
	/// ID of this login's DbVerbindungen row. It is 0 until the login inserts it, and LogoutEx only
	/// writes the logout time when it is set.
	/// </summary>
	int verbID;
	int anschriftID;

	string vorname;
	string nachname;
	string funktion;
	string abteilung;
	string vorwahlFest;
	string telefon;
	string fax;
	string vorwahlMobil;
	string mobil;
	string mail;
	string dsn;

	FenvitoDate angelegt;
	FenvitoDate geändert;

	Rechte rechte;

	string username;
	
	/// <summary>
	/// Set by EncryptedPassword and cleared once the server has the password, so Save knows whether
	/// to write it.
	/// </summary>
	bool bNewPassword;
	string smtpUsername;
	string smtpPassword;

	#region Mandant

	Mandant mandant;	//Bezeichnung, ID, DB-Verbindung , Konfiguration
	/// <summary>
	/// Part of every hashed account name. On PostgreSQL it also names the group role
	/// "&lt;mandantbez&gt;_grp".
	/// </summary>
	string mandantbez;

	#endregion

	Anschrift anschrift;

	/// <summary>
	/// In-memory flag. The Eingeloggt getter asks the server instead of returning it.
	/// </summary>
	bool eingeloggt;
	/// <summary>
	/// One value shared by all users of the process, loaded from HKCU by the static constructor.
	/// </summary>
	static int externerEMailClient;
	/// <summary>
	/// Set by GetLastTimestamp when the station's start time moved. It keeps its old value when the
	/// newest session came from another station.
	/// </summary>
	bool bRestarted;
	DateTime loginTime;

	public static IIT3800 BCD_Scanner;

	public Hashtable ListViews_HT = new Hashtable(64);
	public Hashtable DataGridViews_HT = new Hashtable(64);

	static User()
	{
		try
		{
			// CreateSubKey also creates the key when it is missing. A missing or non-numeric "MAPI
			// Client" value leaves 0. The setter writes the same key, since registry key names
			// ignore case.
			using (RegistryKey mapiClient = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Valnefen\FENVITO"))
			{
				if (mapiClient != null)
				{
					try
					{
						externerEMailClient = Convert.ToInt32(mapiClient.GetValue("MAPI Client", 0));
					}
					catch
					{
						externerEMailClient = 0;
					}
				}
			}
		}
		catch (Exception ex)
		{
			externerEMailClient = 0;
			Trace.WriteLine(ex.Message, "FENVITO MAPI Client");
		}
	}

	/// <summary>The terminal user types (PPS, WaWi, time recording).</summary>
	public static bool IsTerminalUser(Benutzertyp Typ)
	{
		return Typ == Benutzertyp.Terminal_PPS || Typ == Benutzertyp.Terminal_WaWi || Typ == Benutzertyp.Terminal_Zeit;
	}

	/// <summary>
	/// Whether a user of the current mandant is logged in: flagged so, with a session whose last
	/// sign of life is younger than 5.5 minutes (as Eingeloggt counts it).
	/// </summary>
	public static bool IstEingeloggt(int UserID)
	{
		// Needs the flag "1", an open session row, and a last sign of life at most 5 minutes 30
		// seconds old. A stamp of 10:00:00 passes at 10:05:00 and fails at 10:06:00. Unlike
		// Eingeloggt, the process list and restarts are not considered.
		DB_Connection conn = Current.Datenbankverbindung;
		if (conn.gettext("SELECT bEingeloggt FROM " + Current.table + " WHERE UserID=" + UserID) != "1")
			return false;
		string connID = conn.gettext("SELECT ConnID FROM DbVerbindungen WHERE UserID=" + UserID + " AND dateLogout IS NULL ORDER BY dateLogin DESC LIMIT 1");
		if (connID == null)
			return false;
		return conn.GetDateTime().Subtract(Lizenzen.GetConnAliveTS(Convert.ToInt32(connID), UserID)) <= new TimeSpan(0, 5, 30);
	}

	/// <summary>The edition, from the thread slot "FENVITO Avenue" of the start.</summary>
	public bool Demo
	{
		get { return demo; }
	}
	/// <summary>
	/// Named data slots are per thread, so only a user created on a thread that has "DEMO" in that
	/// slot is a demo user.
	/// </summary>
	readonly bool demo = Convert.ToString(Thread.GetData(Thread.GetNamedDataSlot("FENVITO Avenue"))) == "DEMO";

	/// <summary>Settings key of the edition (HKCU).</summary>
	public string RegistryBasePath
	{
		get { return demo ? @"Software\Valnefen\FENVITO DEMO" : @"Software\Valnefen\FENVITO"; }
	}

	/// <summary>Whether the external mail client is a 64-bit program (registry "MAPI Client 64Bit").</summary>
	public bool ExternerEMailClient_64Bit
	{
		get
		{
			// A missing key counts as false.
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryBasePath))
				return key != null && Convert.ToInt32(key.GetValue("MAPI Client 64Bit", 0)) != 0;
		}
	}

	public int ExternerEMailClient
	{
		get { return User.externerEMailClient; }
		set 
		{
			try
			{
				// Values outside the SMTP..Extern range are stored as SMTP. Since the field is
				// static, the new value applies to every user object at once. Registry errors are
				// only traced.
				User.externerEMailClient = (value >= (int)EmailClients.SMTP && value <= (int)EmailClients.Extern) ? value : (int)EmailClients.SMTP;

				using (RegistryKey mapiClient = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Valnefen\Fenvito"))
				{
					if (mapiClient != null)
						mapiClient.SetValue("MAPI Client", externerEMailClient);
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message, "FENVITO MAPI Client");
			}
		}
	}

	/// <summary>
	/// Own rights blob. Laden loads it, Save writes it, and Read_User_Gruppen unrolls it.
	/// </summary>
	internal byte[]	blobRollenRechte = new byte[0];

	/// <summary>
	/// A rights blob (Rolle.Unroll) starts with this UInt16 and a version byte; its low byte 0 is
	/// no role, so a blob of plain role/rights pairs never starts with it.
	/// </summary>
	public const ushort magicHeader = 0xA500;
	/// <summary>Version byte of a blob whose pairs follow in plain.</summary>
	public const byte RechteBlobVersion2 = 2;
	/// <summary>Version byte of a blob whose pairs follow the owner's ID, encrypted.</summary>
	public const byte RechteBlobVersion3 = 3;


	public string SMTP_Username
	{
		// Never returns null, so callers can compare and concatenate without checks.
		get { return smtpUsername == null ? "" : smtpUsername; }
		set	{ smtpUsername = value; }
	}
	public string SMTP_Password
	{
		get { return smtpPassword == null ? "" : smtpPassword; }
		set	{ smtpPassword = value; }
	}

	/// <summary>
	/// Set at login from Lizenzen.StationKey and overwritten by GetLastTimestamp with the UID of
	/// the user's newest session.
	/// </summary>
	string station_key	= "";
	public string StationKey
	{
		get { return station_key; }
	}

	bool gesperrt;

	Sprache sprache = null;
	public Sprache Sprache
	{
		// Created once in the user's current language. ReloadSprache replaces it.
		get{ if (sprache == null) sprache = new Sprache(CurrentSprachID); return sprache;}
	}

	/// <summary>The user's profile (window, list and colour settings, language of the profile).</summary>
	public Profile Profile
	{
		// Created on first use from this user's ID. Every setting and window value is stored under
		// its ID.
		get { if (profile == null) profile = new Profile(ID, this); return profile; }
	}
	Profile profile;

	public int ProfileID
	{
		get { return Profile.ID; }
	}

	public FenvitoColorSet FenvitoColorSet
	{
		get { return Profile.FenvitoColorSet; }
	}

	/// <summary>
	/// The mandant language the user works in (UserKonfig.SpracheID; read from the table while
	/// the login still makes Konfig).
	/// </summary>
	public int CurrentSprachID
	{
		// While the login is still building Konfig, the language is read from UserKonfig. A user
		// without a row there gets 1.
		get
		{
			if (Konfig != null)
				return Konfig.SpracheID;
			string id = dbConn.gettext("SELECT SpracheID FROM UserKonfig WHERE UserID=" + ID);
			return id == null ? 1 : Convert.ToInt32(id);
		}
	}

	/// <summary>
	/// ISO 639-2/B code of the user's language, from its row in mandantensprache (a Sprache reads
	/// it while it is being made).
	/// </summary>
	public ISOcode ISO639_2B
	{
		get
		{
			int id = CurrentSprachID;
			// Cached per language ID. The starting value -1 forces the first read. No row, or
			// "ger", gives ISOcode.GER.
			if (id != isoSprachID)
			{
				string code = dbConn.gettext("SELECT ISO639_2B FROM mandantensprache WHERE MandantenspracheID=" + id);
				iso = code == null || code == "ger" ? ISOcode.GER : new ISOcode(code);
				isoSprachID = id;
			}
			return iso;
		}
	}
	ISOcode iso;
	int isoSprachID = -1;

	public string CultureName
	{
		// null when the language has no row.
		get { return dbConn.gettext("SELECT aCultureName FROM mandantensprache WHERE MandantenspracheID=" + CurrentSprachID); }
	}

	/// <summary>The user object of a login (not one loaded to be shown or edited).</summary>
	public bool PrimaryUser
	{
		get { return primaryUser; }
	}
	bool primaryUser;

	public void ReloadSprache ()
	{
		// Uses Konfig, so it only works on a login object.
		sprache = new Sprache(this.Konfig.SpracheID);
		sprache.GetSprachString("FENVITO");
	}

	public static string GetVollname(int UserID)
	{
		try
		{
			// No row gives null, whose Trim throws, so a missing user ends in "" just like a
			// failed query.
			return Current.Datenbankverbindung.gettext("SELECT TRIM(CONCAT(aVName,' ',aName)) FROM user WHERE UserID=" + UserID).Trim();
		}
		catch
		{
			return "";
		}
	}
	public string VollName	//Vorname Nachname
	{
		get
		{
			string res = vorname + ' ' + nachname;
			return res.Trim();
		}
	}

	public static User Current
	{
		get
		{
			return currentUser;
		}
	}
	/// <summary>
	/// Static and shared by the whole process. It is set by the first successful login and cleared
	/// by that object's LogoutEx.
	/// </summary>
	static User currentUser;

	public string UserNummer
	{
		get {return userNr;}
		set 
		{
			userNr = value;
		}
	}
 	string userNr;

	int bereichsID;
	public int BereichsID
	{
		get {return bereichsID;}
		set {bereichsID = value;}
	}

	/// <summary>
	/// Only the copy constructor and CopyUser set it, so Save only advances the number sequence for
	/// users created that way.
	/// </summary>
	LaufnummerAlpha laufNummer;

	int logins;
	public int Logins
	{
		get {return this.logins;}
	}
	public int BildTag;

	#region User_Gruppen

	MenuVerwaltung menuVerwaltung;
	/// <summary>
	/// Role byte to merged rights nibble. It stays null until Read_User_Gruppen runs.
	/// </summary>
	internal SortedList slRollenRechte;
	FenvitoDataTable zdtGroup;
	FenvitoDataTable zdtGroupRef;
	internal FenvitoDataTable zdtUsrGrpRef;

	public MenuVerwaltung MenuVerwaltung
	{
		get
		{
			if (menuVerwaltung == null)
			{
				menuVerwaltung = new MenuVerwaltung(this);
			}
			return menuVerwaltung;
		}
	}
	public int MenuVersID
	{
		set
		{
			this.MenuVerwaltung.ID = value;
		}
		get
		{
			return this.MenuVerwaltung.ID;
		}
	}
	#endregion

	#region GenericPrincipal
	System.Security.Principal.GenericIdentity identity = null;
	System.Security.Principal.GenericPrincipal principal = null;
	#endregion

	#region Get-Set-Methoden

	#region Persönliches1

	public int PersID
	{
		// Only linked types (staff, temporary worker, customer) report their link ID. All other
		// types report 0.
		get {return ((this.Benutzertyp == Benutzertyp.Personal) ||
						(this.Benutzertyp == Benutzertyp.Fremdarbeiter) ||
						(this.Benutzertyp == Benutzertyp.Lieferant)) ?
						this.benutzerID : (int)0;}
	}

	#endregion

	public int BenutzerID
	{
		set { benutzerID = value; }
		get	{ return benutzerID; }
	}

	public Benutzertyp Benutzertyp
	{
		// Making a user manual also removes its link to a record.
		set
		{
			typ = value;
			if (typ == Benutzertyp.Manuell)
				benutzerID = 0;
		}
		get
		{
			return typ;
		}
	}

	[FenvitoNonSerialisableAttribute]
	public DateTime LoginTime
	{
		get { return this.loginTime; }
	}
	[FenvitoNonSerialisableAttribute]
	public bool Gesperrt
	{
		get {return gesperrt;}
		set {gesperrt = value;}
	}

	public Anschrift Anschrift
	{
		// Created on first use from anschriftID. The copy constructor sets a fresh one directly.
		get { if (anschrift == null)	anschrift = new Anschrift(anschriftID);
				return anschrift; }
	}
	
	public Mandant Mandant
	{
		get { return mandant; }
	}

	[FenvitoNonSerialisableAttribute]
	public int UserID
	{
		get { return userID; }
	}

	[FenvitoNonSerialisableAttribute]
	public int VerbindungsID
	{
		get { return verbID; }
	}

	public string Vorname
	{
		set { vorname = value; }
		get { return vorname; }
	}

	public string Nachname
	{
		get { return nachname; }
		set { nachname = value; }
	}

	public string Funktion
	{
		get { return funktion; }
		set { funktion = value; }
	}

	public string Abteilung
	{
		get { return abteilung; }
		set { abteilung = value; }
	}

	public string VorwahlFestnetz
	{
		get { return vorwahlFest; }
		set { vorwahlFest = value; }
	}

	public string Telefon
	{
		get { return telefon; }
		set { telefon = value; }
	}

	public string Fax
	{
		get { return fax; }
		set { fax = value; }
	}

	public string VorwahlMobil
	{
		get { return vorwahlMobil; }
		set { vorwahlMobil = value; }
	}

	public string Mobil
	{
		get { return mobil; }
		set { mobil = value; }
	}

	public string Mail
	{
		get { return mail; }
		set { mail = value; }
	}

	public string EMail
	{
		get { return mail; }
		set { mail = value; }
	}

	public string Username
	{
		get	{ return username; }
		set	{ username = Unicode2Ansi_String(value); }
	}

	/// <summary>
	/// Datum des Benutzerangelegt
	/// </summary>
	[FenvitoNonSerialisableAttribute]
	public FenvitoDate AngelegtAm
	{
		get { return angelegt; }
		set {angelegt = value;}
	}

	/// <summary>
	/// Datum der letzten Änderung
	/// </summary>
	[FenvitoNonSerialisableAttribute]
	public FenvitoDate GeändertAm
	{
		set { geändert = value;}
		get { return geändert; }
	}
	#endregion

	#region Attribute

	#region interner Attribute

	[FenvitoNonSerialisableAttribute]
	public DB_Connection Datenbankverbindung
	{
		get { return dbConn; }
		set { dbConn = value; }
	}
	DB_Connection dbConn;
	#endregion


	#region Client-Attribute

	[FenvitoNonSerialisableAttribute]
	public static string AppDataPath
	{
		get
		{
			if (!String.IsNullOrEmpty(appDataPath))
			{
				return appDataPath;
			}
			try
			{
				appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
					+ @"\FENVITO Avenue";

				new FileIOPermission(
					FileIOPermissionAccess.Read | FileIOPermissionAccess.Write,
					appDataPath);

				if (!Directory.Exists(appDataPath))
					Directory.CreateDirectory(appDataPath);
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message, "AppDataPath");
				appDataPath = Application.StartupPath;
			}
			appDataPath += "\\";
			return appDataPath;
		}
	}
	static string appDataPath;

	// ClientVersion
	int clientVersion;
	[FenvitoNonSerialisableAttribute]
	public int ClientVersion
	{
		set {clientVersion = value;}
		get { return clientVersion; }
	}

	[FenvitoNonSerialisableAttribute]
	public string DSN
	{
		get	{ return dsn; }
		set	{ dsn = value; }
	}

	[FenvitoNonSerialisableAttribute]
	public Rechte Rechte
	{
		get
		{
			if (rechte == null)
			{
				rechte = new Rechte(this);
			}
			return rechte;
		}
	}

	[FenvitoNonSerialisableAttribute]
	public Rechte Zugriffsrechte
	{
		get { return Rechte; }
		set	{ rechte = value; }
	}

	[FenvitoNonSerialisableAttribute]
	internal string EncryptedLogin
	{
		get	{ return crypt_user; }
		set	
		{ 
			// Takes the plain name but stores and returns the hash of name@mandant, lowercased on
			// PostgreSQL. Reading it back therefore gives the hash, not the value that was set.
			crypt_user = Crypt(value + '@' + mandantbez);
			if (dbConn.getDB_Type == DB_TYPE.POSTGRES)
				crypt_user = crypt_user.ToLower();
		}
	}

	[FenvitoNonSerialisableAttribute]
	internal string EncryptedPassword
	{
		get { return crypt_pass; }
	
		set
		{
			// The hash includes the current username, so the name must be set first. Crypt32 is
			// used on PostgreSQL and Crypt otherwise. Save writes the new password because
			// bNewPassword is set.
			if (Datenbankverbindung.getDB_Type == DB_TYPE.POSTGRES)
				crypt_pass = Crypt32(username + ':' + value + '@' + mandantbez);
			else
				crypt_pass = Crypt(username + ':' + value + '@' + mandantbez);
			bNewPassword = true;
		}
	}

	#endregion

	#endregion

	#endregion

	#endregion

	#region Benutzereinstellungen und Fensterpositionen

	private int CodeFromType(Type module)
	{
		// Hash of the assembly-qualified name followed by the full name. UserSettingsWhereCond
		// matches ModuleCode against it.
		return (module.AssemblyQualifiedName + module.FullName).GetHashCode();
	}

	private string UserSettingsWhereCond(Type module, string keyname)
	{
		return "UserID=" + ID + " and ModuleCode=" + CodeFromType(module) + " and aKeyname='" + DbTools.Escape(keyname) + "'";
	}

	public void SetBoolValue(Type module, string keyname, bool val)
	{
		// Bool, int and date values all end up as long values under the module's full name. A bool
		// is stored as 1 or 0, and any non-zero value reads back as true.
		SetIntValue(module, keyname, val ? 1 : 0);
	}

	public bool GetBoolValue(Type module, string keyname, bool defval)
	{
		return GetIntValue(module, keyname, defval ? 1 : 0) != 0;
	}

	public void SetIntValue(Type module, string keyname, int val)
	{
		SetLongValue(module.FullName, keyname, (long)val);
	}

	public int GetIntValue(Type module, string keyname, int defval)
	{
		// The cast keeps only the low 32 bits of the stored long.
		return (int)GetLongValue(module, keyname, (long)defval);
	}

	public long GetLongValue(Type module, string keyname, long defval)
	{
		return GetLongValue(module.FullName, keyname, defval);
	}

	public void SetLongValue(Type module, string keyname, long val)
	{
		SetLongValue(module.FullName, keyname, val);
	}

	public void SetDateValue(Type module, string keyname, DateTime val)
	{
		// Only the date's ticks are stored, so the time of day is lost.
		SetLongValue(module, keyname, val.Date.Ticks);
	}

	public DateTime GetDateValue(Type module, string keyname, DateTime defval)
	{
		return new DateTime(GetLongValue(module, keyname, defval.Date.Ticks));
	}

	/// <summary>
	/// Writes through Current's connection but under this object's ProfileID, and does nothing
	/// without an open connection. A missing setting creates the key and module rows when needed
	/// and then inserts the value. An existing one is updated in the syntax of each database.
	/// Errors are swallowed, except NotSupportedException.
	/// </summary>
	public void SetLongValue(string Module_Fullname, string keyname, long val)
	{
		DB_Connection conn = Current.Datenbankverbindung;
		if (conn == null || conn.State != System.Data.ConnectionState.Open)
			return;

		try
		{
			string count = conn.gettext(
				"select count(*) from UserEinstellungen ue, SettingsKey sk, ProgrammModul pm " +
				"where ue.settingskeyID=sk.SettingsKeyID and ue.ProgrammModulID=pm.ProgrammModulID and ue.ProfileID=" + ProfileID +
				" and sk.aKey=? and pm.aModul=?",
				new Parameter("aKey", keyname),
				new Parameter("aModul", Module_Fullname));

			if (int.Parse(count) == 0)
			{
				int keyID;
				int moduleID;

				string res = conn.gettext("select SettingsKeyID from SettingsKey where aKey=?", new Parameter("aKey", keyname));
				if (res != null)
					keyID = int.Parse(res);
				else
					keyID = conn.InsertValues_ID("settingskey", new Parameter("aKey", keyname));

				res = conn.gettext("select ProgrammModulID from ProgrammModul where aModul=?", new Parameter("aModul", Module_Fullname));
				if (res != null)
					moduleID = int.Parse(res);
				else
					moduleID = conn.InsertValues_ID("ProgrammModul", new Parameter("aModul", Module_Fullname));

				conn.InsertValues("UserEinstellungen",
					new Parameter("ProfileID", ProfileID),
					new Parameter("ProgrammModulID", moduleID),
					new Parameter("SettingsKeyID", keyID),
					new Parameter("Value", val));
			}
			else if (conn.getDB_Type == DB_TYPE.MySQL)
			{
				conn.nonquery(
					"update UserEinstellungen ue, SettingsKey sk, ProgrammModul pm set value=? " +
					"where ue.settingskeyID=sk.SettingsKeyID and ue.ProgrammModulID=pm.ProgrammModulID and ue.ProfileID=" + ProfileID +
					" and sk.aKey=? and pm.aModul=?",
					new Parameter("value", val),
					new Parameter("aKey", keyname),
					new Parameter("aModul", Module_Fullname));
			}
			else if (conn.getDB_Type == DB_TYPE.POSTGRES)
			{
				conn.nonquery(
					"UPDATE UserEinstellungen SET value=? FROM UserEinstellungen ue, SettingsKey sk, ProgrammModul pm " +
					"WHERE ue.settingskeyID=sk.SettingsKeyID and ue.ProgrammModulID=pm.ProgrammModulID and ue.ProfileID=" + ProfileID +
					" and sk.aKey=? and pm.aModul=?",
					new Parameter("value", val),
					new Parameter("aKey", keyname),
					new Parameter("aModul", Module_Fullname));
			}
			else
				throw new NotSupportedException(Sprachtools.Translate("User.SetLongValue"));
		}
		catch (Exception ex)
		{
			if (ex is NotSupportedException)
				throw ex;
		}
	}

	public long GetLongValue(string Module_Fullname, string keyname, long defval)
	{
		DB_Connection conn = Current.Datenbankverbindung;
		// No row gives the default. A stored value that is not a number throws in long.Parse.
		string res = conn.gettext(
			"select Value from UserEinstellungen ue, SettingsKey sk, ProgrammModul pm " +
			"where ue.settingskeyID=sk.SettingsKeyID and ue.ProgrammModulID=pm.ProgrammModulID and ue.ProfileID=" + ProfileID +
			" and sk.aKey=? and pm.aModul=?",
			new Parameter("aKey", keyname),
			new Parameter("aModul", Module_Fullname));
		if (res == null)
			return defval;
		return long.Parse(res);
	}

	public void GetWindowValues(Type module, Form form, ref bool bSuchDlg, ref bool bExtSP, ref bool bExtBP)
	{
		GetWindowValuesEx(module.FullName, form, true, ref bSuchDlg, ref bExtSP, ref bExtBP);
	}

	public void GetWindowValuesEx(string ModuleFullName, Form form, bool SetWindowState, ref bool bSuchDlg, ref bool bExtSP, ref bool bExtBP)
	{
		Size minSize = form.MinimumSize;
		if (minSize.Width == 0 && minSize.Height == 0)
			form.MinimumSize = new Size(minSize.Width, minSize.Height);

		DB_Connection conn = Current.Datenbankverbindung;
		// With no module row or no saved window, the form is left unchanged and the ref flags keep
		// their values.
		string moduleID = conn.gettext("SELECT ProgrammModulID FROM ProgrammModul WHERE aModul=?", new Parameter("aModul", ModuleFullName));
		if (moduleID == null || moduleID == "")
			return;

		IList values = conn.getSingleRow_Raw(
			"SELECT XPos,YPos,Width,Height,WindowState FROM UserWindows WHERE ProfileID=" + Current.ProfileID +
			" AND ProgrammModulID=" + moduleID + " AND SuchDialog=" + (bSuchDlg ? 1 : 0));
		if (values == null)
			return;

		// Limits come from the work area of the screen that holds the main window.
		Rectangle workArea = Screen.GetWorkingArea(FenvitoBaseForm.MainWindow);
		Point location = new Point(Convert.ToInt32(values[0]), Convert.ToInt32(values[1]));
		Size size = new Size(Convert.ToInt32(values[2]), Convert.ToInt32(values[3]));

		// An empty saved size keeps the form's size. Otherwise it is shrunk to the work area:
		// 2000x900 on 1920x1040 gives 1920x900.
		if (!size.IsEmpty)
		{
			if (size.Width > workArea.Width)
				size.Width = workArea.Width;
			if (size.Height > workArea.Height)
				size.Height = workArea.Height;
			form.Size = size;
		}

		// A window past the right edge is moved left by the overflow: X 1500 with width 600 and
		// right edge 1920 gives 1320. The vertical position is handled the same way.
		if (location.X < 0)
			location.X = 0;
		else if (location.X + size.Width > workArea.Right)
			location.X -= location.X + size.Width - workArea.Right;

		if (location.Y < 0)
			location.Y = 0;
		else if (location.Y + size.Height > workArea.Bottom)
			location.Y -= location.Y + size.Height - workArea.Bottom;

		form.Location = location;
		// Mono scales a form by its AutoScaleBaseSize when it loads, after this restore, by the font
		// it finds for Arial (12px measures 6x15 with Nimbus Sans; on Windows 6x14, nothing is scaled):
		// the window grew and moved on every reopen. The restored rectangle is put back once scaled.
		Rectangle bounds = form.Bounds;
		if (form.AutoScale && Type.GetType("Mono.Runtime") != null)
			form.Load += (s, e) => { if (form.WindowState == FormWindowState.Normal) form.Bounds = bounds; };

		// Bit 16 sets bExtSP, bit 32 sets bExtBP, and the low two bits are the FormWindowState. 34
		// gives bExtBP and Maximized.
		int state = Convert.ToInt32(values[4]);
		bExtSP = (state & 16) == 16;
		bExtBP = (state & 32) == 32;
		state &= 3;
		if (state < 0)
			state = -state;
		// minimiert wird als normal wiederhergestellt
		if (state == 1)
			state = 0;
		form.WindowState = (FormWindowState)state;
	}

	public void SetWindowValues(Type module, Form form, bool bSuchDlg, bool bExtBF)
	{
		SetWindowValuesEx(module.FullName, form, bSuchDlg, false, bExtBF);
	}

	public void SetWindowValues(Type module, Form form, bool bSuchDlg, bool bExtSP, bool bExtBF)
	{
		SetWindowValuesEx(module.FullName, form, bSuchDlg, bExtSP, bExtBF);
	}

	/// <summary>
	/// Creates the module row if it is missing, and gives up when that fails. A minimized window is
	/// stored as Normal, and the two panel flags are ORed into the state. Every error is swallowed
	/// so that closing a form never fails here.
	/// </summary>
	public void SetWindowValuesEx(string ModuleFullName, Form form, bool bSuchDlg, bool bExtSP, bool bExtBF)
	{
		try
		{
			if (Current == null)
				return;

			DB_Connection conn = Current.Datenbankverbindung;
			if (conn == null || conn.State != System.Data.ConnectionState.Open)
				return;

			string moduleID = conn.gettext("SELECT ProgrammModulID FROM ProgrammModul WHERE aModul=?", new Parameter("aModul", ModuleFullName));
			if (moduleID == null || moduleID == "")
			{
				try
				{
					try
					{
						dbConn.LockTables("ProgrammModul", "WRITE");
						int newID = conn.InsertValues_ID("ProgrammModul", new Parameter("aModul", ModuleFullName));
						moduleID = newID.ToString();
					}
					catch
					{
						return;
					}
				}
				finally
				{
					conn.UnlockTables();
				}
			}

			if (form == null || form.Disposing || form.IsDisposed)
				return;

			int state = (int)(form.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : form.WindowState);
			if (bExtSP)
				state |= 16;
			if (bExtBF)
				state |= 32;

			string where = "ProfileID=" + Current.ProfileID + " AND ProgrammModulID=" + moduleID + " AND SuchDialog=" + (bSuchDlg ? 1 : 0);

			// A new row takes the real bounds only from a normal window. Otherwise it stores the
			// origin and the minimum size together with the state.
			if (conn.gettext("SELECT COUNT(*) FROM UserWindows WHERE " + where) == "0")
			{
				if (form.WindowState == FormWindowState.Normal)
				{
					conn.InsertValues("UserWindows",
						new Parameter("ProfileID", Current.ProfileID),
						new Parameter("ProgrammModulID", moduleID),
						new Parameter("SuchDialog", bSuchDlg ? 1 : 0),
						new Parameter("XPos", form.Location.X),
						new Parameter("YPos", form.Location.Y),
						new Parameter("Width", form.Size.Width),
						new Parameter("Height", form.Size.Height),
						new Parameter("WindowState", state));
				}
				else
				{
					conn.InsertValues("UserWindows",
						new Parameter("ProfileID", Current.ProfileID),
						new Parameter("ProgrammModulID", moduleID),
						new Parameter("SuchDialog", bSuchDlg ? 1 : 0),
						new Parameter("XPos", 0),
						new Parameter("YPos", 0),
						new Parameter("Width", form.MinimumSize.Width),
						new Parameter("Height", form.MinimumSize.Height),
						new Parameter("WindowState", state));
				}
			}
			else if (form.WindowState == FormWindowState.Normal)
			{
				conn.UpdateValues("UserWindows", where,
					new Parameter("XPos", form.Location.X),
					new Parameter("YPos", form.Location.Y),
					new Parameter("Width", form.Size.Width),
					new Parameter("Height", form.Size.Height),
					new Parameter("WindowState", state));
			}
			else
			{
				// Maximized windows only update the state, so the last normal bounds stay
				// available for restoring.
				conn.UpdateValues("UserWindows", where,
					new Parameter("WindowState", state));
			}
		}
		catch
		{
		}
	}

	#endregion

	#region Benutzerverwaltung

	bool isnew;

	public int ID
	{
		get { return userID; }
	}
	/// <summary>
	/// Runs in one transaction. A new user is checked for a free name, inserted, and gets a server
	/// account before userID is set. Then every field, the number, the address, the temp-table
	/// right and a changed password are written. On failure the old isnew and userID come back, and
	/// a server account created here is dropped again.
	/// </summary>
	public void Save ()
	{
		// Only bit 1 is used: it marks that CreateNewUser succeeded, so the catch knows to drop
		// the account.
		BitArray rollback = new BitArray (8);
		rollback.SetAll(false);

		bool OldIsNew = isnew;
		int BackupUserID = userID;
		try
		{
			dbConn.BeginTransaction();
			int newID = 0;
			if (isnew)
			{
				// A taken name aborts without an exception. CheckUser has already shown the
				// message.
				if (CheckUser(username, true))
				{
					dbConn.Rollback();
					return ;
				}
				
				newID = dbConn.InsertValues_ID(table,
					new Parameter("aUserName", username),
					new Parameter("dateAngelegt", angelegt),
					new Parameter("aUsernummer", userNr),
					new Parameter("AnschriftID", this.Anschrift));

				if (CreateNewUser())
				{
					rollback.Set (1, true);
					isnew = false;
					userID = newID;
				}
			}
			dbConn.UpdateValues( table, "userid="+this.UserID, new Parameter("AnschriftID", this.Anschrift.AnschriftID),
								new Parameter("dateLtzAenderung", geändert),
								new Parameter("blobRollenRechte", blobRollenRechte),
								new Parameter("bGesperrt", gesperrt),
								new Parameter("aVName", vorname),
								new Parameter("aName", nachname),
								new Parameter("aUsernummer", this.userNr),
								new Parameter("aFunktion", funktion),
								new Parameter("aAbteilung", abteilung),
								new Parameter("aVorTel", vorwahlFest),
								new Parameter("aTel", telefon),
								new Parameter("aFax", fax),
								new Parameter("aVorHandy", vorwahlMobil),
								new Parameter("aHandy", mobil),
								new Parameter("aEmail", mail),
								new Parameter("PersID", DB_Connection.NullsafeInt(benutzerID)),
								new Parameter("eTyp", typ.ID),
								new Parameter("BereicheID", DB_Connection.NullsafeInt(this.BereichsID)),
								new Parameter("aSMTP_User", (smtpUsername == "" ? null : smtpUsername)),
								new Parameter("blobSMTP_Password", CryptoClass.CryptPass(smtpPassword) ) );
			if (laufNummer != null)
				laufNummer.Save(this.UserNummer);
			Anschrift.Save ();
			// Without a temp-table grant, Create_tmp_table_priv is set directly in the account's
			// mysql.db row and flushed. Errors here are ignored.
			if (!GrantsForTempTable())
			{
				try
				{
					dbConn.EnableExceptions();
					dbConn.nonquery("UPDATE mysql.db SET Create_tmp_table_priv='Y' WHERE User='"
						+ crypt_user + "' AND Host='%' AND Db='" + dbConn.Database + "'");
					dbConn.EnableExceptions();
					dbConn.nonquery("FLUSH PRIVILEGES");
				} 
				catch {}
			}
			
			bool bChangePassError = false;
			if (bNewPassword)
			{
				string ChangePassFailedMsg = "Das neue Kennwort konnte nicht übernommen werden\n" +
								"da kein passender {0}-Benutzer gefunden wurde.";
				if (dbConn.getDB_Type == DB_TYPE.MySQL)
				{
					// The account must exist under its hash. If the lookup is denied, the
					// Usr1ChgPass right decides instead. Setting the password also needs
					// Usr1ChgPass or UsrChgPass on Current.
					bool bAccessRght = false;
					try
					{
						dbConn.EnableExceptions();
						bAccessRght = dbConn.gettext("SELECT COUNT(*) FROM mysql.user WHERE User='"
							+ crypt_user + "' and Host='%'") == "1";
					}
					catch
					{
						bAccessRght = Current.Rechte.Permission(Access.Usr1ChgPass);
					}
					if (bAccessRght)
					{
						if (Current.Rechte.Permission(Access.Usr1ChgPass) ||
							Current.Rechte.Permission(Access.UsrChgPass))
						{
							try
							{
								dbConn.EnableExceptions();
								dbConn.nonquery("SET PASSWORD FOR '" + crypt_user + "'@'%'=" + MySQL_make_scramble_password(crypt_pass));
								dbConn.EnableExceptions();
								dbConn.nonquery("FLUSH PRIVILEGES");
							}
							catch (FenvitoException ex)
							{
								if (ex.dbException == DB_EXCEPTIONS.E_ACCESS_DENIED)
								{
									ChangePassFailedMsg = "Der Zugriff auf eine privilegierte {0}-Tabelle wurde verweigert.";
									System.Diagnostics.Trace.WriteLine ( ChangePassFailedMsg, "User::Save");
								}
								else
									throw ex;
							}
							catch (Exception ex)
							{
								Exception newex = new Exception(Conv_Confidential_Msg(ex.Message));
								newex.HelpLink = ex.HelpLink;
								throw newex;
							}
						}
						else
							bChangePassError = true;
					}
					else
						bChangePassError = true;
				}
				else if (dbConn.getDB_Type == DB_TYPE.POSTGRES)
				{
					dbConn.nonquery("ALTER ROLE \"" 
						+ crypt_user + "\" ENCRYPTED PASSWORD " + Postgres_make_scramble_password(crypt_pass + crypt_user));
				}
				else
					throw new Exception(Sprachtools.Translate("Save(): Der Datenbanktyp wird noch nicht unterstützt."));

				// A refused password keeps bNewPassword and modified set, so the next Save tries
				// again.
				if (bChangePassError)
				{
					MessageBox.Show(Sprachtools.Translate(ChangePassFailedMsg + "\n\nBitte wenden Sie sich an ihren Datenbank-Administrator.", dbConn.getDB_Type.ToString()),
						Sprachtools.Translate("Benutzer speichern"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				} 
				else
					bNewPassword = false;
			}
			dbConn.Commit();
			if (!bChangePassError)
				modified = false;
		}
		catch (Exception ex)
		{
			dbConn.Rollback();
			this.isnew	= OldIsNew;
			this.userID = BackupUserID;
			if (rollback.Get (1))
				DeleteUser(username);

			// Access denied only raises a notification after the rollback. Every other error is
			// rethrown.
			if (ex is FenvitoException)
			{
				if (((FenvitoException)ex).dbException == DB_EXCEPTIONS.E_ACCESS_DENIED)
				{
					FenvitoEvents.Notification(Sprachtools.Translate("Zugriff verweigert!"));
				}
				else
					throw ex;
			}
			else
				throw ex;
		}
	}

	/// <summary>
	/// An existing user goes through the static DeleteUser, which needs full role 41 rights and
	/// only supports MySQL. An unsaved user only loses its new flag. The address is deleted in both
	/// cases, and the whole step rolls back together.
	/// </summary>
	public void Delete()
	{
		try
		{
			dbConn.BeginTransaction();
			if (!isnew)
			{
				DeleteUser(this.Username);
			} 
			else
				isnew = false;
			Anschrift.Delete();
			dbConn.Commit();
			deleted = true;
		}
		catch (Exception e)
		{
			dbConn.Rollback();
			throw (e);
		}
	}
	public void Reject()
	{
		// Only clears the flag. The fields keep their edited values until Refresh rereads them.
		modified = false;
	}

	/// <summary>
	/// Neuer AMX-User
	/// </summary>
	public bool IsNew
	{
		get	{ return isnew; }
	}
	bool deleted;
	/// <summary>
	/// AMX-User gelöscht
	/// </summary>
	public bool Deleted
	{
		get { return deleted; }
	}
	bool modified;
	/// <summary>
	/// AMX-User wurde geändert
	/// </summary>
	public bool Modified
	{
		get { return modified; }
	}
	public void SetModified()
	{
	    modified = true;
	}
	public bool QueryEditmode()
	{
		// Editing is always allowed, and LeaveEditmode has nothing to undo.
		return true;
	}
	public void LeaveEditmode()
	{
	}
	public bool Editiermodus
	{
		get { return true; }
	}
	#endregion
}
}

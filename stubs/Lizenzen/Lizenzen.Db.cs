// Stand-in for the maker's licence library (CallaTia.Lizenzen), the part that is no licence
// check: the connection to the index server with the login from the settings, the connection
// time stamps and the list of logged-in users, both from the session table dbverbindungen of the
// mandant. See Lizenzen.cs.
using System;
using System.Collections;
using System.Data;
using DatabaseLibrary;
using Microsoft.Win32;
using WindowsControlLibrary.Benutzerverwaltung;

namespace CallaTia
{
	public static partial class Lizenzen
	{
		static DB_Connection connection;

		/// <summary>Connection to the index server (database mandanten), login from Reticulum.</summary>
		public static DB_Connection dbc
		{
			get
			{
				if (connection == null || connection.State != ConnectionState.Open)
				{
					string login;
					string password = Reticulum(out login);
					using (RegistryKey reg = Registry.CurrentUser.CreateSubKey(RegistryKeyName))
					{
						string db = reg.GetValue("Database", "").ToString();
						connection = new DB_Connection(db == "" ? "mandanten" : db,
							reg.GetValue("Server", "127.0.0.1").ToString(),
							Convert.ToUInt32(reg.GetValue("Port", 3306).ToString()), login, password);
					}
				}
				return connection;
			}
		}

		/// <summary>
		/// Condition for the seats in aktive_lizenzen_v4 that are still alive (time stamp younger
		/// than 5.5 minutes, as User.Eingeloggt counts them).
		/// </summary>
		public static string AliveCondition()
		{
			return "dateAlive >= NOW() - INTERVAL 330 SECOND";
		}

		/// <summary>
		/// Last sign of life of a session (dbverbindungen.ConnID) of a user: now while its server
		/// connection still runs (as the index server sees it), otherwise its login time; MinValue
		/// when there is no such session.
		/// </summary>
		public static DateTime GetConnAliveTS(int ConnID, int UserID)
		{
			DB_Connection db = User.Current.Datenbankverbindung;
			IList row = db.getSingleRow_Raw("SELECT ThreadID, dateLogin FROM dbverbindungen WHERE ConnID=? AND UserID=?",
				new Parameter("ConnID", ConnID), new Parameter("UserID", UserID));
			if (row == null)
				return DateTime.MinValue;
			try
			{
				if (row[0] != null && row[0] != DBNull.Value &&
					dbc.gettext("SELECT COUNT(*) FROM information_schema.PROCESSLIST WHERE ID=?", new Parameter("ID", Convert.ToInt64(row[0]))) != "0")
					return db.GetDateTime();
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.Message, "GetConnAliveTS");
			}
			return row[1] == null || row[1] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row[1]);
		}

		/// <summary>
		/// The users logged in to a mandant database: one ArrayList per user (name, sessions), from
		/// the sessions that are not logged out.
		/// </summary>
		public static IEnumerable GetUserList(string Database)
		{
			ArrayList result = new ArrayList();
			string sql = "SELECT aUserName, COUNT(*) FROM `" + Database.Replace("`", "") + "`.dbverbindungen WHERE dateLogout IS NULL GROUP BY aUserName";
			using (DataReaderEx dr = User.Current.Datenbankverbindung.getResultReaderEx(sql))
			{
				while (dr.Read())
					result.Add(new ArrayList { dr.GetString(0), dr.GetInt32(1) });
			}
			return result;
		}
	}
}

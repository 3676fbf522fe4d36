/*
 * Writes one maintenance entry into the dbwartung table, holding a database timestamp, the entry
 * type as an integer, the client's version and a remark. If there is no current user, nothing is
 * written, and any exception is swallowed. With LogFingerPrint set, the remark also gets the
 * Windows user, the application user, the machine name and the connection ID.
 */
using System;
using System.Windows.Forms;
using Fenvito;
using DatabaseLibrary;
using Benutzerverwaltung;
using WindowsControlLibrary.Benutzerverwaltung;
using System.Data;

namespace WindowsControlLibrary
{
	public class DBWartung
	{
		public static void Log(WartungsTyp WartungsTyp, string Bemerkung, bool LogFingerPrint) {			
			User u = User.Current;
			if (u==null) return;
			try {
				DB_Connection	DB = u.Datenbankverbindung;
				string b = Bemerkung;
				if (LogFingerPrint) {
					string u_name = "";
					string c_name = "";
					try {
						u_name = Environment.UserName;
						c_name = Environment.MachineName;
					}
					catch {}
					b += string.Format(" / Benutzer: {0} / User: {1} / Station: {2} / VerbID: {3}", u_name, u.Username, c_name, u.VerbindungsID);
				}
				DB.InsertValues("dbwartung",
					new Parameter("Zeitpunkt", DB.GetDateTime()),
					new Parameter("eTyp", (int) WartungsTyp),
					new Parameter("aVersion", u.Mandant.FenvitoVersion),
					new Parameter("aBemerkung", b)
					);
			} catch {}
		}
		/// <summary>
		/// Stored as its integer value (Installation 0 to Korrektur 4), so reordering members
		/// changes the meaning of rows already written.
		/// </summary>
		public enum WartungsTyp {
			Installation,
			DBUpdate,
			Einrichtung,
			Inventur,
			Korrektur,
		}
	}
}

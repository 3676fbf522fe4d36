/*
 * Writes one row to the dbwartung table for the current user, holding the database time, the
 * maintenance kind as its integer, the tenant's version and a remark. Without a current user
 * nothing is written, and every failure is swallowed.
 */
using System;
using DatabaseLibrary;

namespace WindowsControlLibrary.Benutzerverwaltung {
	public class DBWartung {
		public enum WartungsTyp {
			Installation=0,
			DBUpdate=1,
			Einrichtung=2,
			Inventur=3,
			Korrektur=4
		}
		public static void Log(WartungsTyp WartungsTyp,string Bemerkung,bool LogFingerPrint) {
			User u = User.Current;
			if( u == null ) return;
			try {
				DB_Connection vk = u.Datenbankverbindung;
				string bemerkung=Bemerkung;
				if(LogFingerPrint) {
					string benutzer="";
					string station="";
					try {
						benutzer = Environment.UserName;
						station = Environment.MachineName;
					} catch {
					}
					// Appends the OS account, program user, machine and connection ID.
					bemerkung+=string.Format(" / Benutzer: {0} / User: {1} / Station: {2} / VerbID: {3}",benutzer,u.Username,station,u.VerbindungsID);
				}
				vk.InsertValues("dbwartung",
					new Parameter("Zeitpunkt",vk.GetDateTime()),
					new Parameter("eTyp",(int)WartungsTyp),
					new Parameter("aVersion",u.Mandant.FenvitoVersion),
					new Parameter("aBemerkung",bemerkung));
			} catch {
			}
		}
	}
}

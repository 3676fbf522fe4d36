using System;

namespace DatabaseLibrary.Misc
{
	/// <summary>The connection of the logged-in user, for code that has none at hand.</summary>
	public static class ConnectionHelper
	{
		public static DB_Connection CurrentDBConnection
		{
			get
			{
				WindowsControlLibrary.Benutzerverwaltung.User user = WindowsControlLibrary.Benutzerverwaltung.User.Current;
				return user == null ? null : user.Datenbankverbindung;
			}
		}
	}

	/// <summary>Writes log entries into the table perflog of the current connection.</summary>
	public static class LogHelper
	{
		/// <summary>One entry: the user (or log) number, the time, the text and two tags (e.g. a group and the part number).</summary>
		public static void AddDatabaseLog(string userId, DateTime time, string text, string spare1, string spare2)
		{
			DB_Connection db = ConnectionHelper.CurrentDBConnection;
			if (db == null)
				return;
			db.InsertValues("perflog", new Parameter("UserID", userId), new Parameter("dateZeitstempel", time),
				new Parameter("aText", text), new Parameter("aSpare1", spare1), new Parameter("aSpare2", spare2));
		}
	}
}

using System;
using System.Collections.Generic;
using DatabaseLibrary;
using WindowsControlLibrary;
using WindowsControlLibrary.Benutzerverwaltung;

namespace Fenvito.Tests.Support
{
	/// <summary>
	/// The login of the tests, as a class fixture: mandants made by the shipped scripts as the
	/// mandant generator makes them (boss, admin and user, with the generator's empty password
	/// unless the test gives one), logged in to through the program's login. Dispose logs out
	/// whoever is logged in, puts back the SQL error dialog that the login installs, and drops the
	/// mandants it made with the accounts of their users.
	/// </summary>
	public sealed class Login : IDisposable
	{
		/// <summary>Database names carry the process id, so that runs side by side don't share them.</summary>
		public static readonly string Run = System.Diagnostics.Process.GetCurrentProcess().Id.ToString();
		readonly I_ErrorDialogHelper errorDialogHelper = DB_Connection.ErrorDialogHelper;
		readonly List<string> made = new List<string>();

		/// <summary>The variables of the scripts, as Mandantenverwaltung.CreateNewMandant sets them.</summary>
		public static SortedList<string, string> Variables(string db, string password = "")
		{
			var vars = new SortedList<string, string> { { "$DATABASE1$", db }, { "$FIRMA1$", "'Test GmbH'" }, { "$ZPVERSION$", "'2.4.03'" } };
			string[] users = { "boss", "admin", "user" };
			for (int i = 0; i < 3; i++)
			{
				vars.Add("$USER" + (i + 1) + "$", "'" + CryptoClass.Crypt(users[i] + "@" + db) + "'");
				vars.Add("$PASSWORD" + (i + 1) + "$", CryptoClass.MySQL_make_scramble_password(CryptoClass.Crypt(users[i] + ":" + password + "@" + db)));
			}
			return vars;
		}

		/// <summary>The database of the mandant "name", made when this fixture hasn't made it yet.</summary>
		public string Mandant(string name, string password = "")
		{
			string db = name + "_" + Run;
			if (!made.Contains(db))
			{
				TestDb.CreateMandant(db).Dispose();
				using (DB_Connection c = TestDb.Connect(db))
				{
					TestDb.RunScript(c, "GEN_mand_update.sql", Variables(db, password));
					TestDb.RunScript(c, "GEN_user_update.sql", Variables(db, password));
				}
				made.Add(db);
			}
			return db;
		}

		/// <summary>Logs a user in to a database through the program's login; who was logged in stays so.</summary>
		public static User LogIn(string db, string user, string password = "")
		{
			return new User(db, TestDb.Server, TestDb.Port, "MYSQL", user, password);
		}

		/// <summary>The user logged in to the mandant "name" as User.Current (whoever was logged in is logged out).</summary>
		public User As(string name, string user = "boss")
		{
			string db = Mandant(name);
			if (User.Current != null && User.Current.Username == user && User.Current.Datenbankverbindung.Database == db)
				return User.Current;
			User.Current?.LogoutEx();
			return LogIn(db, user);
		}

		public void Dispose()
		{
			User.Current?.LogoutEx();
			DB_Connection.ErrorDialogHelper = errorDialogHelper;
			using (DB_Connection c = TestDb.Connect())
				foreach (string db in made)
				{
					if (c.gettext("SHOW DATABASES LIKE '" + db + "'") == null)
						continue;
					foreach (string user in c.getSingleColumn("SELECT aUserName FROM `" + db + "`.user"))
						c.nonquery("DROP USER IF EXISTS '" + CryptoClass.Crypt(user + "@" + db) + "'@'%'");
					TestDb.Drop(db);
				}
		}
	}
}

using System;
using System.Reflection;
using System.Windows.Forms;
using DatabaseLibrary;
using Fenvito.Tests.Support;
using WindowsControlLibrary;
using WindowsControlLibrary.Benutzerverwaltung;

namespace Fenvito.Tests.users
{
	/// <summary>
	/// A mandant database (users_t1) made from the shipped SQL, with the database accounts of the
	/// users "admin" and "boss" as the mandant generator makes them (login and password hashed by
	/// CryptoClass from name, password and mandant).
	/// </summary>
	public sealed class UsersDb : IDisposable
	{
		public const string Name = "users_t1";
		public const string Password = "Geheim1";
		/// <summary>Names the tests use, so that accounts left by an aborted run are dropped.</summary>
		static readonly string[] Names = { "admin", "boss", "karl", "karl2" };

		public readonly DB_Connection Db;
		/// <summary>The login installs the program's SQL error dialog; the tests after these get the one before.</summary>
		readonly I_ErrorDialogHelper errorDialogHelper = DB_Connection.ErrorDialogHelper;

		public UsersDb()
		{
			Db = TestDb.CreateMandant(Name);
			using (DB_Connection c = TestDb.Connect())
			{
				// A fresh server has anonymous accounts for localhost that would shadow the
				// accounts '...'@'%' of the users.
				foreach (object host in c.getSingleColumn_Raw("SELECT Host FROM mysql.user WHERE User=''"))
					c.nonquery("DROP USER ''@'" + host + "'");
				foreach (string n in Names)
					c.nonquery("DROP USER IF EXISTS '" + Login(n) + "'@'%'");
				CreateAccount(c, "admin", 1);
				CreateAccount(c, "boss", 2);
			}
		}

		public static string Login(string user)
		{
			return CryptoClass.Crypt(user + "@" + Name);
		}

		void CreateAccount(DB_Connection c, string user, int id)
		{
			string login = "'" + Login(user) + "'@'%'";
			c.nonquery("CREATE USER " + login + " IDENTIFIED BY PASSWORD " + CryptoClass.MySQL_make_scramble_password(CryptoClass.Crypt(user + ":" + Password + "@" + Name)));
			c.nonquery("GRANT ALL PRIVILEGES ON `" + Name + "`.* TO " + login + " WITH GRANT OPTION");
			c.nonquery("GRANT SELECT,INSERT,UPDATE,DELETE ON mysql.* TO " + login + " WITH GRANT OPTION");
			c.nonquery("GRANT RELOAD,PROCESS,SUPER ON *.* TO " + login + " WITH GRANT OPTION");
			Db.InsertValues("user", new Parameter("UserID", id), new Parameter("aUserName", user), new Parameter("aUsernummer", id.ToString()),
				new Parameter("aName", user), new Parameter("aVName", ""), new Parameter("eTyp", 1), new Parameter("AnschriftID", 1),
				new Parameter("bGesperrt", 0), new Parameter("Rechte_UsrGrpMnd", 0), new Parameter("logins", 0),
				new Parameter("blobRollenRechte", new byte[0]), new Parameter("dateAngelegt", DateTime.Now));
		}

		/// <summary>Logs in through the program's login (new User with mandant, server, port, interface).</summary>
		public static User LogIn(string user, string password)
		{
			return new User(Name, TestDb.Server, TestDb.Port, "MYSQL", user, password);
		}

		public void Dispose()
		{
			if (User.Current != null)
				User.Current.LogoutEx();
			using (DB_Connection c = TestDb.Connect())
				foreach (string n in Names)
					c.nonquery("DROP USER IF EXISTS '" + Login(n) + "'@'%'");
			Db.Close();
			TestDb.Drop(Name);
			DB_Connection.ErrorDialogHelper = errorDialogHelper;
		}
	}

	/// <summary>
	/// Closes the message boxes that the code shows while it runs on this thread and keeps their
	/// texts (the login reports a locked user in a message box, then throws).
	/// </summary>
	public sealed class MessageBoxCloser : IDisposable
	{
		readonly Timer timer = new Timer { Interval = 100 };
		public string Text = "";

		public MessageBoxCloser()
		{
			timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms)
					if (f.GetType().Name.Contains("MessageBox"))
					{
						FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						Text += (fi == null ? f.Text : fi.GetValue(f)) + "\n";
						f.Close();
						break;
					}
			};
			timer.Start();
		}

		public void Dispose()
		{
			timer.Dispose();
		}
	}
}

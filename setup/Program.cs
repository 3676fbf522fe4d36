using System;
using System.Collections.Generic;
using System.IO;
using DatabaseLibrary;
using Microsoft.Win32;
using WindowsControlLibrary;
using WindowsControlLibrary.Mandanten;

namespace FenvitoSetup
{
	/// <summary>
	/// Makes what the program needs to start when it is absent: the index database "mandanten"
	/// (mandanten.sql), a first mandant "Demo" (database "demo") with the accounts boss, admin and
	/// user (empty passwords), made by the mandant generator from the GEN_*.sql files as the mandant
	/// administration makes a new mandant, and the settings of the index server login.
	/// Arguments: server port login password (default: 127.0.0.1, FENVITO_DB_PORT or 3306,
	/// FENVITO_DB_USER / FENVITO_DB_PASSWORD or fenvito / fenvito). Exit code 0 when all is there.
	/// </summary>
	static class Program
	{
		const string IndexDb = "mandanten";
		const string MandantName = "Demo";
		const string MandantDb = "demo";

		[STAThread]
		static int Main(string[] args)
		{
			string server = args.Length > 0 ? args[0] : "127.0.0.1";
			uint port = args.Length > 1 ? uint.Parse(args[1]) : uint.Parse(Environment.GetEnvironmentVariable("FENVITO_DB_PORT") ?? "3306");
			string login = args.Length > 2 ? args[2] : Environment.GetEnvironmentVariable("FENVITO_DB_USER") ?? "fenvito";
			string password = args.Length > 3 ? args[3] : Environment.GetEnvironmentVariable("FENVITO_DB_PASSWORD") ?? "fenvito";
			string dir = AppDomain.CurrentDomain.BaseDirectory;

			using (DB_Connection dbc = new DB_Connection("", server, port, login, password))
			{
				if (dbc.gettext("SHOW DATABASES LIKE '" + IndexDb + "'") == null)
				{
					dbc.nonquery("CREATE DATABASE `" + IndexDb + "` CHARACTER SET utf8mb4");
					using (DB_Connection idx = new DB_Connection(IndexDb, server, port, login, password))
						if (new Generator(idx).Start_Update(new SortedList<string, string>(), new string[0], new[] { Path.Combine(dir, "mandanten.sql") }) < 0)
							return 1;
					Console.WriteLine("Index database '" + IndexDb + "' created.");
				}

				using (DB_Connection idx = new DB_Connection(IndexDb, server, port, login, password))
				{
					if (Convert.ToInt32(idx.gettext("SELECT COUNT(*) FROM mandanten")) == 0)
					{
						if (!CreateMandant(dbc, idx, dir))
							return 1;
						Console.WriteLine("Mandant '" + MandantName + "' (database '" + MandantDb + "') created.");
					}
				}
			}

			WriteSettings(server, port, login, password);
			return 0;
		}

		/// <summary>As Mandantenverwaltung.CreateNewMandant: index row (locked), scripts, unlock.</summary>
		static bool CreateMandant(DB_Connection dbc, DB_Connection idx, string dir)
		{
			Version vers = typeof(Generator).Assembly.GetName().Version;
			string vstring = string.Format(Mandant.VersionFormatString, vers.Major, vers.Minor, vers.Build);

			int mandID = idx.InsertValues_ID("mandanten",
				new Parameter("aName", MandantName),
				new Parameter("aDbName", MandantDb),
				new Parameter("aHostname_IP", dbc.Server),
				new Parameter("Port", (int)dbc.Port),
				new Parameter("aBeschreibung", ""),
				new Parameter("bSperre", -1),
				new Parameter("eInterface", dbc.getIFace),
				new Parameter("aFenvitoVersion", vstring),
				new Parameter("aClientVersion", vstring));

			string generica = "";
			SortedList<string, string> replacements = new SortedList<string, string>(9);
			replacements.Add("$DATABASE1$", MandantDb);
			replacements.Add("$FIRMA1$", "'" + MandantName + "'");
			replacements.Add("$ZPVERSION$", "'" + vstring + "'");
			string[] users = { "boss", "admin", "user" };
			for (int i = 0; i < users.Length; i++)
			{
				replacements.Add("$USER" + (i + 1) + "$", "'" + CryptoClass.Crypt(users[i] + "@" + MandantDb) + "'");
				replacements.Add("$PASSWORD" + (i + 1) + "$", CryptoClass.MySQL_make_scramble_password(CryptoClass.Crypt(users[i] + ":" + generica + "@" + MandantDb)));
			}

			string[] finScripts = { Path.Combine(dir, "GEN_user_cleanup.sql") };
			string[] scriptFiles = { Path.Combine(dir, "GEN_create_mand.sql"), Path.Combine(dir, "GEN_mand_update.sql"),
				Path.Combine(dir, "GEN_user_update.sql"), Path.Combine(dir, "GEN_formulare.sql") };

			Generator gen = new Generator(dbc);
			gen.Start_Create(replacements, finScripts, scriptFiles);
			if (gen.sql_err < 0)
			{
				idx.DeleteRow("mandanten", "MandID=" + mandID);
				Console.Error.WriteLine("The mandant could not be created (" + gen.sql_err + ").");
				return false;
			}
			idx.UpdateValues("mandanten", "MandID=" + mandID, new Parameter("bSperre", 0));
			return true;
		}

		/// <summary>The settings that the start page reads for the index server, where they are absent.</summary>
		static void WriteSettings(string server, uint port, string login, string password)
		{
			using (RegistryKey reg = Registry.CurrentUser.CreateSubKey(@"Software\Valnefen\FENVITO"))
			{
				SetAbsent(reg, "Server", server);
				SetAbsent(reg, "Port", port.ToString());
				SetAbsent(reg, "Database", IndexDb);
				SetAbsent(reg, "User", login);
				SetAbsent(reg, "Password", password);
			}
		}

		static void SetAbsent(RegistryKey reg, string name, string value)
		{
			if (reg.GetValue(name) == null)
				reg.SetValue(name, value);
		}
	}
}

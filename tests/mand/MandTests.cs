/*
 * Tests mandant creation, login and the mandant administration against the test MariaDB.
 * MandantFixture builds one mandant per class from the shipped generator scripts through
 * MandTests.Create and runs GEN_user_cleanup.sql before and after. Tests that change that mandant
 * (lock flag, version) put the value back in finally. Forms and dialogs are driven by answering
 * modal dialogs through Dialogs, and private members are reached with Reach. Other databases get
 * names ending in Login.Run and are dropped in finally. The index database "mandanten" is dropped
 * only when a test created it; otherwise only the test's rows are deleted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DatabaseLibrary;
using Fenvito.Tests.Support;
using WindowsControlLibrary;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Mandanten;
using Xunit;

namespace Fenvito.Tests.mand
{
	/// <summary>A mandant "mand_m1" made by the generator from the shipped scripts, as the mandant administration makes one.</summary>
	public class MandantFixture : IDisposable
	{
		/// <summary>
		/// Ends in Login.Run, like every database these tests create.
		/// </summary>
		public static readonly string Db = "mand_m1_" + Login.Run;
		/// <summary>
		/// Start_Create's return code: 0 is expected here, -3 for an existing database and -1 for
		/// an aborted script.
		/// </summary>
		public readonly int Result;

		public MandantFixture()
		{
			// Removes what an earlier run left behind; Create refuses an existing database with
			// -3, and any dialog during creation is answered Abort.
			Drop();
			using (DB_Connection c = TestDb.Connect())
			using (new Dialogs(f => DialogResult.Abort))
				Result = MandTests.Create(c, Db);
		}

		/// <summary>
		/// The cleanup script is filled with the same Login.Variables(Db) as the creation, so it
		/// addresses the same database and logins.
		/// </summary>
		public static void Drop()
		{
			using (DB_Connection c = TestDb.Connect())
				TestDb.RunScript(c, "GEN_user_cleanup.sql", Login.Variables(Db));
		}

		public void Dispose() => Drop();
	}

	/// <summary>The login fixture logs out and puts back the SQL error dialog after the class.</summary>
	public class MandTests : IClassFixture<MandantFixture>, IClassFixture<Login>
	{
		readonly MandantFixture fixture;

		/// <summary>
		/// The Login parameter is not stored; it is taken only so that the class gets that fixture.
		/// </summary>
		public MandTests(MandantFixture fixture, Login login) => this.fixture = fixture;

		internal static int Create(DB_Connection c, string db)
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			// Scripts run in this order: create, mandant update, user update, forms. The
			// failing-create test passes the first three plus a broken script.
			return new Generator(c).Start_Create(Login.Variables(db), new[] { Path.Combine(dir, "GEN_user_cleanup.sql") },
				new[] { "GEN_create_mand.sql", "GEN_mand_update.sql", "GEN_user_update.sql", "GEN_formulare.sql" }.Select(f => Path.Combine(dir, f)).ToArray());
		}

		static User LogIn(string db, string name, Dialogs dialogs = null)
		{
			// Without a caller's Dialogs, one that answers OK is opened for this login only. With
			// one, none is opened here (using on null is allowed), so the caller's Seen counts the
			// login's dialogs.
			using (dialogs == null ? new Dialogs(f => DialogResult.OK) : null)
				return Login.LogIn(db, name);
		}

		static void Set(string sql)
		{
			using (DB_Connection c = TestDb.Connect(MandantFixture.Db))
			{
				// Called as TestDb.Execute calls it before its statements.
				c.EnableExceptions();
				c.nonquery(sql);
			}
		}

		[Fact]
		public void Generate_lists_the_local_mandants_of_the_demo_index_at_most_three()
		{
			string index = "mand_index_" + Login.Run;
			using (DB_Connection idx = TestDb.CreateIndex(index))
			{
				foreach (string name in new[] { "D", "B", "A", "C" })
					idx.InsertValues_ID("mandanten", new Parameter("aName", name), new Parameter("aDbName", "db" + name),
						new Parameter("aHostname_IP", "localhost"), new Parameter("Port", 8306), new Parameter("eInterface", "MYSQL"));
				idx.InsertValues_ID("mandanten", new Parameter("aName", "E"), new Parameter("aDbName", "dbE"),
					new Parameter("aHostname_IP", "127.0.0.1"), new Parameter("Port", 3306), new Parameter("eInterface", "MYSQL"));
			}
			// The demo edition has its own settings key (no other test or start uses it).
			var settings = new Settings(@"Software\Valnefen\FENVITO DEMO", ("Database", index),
				("Server", TestDb.Server), ("Port", "8306"), ("User", TestDb.Login), ("Password", TestDb.Password));
			// This slot holds the edition; "DEMO" selects the demo settings key, and the previous
			// value is put back in finally.
			LocalDataStoreSlot slot = Thread.GetNamedDataSlot("FENVITO Avenue");
			object edition = Thread.GetData(slot);
			try
			{
				Thread.SetData(slot, "DEMO");
				FenvitoDataTable demo;
				// The demo edition reaches its index server on port 8306; the connection error
				// dialog lets the user give the port.
				using (var dialogs = new Dialogs(f =>
				{
					// Only the connection error dialog shows a text box holding 8306; it gets the
					// real port and OK. Every other dialog gets Cancel.
					TextBox port = f.Controls.OfType<TextBox>().FirstOrDefault(t => t.Text == "8306");
					if (port == null)
						return DialogResult.Cancel;
					port.Text = TestDb.Port.ToString();
					return DialogResult.OK;
				}))
				{
					demo = MandantList.Generate(true, null, true);
					// Exactly one dialog, the connection error, appeared during Generate.
					Assert.Single(dialogs.Seen);
				}
				Assert.Equal(3, demo.RowCount);
				var names = new List<string>();
				for (demo.First(); !demo.EOF; demo.Next())
					names.Add(demo.GetString("aName"));
				Assert.Equal(new[] { "A", "B", "C" }, names);
			}
			finally
			{
				// Registry, thread slot and index database are restored even when an assertion
				// fails.
				settings.Dispose();
				Thread.SetData(slot, edition);
				TestDb.Drop(index);
			}
		}

		[Fact]
		public void Start_Create_makes_a_mandant_with_its_accounts()
		{
			Assert.Equal(0, fixture.Result);
			using (DB_Connection c = TestDb.Connect(MandantFixture.Db))
			{
				// The generator's scripts create exactly the three logins admin, boss and user.
				Assert.Equal("admin,boss,user", c.gettext("SELECT GROUP_CONCAT(aUserName ORDER BY aUserName) FROM user"));
				Assert.Equal("Test GmbH", c.gettext("SELECT aFirm1 FROM mandant"));
			}

			User user = LogIn(MandantFixture.Db, "user");
			try
			{
				Assert.Same(user, User.Current);
				Assert.Equal("user", user.Username);
			}
			finally
			{
				// Logging out in finally keeps User.Current from passing a logged-in user to the
				// next test.
				user.LogoutEx();
			}

			// A database of that name exists now: the generator refuses and leaves it.
			using (DB_Connection c = TestDb.Connect())
			using (var dialogs = new Dialogs(f => DialogResult.OK))
			{
				// The second run over an existing name returns -3 after one dialog, and the user
				// table still holds its three rows.
				Assert.Equal(-3, Create(c, MandantFixture.Db));
				Assert.Single(dialogs.Seen);
				Assert.Equal("3", c.gettext("SELECT COUNT(*) FROM " + MandantFixture.Db + ".user"));
			}
		}

		[Fact]
		public void A_failing_create_removes_the_accounts_and_the_database()
		{
			string db = "mand_fail_" + Login.Run;
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			string bad = Path.GetTempFileName();
			// A statement on a table that does not exist, so the last script fails.
			File.WriteAllText(bad, "INSERT INTO nosuch VALUES (1);\n");
			try
			{
				using (DB_Connection c = TestDb.Connect())
				{
					var files = new[] { "GEN_create_mand.sql", "GEN_mand_update.sql", "GEN_user_update.sql" }.Select(f => Path.Combine(dir, f)).Concat(new[] { bad }).ToArray();
					using (new Dialogs(f => DialogResult.Abort))
						Assert.Equal(-1, new Generator(c).Start_Create(Login.Variables(db), new[] { Path.Combine(dir, "GEN_user_cleanup.sql") }, files));
					Assert.Null(c.gettext("SHOW DATABASES LIKE '" + db + "'"));
					// The $USER1$ value already carries its quotes, which the deletion test trims
					// off.
					Assert.Null(c.gettext("SELECT User FROM mysql.user WHERE User=" + Login.Variables(db)["$USER1$"]));
				}
			}
			finally
			{
				// Answering Abort sets this static flag, so it is cleared for the tests that
				// follow.
				Generator.Abort = false;
				File.Delete(bad);
				// Cleans up again in case the failed run left a database or login.
				using (DB_Connection c = TestDb.Connect())
					TestDb.RunScript(c, "GEN_user_cleanup.sql", Login.Variables(db));
			}
		}

		[Fact]
		public void A_locked_mandant_refuses_a_plain_user_and_lets_admin_in()
		{
			Set("UPDATE mandant SET bSperre=1");
			try
			{
				using (var dialogs = new Dialogs(f => DialogResult.OK))
				{
					// The plain user is refused with an exception and stays logged out; admin gets
					// in. Both logins' dialogs are counted, two in all.
					Assert.ThrowsAny<Exception>(() => LogIn(MandantFixture.Db, "user", dialogs));
					Assert.Null(User.Current);
					User admin = LogIn(MandantFixture.Db, "admin", dialogs);
					admin.LogoutEx();
					Assert.Equal(2, dialogs.Seen.Count);
				}
			}
			finally
			{
				// Unlocks the shared mandant for the other tests.
				Set("UPDATE mandant SET bSperre=0");
			}
		}

		[Fact]
		public void The_login_refuses_a_mandant_of_another_version()
		{
			Set("UPDATE mandant SET aFenvitoVersion='2.4.02'");
			try
			{
				// The exception carries the mandant's version and database name in Data.
				var e = Assert.Throws<FenvitoWrongVersionException>(() => LogIn(MandantFixture.Db, "boss"));
				Assert.Equal("2.4.02", e.Data["MandVersion"]);
				Assert.Equal(MandantFixture.Db, e.Data["DbName"]);
				Assert.Null(User.Current);
			}
			finally
			{
				// Writes back the version the other tests log in with.
				Set("UPDATE mandant SET aFenvitoVersion='2.4.03'");
			}
		}

		/// <summary>
		/// The mandant administration behind its licence check (the licence stand-in refuses
		/// MandanViewer): the form without its base constructors, with the fields and the server
		/// controls that its handlers read, as its constructor sets them for the user.
		/// </summary>
		static Mandantenverwaltung Screen(User user, uint port)
		{
			// Created without running Mandantenverwaltung's constructors; Form's parameterless
			// constructor is then run on it so the control base exists, and its finalizer is
			// suppressed.
			var form = (Mandantenverwaltung)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Mandantenverwaltung));
			typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(form, null);
			GC.SuppressFinalize(form);
			// Both user fields hold the logged-in user; Change_DbConnection later replaces
			// user_mand.
			Reach.SetField(form, "user", user);
			Reach.SetField(form, "user_mand", user);
			Reach.SetField(form, "dbConn", user.Datenbankverbindung);
			var typ = new WindowsControlLibrary.BaseControls.FenvitoComboBox();
			typ.Items.AddRange(DB_Connection.GetInterfaces);
			typ.SelectedItem = "MYSQL";
			Reach.SetField(form, "cobServerTyp", typ);
			Reach.SetField(form, "tbServerAdresse", new WindowsControlLibrary.BaseControls.FenvitoTextBox { Text = TestDb.Server });
			Reach.SetField(form, "tbDatenbank", new WindowsControlLibrary.BaseControls.FenvitoTextBox());
			// Built from the type the field declares, then cast to IntegerTextBox to set Value.
			var itbPort = (WindowsControlLibrary.SpecialControls.IntegerTextBox)Activator.CreateInstance(typeof(Mandantenverwaltung).GetField("itbPort", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).FieldType);
			itbPort.Value = (int)port;
			Reach.SetField(form, "itbPort", itbPort);
			return form;
		}

		/// <summary>The index database "mandanten" with a row for the database; true when this made the index.</summary>
		static bool Index(string db, int sperre = 0)
		{
			bool own;
			using (DB_Connection c = TestDb.Connect())
			{
				// own is true only when "mandanten" was absent before this call; later calls in
				// the same test return false.
				own = c.gettext("SHOW DATABASES LIKE 'mandanten'") == null;
				c.nonquery("CREATE DATABASE IF NOT EXISTS mandanten");
			}
			using (DB_Connection idx = TestDb.Connect("mandanten"))
			{
				TestDb.RunScript(idx, "mandanten.sql", new Dictionary<string, string>());
				// Name and database are both db, on the test server and port; sperre goes into
				// bSperre.
				idx.InsertValues_ID("mandanten", new Parameter("aName", db), new Parameter("aDbName", db), new Parameter("aHostname_IP", TestDb.Server),
					new Parameter("Port", (int)TestDb.Port), new Parameter("eInterface", "MYSQL"), new Parameter("bSperre", sperre));
			}
			return own;
		}

		static void DropIndex(bool own, params string[] dbs)
		{
			using (DB_Connection c = TestDb.Connect())
				c.nonquery(own ? "DROP DATABASE mandanten" : "DELETE FROM mandanten.mandanten WHERE aDbName IN ('" + string.Join("','", dbs) + "')");
		}

		[Fact]
		public void Verbindung_testen_reports_whether_the_server_answers()
		{
			User boss = LogIn(MandantFixture.Db, "boss");
			try
			{
				foreach (uint port in new uint[] { TestDb.Port, 1 })
					using (var dialogs = new Dialogs(f => DialogResult.OK))
					{
						Reach.Call(Screen(boss, port), "btTestConnection1_Click", null, EventArgs.Empty);
						// The test port must report success and port 1 failure, each with exactly
						// one message.
						Assert.StartsWith(port == 1 ? "Der Verbindungstest ist fehlgeschlagen." : "Der Verbindungstest war erfolgreich", Assert.Single(dialogs.Seen));
					}
			}
			finally
			{
				boss.LogoutEx();
			}
		}

		[Fact]
		public void The_search_panel_lists_the_unlocked_mandants_and_filters_by_name()
		{
			string other = "mand_other_" + Login.Run, hidden = "mand_hidden_" + Login.Run;
			bool own = Index(MandantFixture.Db);
			Index(other);
			// Entered with bSperre -1, it must stay out of the list.
			Index(hidden, -1);
			User boss = LogIn(MandantFixture.Db, "boss");
			// The search reads the index server and its login from the settings, as the start writes them.
			try
			{
				using (new Settings(@"Software\Valnefen\FENVITO", ("Database", "mandanten"), ("Server", TestDb.Server),
					("Port", TestDb.Port.ToString()), ("User", TestDb.Login), ("Password", TestDb.Password)))
				using (var panel = new MandSuchpanel())
				{
					panel.Init();
					panel.InitDB(boss);
					// Column 2 holds the database name. Only names ending in this run's Login.Run
					// are kept, sorted, so rows of other runs don't count.
					Func<string[]> listed = () => Reach.Field<ListView>(panel, "lvMandanten").Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text).Where(d => d.EndsWith(Login.Run)).OrderBy(d => d).ToArray();
					Assert.Equal(new[] { MandantFixture.Db, other }, listed());
					// With "mand_oth*" only the other mandant remains.
					Reach.Field<TextBox>(panel, "tbSuche").Text = "mand_oth*";
					panel.SucheBeginnen();
					Assert.Equal(new[] { other }, listed());
				}
			}
			finally
			{
				boss.LogoutEx();
				DropIndex(own, MandantFixture.Db, other, hidden);
			}
		}

		[Fact]
		public void The_withholding_tax_dialog_sets_the_exemptions_of_the_mandant()
		{
			User boss = LogIn(MandantFixture.Db, "boss");
			try
			{
				Mandant m = boss.Mandant;
				var rows = new List<string>();
				using (new Dialogs(f =>
				{
					ListView lv = Reach.Find<ListView>(f);
					rows.AddRange(lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
					// Checks the second row (MwSt) and picks entry 2 of the tax rule list before
					// answering OK.
					lv.Items[1].Checked = true;
					Reach.Field<ComboBox>(f, "cobSteuerregelung").SelectedIndex = 2;
					return DialogResult.OK;
				}))
				using (var dlg = new QuellenSteuerMandantDialog(m))
					dlg.ShowDialog();
				Assert.Equal(new[] { "Quellensteuer Gewinn", "Quellensteuer MwSt", "Quellensteuer GwSt" }, rows);
				Assert.True(m.QStMwStBefreit);
				Assert.False(m.QStGewinnBefreit);
				Assert.Same(WindowsControlLibrary.Belege.Steuerregelung.VereinfachteRegelung, m.Steuerregelung);

				// Unchecking and then Cancel must leave the flag true, so Cancel writes nothing
				// back.
				using (new Dialogs(f => { Reach.Find<ListView>(f).Items[1].Checked = false; return DialogResult.Cancel; }))
				using (var dlg = new QuellenSteuerMandantDialog(m))
					dlg.ShowDialog();
				Assert.True(m.QStMwStBefreit);
			}
			finally
			{
				boss.LogoutEx();
			}
		}

		[Fact]
		public void Deleting_a_mandant_locks_it_or_drops_its_accounts_its_database_and_its_index_row()
		{
			string db = "mand_del_" + Login.Run;
			using (DB_Connection c = TestDb.Connect())
			using (new Dialogs(f => DialogResult.Abort))
			{
				// The cleanup first removes leftovers of a failed earlier run, so Create can
				// return 0.
				TestDb.RunScript(c, "GEN_user_cleanup.sql", Login.Variables(db));
				Assert.Equal(0, Create(c, db));
			}
			bool own = Index(db);

			// The administration picks the mandant from the index, logs in as its boss and asks
			// whether to lock ("Sperren") or, after the confirmation text, delete it.
			User boss = LogIn(MandantFixture.Db, "boss");
			Mandantenverwaltung form = Screen(boss, TestDb.Port);
			try
			{
				using (DB_Connection idx = TestDb.Connect("mandanten"))
					Assert.True((bool)Reach.Call(form, "Change_DbConnection", new FenvitoDataTable(idx, "SELECT * FROM mandanten WHERE aDbName='" + db + "'")));
				User mandBoss = Reach.Field<User>(form, "user_mand");
				Reach.SetField(form, "mandant", mandBoss.Mandant);
				// Ignore on the DeleteForm locks the mandant instead of deleting it, and
				// DeleteMandant returns false.
				using (new Dialogs(f => f is DeleteForm ? DialogResult.Ignore : DialogResult.OK))
					Assert.False((bool)Reach.Call(form, "DeleteMandant"));
				Assert.True(mandBoss.Mandant.Sperre);
				using (new Dialogs(f =>
				{
					if (!(f is DeleteForm))
						return DialogResult.OK;
					// The OK button becomes enabled only for this text; if it stays disabled,
					// Cancel makes the assertion fail.
					Reach.Field<TextBox>(f, "tbMand").Text = "Mandant löschen";
					return Reach.Field<Button>(f, "btOK").Enabled ? DialogResult.OK : DialogResult.Cancel;
				}))
					Assert.True((bool)Reach.Call(form, "DeleteMandant"));
				Assert.True(mandBoss.Mandant.Deleted);
				Reach.Call(form, "UserMand_Logout");
			}
			finally
			{
				boss.LogoutEx();
			}

			using (DB_Connection c = TestDb.Connect())
			{
				Assert.Null(c.gettext("SHOW DATABASES LIKE '" + db + "'"));
				// Every $USER… variable, quotes trimmed, must have no login left.
				string logins = string.Join("','", Login.Variables(db).Where(v => v.Key.StartsWith("$USER")).Select(v => v.Value.Trim('\'')));
				Assert.Equal("0", c.gettext("SELECT COUNT(*) FROM mysql.user WHERE User IN ('" + logins + "')"));
				Assert.Equal("0", c.gettext("SELECT COUNT(*) FROM mandanten.mandanten WHERE aDbName='" + db + "'"));
			}
			DropIndex(own, db);
		}

		[Fact]
		public void Mandant_version_helpers_and_maintenance_window()
		{
			// The asserted numbers fit two digits per part after the first for int (2, 04, 03, 001
			// gives 20403001) and three for long (2, 004, 003, 001 gives 2004003001); a version
			// with only two parts throws.
			Assert.Equal(20403001, Mandant.FenvitoVersionAsInt("2.4.03.1"));
			Assert.Equal(2004003001L, Mandant.FenvitoVersionAsLong("2.4.03.1"));
			Assert.Equal("2.4.03.1", Mandant.FenvitoVersionToString(20403001));
			Assert.Throws<IndexOutOfRangeException>(() => Mandant.FenvitoVersionAsInt("2.4"));

			User boss = LogIn(MandantFixture.Db, "boss");
			try
			{
				Mandant m = boss.Mandant;
				Assert.False(m.MandantOffline);
				// A window over midnight that holds now in its part after midnight.
				DateTime now = DateTime.Now;
				// Begin after end makes the window span midnight, so now (before end) lies in it;
				// in the next pair, now lies before the window.
				m.Offline_BeginTime = now.AddMinutes(2);
				m.Offline_EndTime = now.AddMinutes(1);
				Assert.True(m.MandantOffline);
				m.Offline_BeginTime = now.AddMinutes(1);
				m.Offline_EndTime = now.AddMinutes(2);
				Assert.False(m.MandantOffline);
			}
			finally
			{
				boss.LogoutEx();
			}
		}

		[Fact]
		public void MandantXML_adds_a_row_for_each_mandant()
		{
			User boss = LogIn(MandantFixture.Db, "boss");
			try
			{
				var ds = new System.Data.DataSet();
				// Two calls give two rows with their own numbers and SKR 4.
				MandantXML.AddMandant(ds, boss.Mandant, "4711", 4);
				MandantXML.AddMandant(ds, boss.Mandant, "4712", 4);
				System.Data.DataTable dt = ds.Tables[MandantXML.TableName];
				Assert.Equal(2, dt.Rows.Count);
				Assert.Equal("Test GmbH", dt.Rows[0][MandantXML.ColName_aFirm1]);
				Assert.Equal(4, dt.Rows[1][MandantXML.ColName_SKRNummer]);
				Assert.Equal("4712", dt.Rows[1][MandantXML.ColName_EigeneNummer]);
			}
			finally
			{
				boss.LogoutEx();
			}
		}

		[Fact]
		public void Start_Update_reports_a_failing_statement_and_goes_on_or_stops()
		{
			string file = Path.GetTempFileName();
			try
			{
				using (DB_Connection db = TestDb.CreateEmpty("mand_upd_" + Login.Run))
				{
					var gen = new Generator(db);
					var stages = new List<int>();
					int reports = 0;
					gen.Parsing += (s, e) => stages.Add(e.Wert);
					gen.Progress += (s, e) => { if (e != null) reports++; };

					File.WriteAllText(file, "CREATE TABLE t (a INT);\nINSERT INTO nosuch VALUES (1);\nINSERT INTO t VALUES (2);\n");
					// Ignore lets the run go on past the failing statement: it returns 0 with one
					// error report, and t ends up holding 2.
					using (new Dialogs(f => DialogResult.Ignore))
						Assert.Equal(0, gen.Start_Update(new SortedList<string, string>(), new string[0], new[] { file }));
					Assert.Equal(1, reports);
					Assert.Equal(new[] { 0, 0, 6 }, stages);
					Assert.Equal("2", db.gettext("SELECT a FROM t"));

					File.WriteAllText(file, "INSERT INTO nosuch VALUES (1); INSERT INTO t VALUES (3);\n");
					// Abort stops at the failing statement, so 3 is never inserted, and
					// Start_Update returns -1.
					using (new Dialogs(f => DialogResult.Abort))
						Assert.Equal(-1, gen.Start_Update(new SortedList<string, string>(), new string[0], new[] { file }));
					Assert.True(Generator.Abort);
					Assert.Equal("1", db.gettext("SELECT COUNT(*) FROM t"));

					// The statement after the ';' of an ignored one on the same line runs as well.
					File.WriteAllText(file, "$IGNORE_1_EXCEPTION$ INSERT INTO nosuch VALUES (1); INSERT INTO t VALUES (4);\n");
					// With the $IGNORE_1_EXCEPTION$ marker, the failure opens no Abort and the run
					// returns 0.
					using (new Dialogs(f => DialogResult.Abort))
						Assert.Equal(0, gen.Start_Update(new SortedList<string, string>(), new string[0], new[] { file }));
					Assert.Equal("4", db.gettext("SELECT MAX(a) FROM t"));
				}
			}
			finally
			{
				// Start_Update's Abort answer left this static flag set.
				Generator.Abort = false;
				File.Delete(file);
				TestDb.Drop("mand_upd_" + Login.Run);
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Benutzerverwaltung;
using CallaTia;
using DatabaseLibrary;
using Fenvito.Tests.Support;
using WindowsControlLibrary;
using WindowsControlLibrary.Base.Helper;
using WindowsControlLibrary.Benutzerverwaltung;
using Xunit;

namespace Fenvito.Tests.users
{
	/// <summary>The mandant "users" with boss (1), admin (2) and user (3), whose accounts have the password Geheim1.</summary>
	public class UsersTests : IClassFixture<Login>, IDisposable
	{
		const string Password = "Geheim1";
		readonly Login login;
		readonly string name;
		readonly DB_Connection db;
		// The index server login, as the start writes it; the licence library's connection
		// time stamps look at the server's sessions through it.
		readonly Settings settings = new Settings(@"Software\Valnefen\FENVITO", ("Server", TestDb.Server),
			("Port", TestDb.Port.ToString()), ("User", TestDb.Login), ("Password", TestDb.Password));

		public UsersTests(Login login)
		{
			this.login = login;
			name = login.Mandant("users", Password);
			db = TestDb.Connect(name);
		}

		public void Dispose()
		{
			db.Close();
			settings.Dispose();
		}

		string Account(string user) => CryptoClass.Crypt(user + "@" + name);

		User LogIn(string user, string password) => Login.LogIn(name, user, password);

		static byte[] Rights(params byte[] pairs)
		{
			return Rolle.Roll(pairs);
		}

		[Fact]
		public void LoginWithRightAndWrongPasswordLockedAndTwice()
		{
			Exception wrong = Assert.ThrowsAny<Exception>(() => LogIn("admin", "falsch"));
			Assert.DoesNotContain(Account("admin"), wrong.Message);
			Assert.Null(User.Current);

			// The check for a second login looks at the user's latest session by its login second;
			// the sessions of the other tests must lie before it.
			System.Threading.Thread.Sleep(1100);
			User admin = LogIn("admin", Password);
			try
			{
				Assert.Same(admin, User.Current);
				Assert.Equal("1", db.gettext("SELECT bEingeloggt FROM user WHERE UserID=2"));
				Assert.Equal(Lizenzen.StationKey, db.gettext("SELECT UID FROM dbverbindungen WHERE ConnID=" + admin.VerbindungsID + " AND dateLogout IS NULL"));

				ApplicationException twice = Assert.Throws<ApplicationException>(() => LogIn("admin", Password));
				Assert.Equal("#1000", twice.HelpLink);
				Assert.Same(admin, User.Current);
			}
			finally
			{
				admin.LogoutEx();
			}
			Assert.Null(User.Current);
			Assert.Equal("0", db.gettext("SELECT bEingeloggt FROM user WHERE UserID=2"));
			Assert.Equal("0", db.gettext("SELECT COUNT(*) FROM dbverbindungen WHERE UserID=2 AND dateLogout IS NULL"));

			db.nonquery("UPDATE user SET bGesperrt=1 WHERE UserID=1");
			try
			{
				using (Dialogs d = new Dialogs())
				{
					Assert.ThrowsAny<Exception>(() => LogIn("boss", Password));
					Assert.Contains(d.Seen, t => t.Contains("gesperrt"));
				}
				Assert.Null(User.Current);
			}
			finally
			{
				db.nonquery("UPDATE user SET bGesperrt=0 WHERE UserID=1");
			}
		}

		[Fact]
		public void StartPageShowsARefusedLoginAndNoSecondBoxForALockedUser()
		{
			string index = "users_index_" + Login.Run;
			using (DB_Connection idx = TestDb.CreateIndex(index))
				idx.InsertValues_ID("mandanten", new Parameter("aName", name), new Parameter("aDbName", name),
					new Parameter("aHostname_IP", TestDb.Server), new Parameter("Port", (int)TestDb.Port), new Parameter("eInterface", "MYSQL"));
			db.nonquery("UPDATE user SET bGesperrt=1 WHERE UserID=3");
			try
			{
				using (new Settings(@"Software\Valnefen\FENVITO", ("Database", index)))
				using (var start = new Mainproject.StartSeite(false))
				using (Dialogs d = new Dialogs())
				{
					start.Show();
					foreach (var (user, password) in new[] { ("boss", "falsch"), ("user", Password) })
					{
						Reach.Field<TextBox>(start, "tbUser").Text = user;
						Reach.Field<TextBox>(start, "tbPasswort").Text = password;
						Reach.Field<Button>(start, "btnLogin").PerformClick();
					}
					// The server's refusal names the user, not its account; the locked user gets the login's own box alone.
					Assert.Equal(2, d.Seen.Count);
					Assert.Contains("Access denied for user 'boss'", d.Seen[0]);
					Assert.DoesNotContain(Account("boss"), d.Seen[0]);
					Assert.Contains("gesperrt", d.Seen[1]);
				}
				Assert.Null(User.Current);
			}
			finally
			{
				db.nonquery("UPDATE user SET bGesperrt=0 WHERE UserID=3");
				TestDb.Drop(index);
			}
		}

		[Fact]
		public void UserCreatedGivenGroupAndRoleFoundByPickerAndDeleted()
		{
			User admin = LogIn("admin", Password);
			User karl = null;
			try
			{
				// A group with role 42 (groups) to read and write, as the group screen saves it.
				Gruppe gruppe = new Gruppe();
				gruppe.QueryEditmode();
				gruppe.Add("Verwaltung", "", Rights(0x42, (byte)RoleAccess.RW));
				gruppe.Save();
				gruppe.LeaveEditmode();
				int gruppenID = gruppe.ID;
				Assert.True(gruppenID > 0);
				// Stored encrypted under the group's ID; the role-rights control shows it again.
				byte[] gespeichert = db.ReadBlob("benutzergruppen", "blobRollenRechte", "GruppenID", gruppenID);
				Assert.Equal(User.RechteBlobVersion3, gespeichert[2]);
				RollenRechte rr = new RollenRechte();
				rr.arrayRollenRechte = gespeichert;
				Assert.Equal(Rights(0x42, (byte)RoleAccess.RW), rr.arrayRollenRechte);

				// A new user as the user screen makes it: name and password, then Save.
				User neu = new User(admin);
				Assert.True(neu.Set_User_Password("karl", "Karl1"));
				neu.Vorname = "Karl";
				neu.Nachname = "Kraus";
				neu.Save();
				Assert.False(neu.IsNew);
				Assert.Equal("1", db.gettext("SELECT COUNT(*) FROM mysql.user WHERE User=? AND Host='%'", new Parameter("User", Account("karl"))));

				// Role 41 (users) to read for him, the group as the user screen stores them.
				db.UpdateValues("user", "UserID=" + neu.ID, new Parameter("blobRollenRechte", Rights(0x41, (byte)RoleAccess.Read)));
				db.InsertValues("user_gruppen", new Parameter("UserID", neu.ID), new Parameter("GruppenID", gruppenID));

				// The picker finds him by his number and shows his name.
				Assert.Equal(neu.ID, User.Exists(neu.UserNummer));
				using (UserPicker picker = new UserPicker())
				{
					picker.UserID = neu.ID;
					Assert.Equal("Karl Kraus", picker.Bezeichnung);
					Assert.Equal(neu.UserNummer, picker.Nummer);
				}

				// He logs in with his own database account and holds the roles.
				karl = LogIn("karl", "Karl1");
				Assert.Same(admin, User.Current);
				Assert.True(karl.RolePermission("41", RoleAccess.Read));
				Assert.False(karl.RolePermission("41", RoleAccess.Write));
				Assert.True(karl.RolePermission(Rolle.Converter("42"), RoleAccess.RW));
				Assert.False(karl.RolePermission("43", RoleAccess.Read));
				karl.LogoutEx();
				karl = null;

				// Renamed with a new password, he logs in under the new name only.
				Assert.True(neu.Set_User_Password("karl2", "Karl2"));
				Assert.ThrowsAny<Exception>(() => LogIn("karl", "Karl1"));
				LogIn("karl2", "Karl2").LogoutEx();

				neu.Delete();
				Assert.Equal("0", db.gettext("SELECT COUNT(*) FROM mysql.user WHERE User=? AND Host='%'", new Parameter("User", Account("karl2"))));
				Assert.Equal("0", db.gettext("SELECT COUNT(*) FROM user WHERE aUserName LIKE 'karl%'"));
				Assert.ThrowsAny<Exception>(() => LogIn("karl2", "Karl2"));

				// The group goes as the group screen deletes it.
				gruppe.Delete();
				Assert.Equal("0", db.gettext("SELECT COUNT(*) FROM benutzergruppen WHERE GruppenID=" + gruppenID));
			}
			finally
			{
				if (karl != null)
					karl.LogoutEx();
				admin.LogoutEx();
			}
		}

		[Fact]
		public void GroupAddedWithoutRightsIsSavedAndGrantsNone()
		{
			User admin = LogIn("admin", Password);
			int gruppenID = 0;
			try
			{
				// A group added with no rights blob at all, saved as such.
				Gruppe gruppe = new Gruppe();
				gruppe.QueryEditmode();
				gruppe.Add("Ohne Rechte", "", null);
				gruppe.Save();
				gruppe.LeaveEditmode();
				gruppenID = gruppe.ID;
				Assert.True(gruppenID > 0);
				// Stored under the group's ID, with no role in it.
				byte[] gespeichert = db.ReadBlob("benutzergruppen", "blobRollenRechte", "GruppenID", gruppenID);
				Assert.Empty(Rolle.Unroll(gespeichert, gruppenID));
			}
			finally
			{
				admin.LogoutEx();
				db.nonquery("DELETE FROM benutzergruppen WHERE GruppenID=" + gruppenID);
			}
		}

		[Fact]
		public void NewUserLogsInToAMandantWhoseNameHasCapitals()
		{
			string gross = login.Mandant("Gross", Password);
			User admin = Login.LogIn(gross, "admin", Password);
			try
			{
				User neu = new User(admin);
				Assert.True(neu.Set_User_Password("otto", "Otto1"));
				neu.Save();
				Login.LogIn(gross, "otto", "Otto1").LogoutEx();
				// A new password under the same name.
				Assert.True(neu.Set_User_Password("otto", "Otto2"));
				Login.LogIn(gross, "otto", "Otto2").LogoutEx();
				neu.Delete();
			}
			finally
			{
				admin.LogoutEx();
			}
		}

		[Fact]
		public void MemberOfADuplicatedGroupLogsIn()
		{
			User admin = LogIn("admin", Password);
			User user = null;
			int quelle = 0, kopie = 0;
			try
			{
				// A group with rights, stored encrypted under its ID.
				Gruppe gruppe = new Gruppe();
				gruppe.QueryEditmode();
				gruppe.Add("Einkauf", "Bestellungen", Rights(0x42, (byte)RoleAccess.RW));
				gruppe.Save();
				quelle = gruppe.ID;
				gruppe.LeaveEditmode();

				// Copied as the group screen copies it: read anew, selected, duplicated; the
				// screen then shows the copy's effective rights.
				gruppe = new Gruppe();
				Reach.Field<FenvitoDataTable>(gruppe, "zdtGroup").Locate("GruppenID", quelle.ToString());
				gruppe.Select();
				gruppe.QueryEditmode();
				kopie = gruppe.Duplicate(gruppe.ID, "Kopie von Einkauf");
				Reach.Call(gruppe, "Read_Gruppen", kopie);
				gruppe.LeaveEditmode();

				// A member of the copy logs in; the copy hands on neither description nor rights.
				db.InsertValues("user_gruppen", new Parameter("UserID", 3), new Parameter("GruppenID", kopie));
				user = LogIn("user", Password);
				Assert.False(user.RolePermission("42", RoleAccess.Read));
				Assert.Null(db.gettext("SELECT aBeschreibung FROM benutzergruppen WHERE GruppenID=" + kopie));
			}
			finally
			{
				user?.LogoutEx();
				admin.LogoutEx();
				db.nonquery("DELETE FROM user_gruppen WHERE UserID=3");
				db.nonquery("DELETE FROM benutzergruppen WHERE GruppenID IN (" + quelle + "," + kopie + ")");
			}
		}

		/// <summary>Another user adds a group, as the group screen saves it.</summary>
		static int GroupAddedByAnotherUser(string name)
		{
			Gruppe andere = new Gruppe();
			andere.QueryEditmode();
			andere.Add(name, "", null);
			andere.Save();
			andere.LeaveEditmode();
			return andere.ID;
		}

		[Fact]
		public void EditModeAfterAnotherUsersChangeKeepsTheGroupOrNone()
		{
			User admin = LogIn("admin", Password);
			var ids = new List<int>();
			try
			{
				ids.Add(GroupAddedByAnotherUser("Einkauf"));
				ids.Add(GroupAddedByAnotherUser("Verkauf"));
				Gruppe gruppe = new Gruppe();
				FenvitoDataTable tabelle = Reach.Field<FenvitoDataTable>(gruppe, "zdtGroup");

				// No group selected: still none after the tables are read anew.
				ids.Add(GroupAddedByAnotherUser("Lager"));
				Assert.True(gruppe.QueryEditmode());
				Assert.Equal(-1, gruppe.ID);
				gruppe.LeaveEditmode();

				// Einkauf selected, the table cursor moved on to Verkauf (as the screen's group tree does).
				tabelle.Locate("GruppenID", ids[0].ToString());
				gruppe.Select();
				tabelle.Locate("GruppenID", ids[1].ToString());
				ids.Add(GroupAddedByAnotherUser("Versand"));
				Assert.True(gruppe.QueryEditmode());
				Assert.Equal(ids[0], gruppe.ID);
				gruppe.LeaveEditmode();
			}
			finally
			{
				admin.LogoutEx();
				db.nonquery("DELETE FROM benutzergruppen WHERE GruppenID IN (0" + string.Concat(ids.Select(i => "," + i)) + ")");
			}
		}

		[Fact]
		public void RightsOfAUserAGroupAndTheSuperUsers()
		{
			db.InsertValues("user", new Parameter("UserID", 10), new Parameter("aUserName", "zweiter"), new Parameter("aName", "Zweiter"),
				new Parameter("eTyp", 1), new Parameter("AnschriftID", 1), new Parameter("Rechte_UsrGrpMnd", (int)Access.UsrRead),
				new Parameter("blobRollenRechte", Rights(0x42, 0x20, 0x43, 0x50)));
			int gid = db.InsertValues_ID("benutzergruppen", new Parameter("aName", "Schreiber"), new Parameter("blobRollenRechte", new byte[] { 0x42, (byte)RoleAccess.CRW, 0x47, (byte)RoleAccess.Read, 0x43, (byte)RoleAccess.CRW }));
			db.InsertValues("user_gruppen", new Parameter("UserID", 10), new Parameter("GruppenID", gid));
			// A group nested in his group hands its rights on too.
			int nested = db.InsertValues_ID("benutzergruppen", new Parameter("aName", "Lagerist"), new Parameter("blobRollenRechte", new byte[] { 0x93, (byte)RoleAccess.Read }));
			db.InsertValues("benutzergruppenref", new Parameter("RootID", gid), new Parameter("NodeID", nested));
			User admin = LogIn("admin", Password);
			try
			{
				User zweiter = new User(admin, 10, true);
				// Global rights: the stored word for a user, a fixed mask for admin, all for boss.
				Assert.True(zweiter.Rechte.Permission(Access.UsrRead));
				Assert.False(zweiter.Rechte.Permission(Access.UsrWrite));
				Assert.True(admin.Rechte.Permission(Access.UsrFull));
				Assert.False(admin.Rechte.Permission(Access.AuxFull));
				Assert.True(new User(admin, 1, true).Rechte.Permission(Access.AuxFull));

				// Role rights: the group grants 42 with create and 47 to read; the user's own
				// denial of writing takes writing and creating away again.
				Assert.True(zweiter.RolePermission("47", RoleAccess.Read));
				Assert.True(zweiter.RolePermission("93", RoleAccess.Read));
				Assert.True(zweiter.RolePermission("42", RoleAccess.Read));
				Assert.False(zweiter.RolePermission("42", RoleAccess.Write));
				Assert.False(zweiter.RolePermission("42", RoleAccess.Create));
				// Denying reading and creating of 43 denies writing, which lies above reading, too.
				Assert.False(zweiter.RolePermission("43", RoleAccess.Write));
				Assert.Throws<System.Security.SecurityException>(() => zweiter.RolePermissionEx("41", RoleAccess.Read));

				// boss and admin hold every role fully, whatever is stored.
				Assert.True(admin.RolePermission("43", RoleAccess.DeleteX));
				Assert.True(new User(admin, 1, true).RolePermission(Rolle.System_Admin, RoleAccess.CDRW));
				Assert.True(admin.IsInRole("93"));
			}
			finally
			{
				admin.LogoutEx();
				db.nonquery("DELETE FROM user_gruppen WHERE UserID=10");
				db.nonquery("DELETE FROM user WHERE UserID=10");
			}
		}

		[Fact]
		public void LicensedFormRefusedUnlicensedFormOpens()
		{
			User admin = LogIn("admin", Password);
			try
			{
				// The group screen needs the licence SecondUser; the stand-in of the licence library
				// has none, so its permission set refuses the form.
				LicenseException refused = Assert.Throws<LicenseException>(() => new GruppenverwaltungsFormular(admin));
				Assert.Equal(LizenzTyp.SecondUser, refused.LizenzTyp);
				// A form without licence (the content-less licence 0) gets the rights of its role.
				using (DatensatzPermSet frei = new DatensatzPermSet("41", default(LizenzTyp), false, null))
					Assert.True(frei.Edit);
			}
			finally
			{
				admin.LogoutEx();
			}
		}

		[Fact]
		public void MenuVerwaltungHidesAnEntryForAUserWithoutIt()
		{
			MainMenu menu = new MainMenu(new[] {
				new MenuItem("Datei", new[] { new MenuItem("Neu"), new MenuItem("-"), new MenuItem("Export") }),
				new MenuItem("Hilfe") });
			User admin = LogIn("admin", Password);
			try
			{
				// The template of the menu, as the user screen stores it; boss may see all but
				// Datei\Export (bits in the order Datei, Datei\Neu, Datei\Export, Hilfe).
				MenuVerwaltung vorlage = new MenuVerwaltung(admin);
				vorlage.InitMenuList(menu.MenuItems, true);
				int vers = vorlage.BuildMenuList(menu.MenuItems, true);
				db.UpdateValues("user", "UserID=1", new Parameter("MenuVersID", vers), new Parameter("MenuBitArray", new byte[] { 0x0B }));

				MenuVerwaltung mv = new MenuVerwaltung(new User(admin, 1, false));
				mv.PrepareMenu(menu.MenuItems, true);
				MenuItem datei = menu.MenuItems[0];
				Assert.True(datei.Visible);
				Assert.True(datei.MenuItems[0].Visible);
				Assert.True(datei.MenuItems[1].Visible);
				Assert.False(datei.MenuItems[2].Visible);
				Assert.True(menu.MenuItems[1].Visible);
			}
			finally
			{
				admin.LogoutEx();
			}
		}

		static void Button(BenutzerverwaltungsFormular f, string button) =>
			Reach.Call(f, "OnToolbarButtonClick", new ToolBarButtonClickEventArgs(Reach.Field<ToolBarButton>(f, button)));

		[Fact]
		public void UserScreenSavesAUserWithGroupAndRoleKeepsItsLayoutAndDeletes()
		{
			int gruppenID = db.InsertValues_ID("benutzergruppen", new Parameter("aName", "Lager"));
			User boss = LogIn("boss", Password);
			try
			{
				Screens.InMainWindow(main =>
				{
					BenutzerverwaltungsFormular f = new BenutzerverwaltungsFormular(boss) { MdiParent = main };
					f.Show();
					Button(f, "buNeu");
					Reach.Field<Control>(f, "tbUser").Text = "erna";
					Reach.Field<Control>(f, "tbPW").Text = "Erna1";
					Reach.Field<Control>(f, "tbPW2").Text = "Erna1";
					Reach.Field<RollenRechte>(f, "rollenRechte1").arrayRollenRechte = Rights(0x41, (byte)RoleAccess.Read);
					Reach.Call(f, "buAlleGruppen_Click", null, EventArgs.Empty);
					Button(f, "buSpeichern");
					string id = db.gettext("SELECT UserID FROM user WHERE aUserName='erna'");
					Assert.Equal("1", db.gettext("SELECT COUNT(*) FROM mysql.user WHERE User=? AND Host='%'", new Parameter("User", Account("erna"))));
					Assert.Equal(gruppenID.ToString(), db.gettext("SELECT GruppenID FROM user_gruppen WHERE UserID=" + id));
					User erna = new User(boss, int.Parse(id), true);
					Assert.True(erna.RolePermission("41", RoleAccess.Read));
					Assert.False(erna.RolePermission("41", RoleAccess.Write));

					// Closed (under Mono the hidden picker placeholder must not refuse it) and opened
					// again three times, the screen keeps its place and size, kept in the user's profile.
					System.Drawing.Rectangle bounds = new System.Drawing.Rectangle(100, 84, f.Width + 10, f.Height + 10);
					f.Bounds = bounds;
					for (int i = 0; i < 3; i++)
					{
						f.Close();
						Assert.True(f.IsDisposed);
						Assert.Equal("84", db.gettext("SELECT YPos FROM userwindows WHERE ProfileID=" + boss.ProfileID));
						f = new BenutzerverwaltungsFormular(boss) { MdiParent = main };
						f.Show();
						Assert.Equal(bounds, f.Bounds);
					}

					foreach (ListViewItem item in Reach.Field<UserSuchPanel>(f, "ucSuchPanel").lvBenutzer.Items)
						item.Selected = item.SubItems[3].Text == "erna";
					using (new Dialogs(d => DialogResult.Yes))
						Button(f, "buLöschen");
					Assert.Equal("0", db.gettext("SELECT COUNT(*) FROM user WHERE aUserName='erna'"));
					Assert.Equal("0", db.gettext("SELECT COUNT(*) FROM mysql.user WHERE User=? AND Host='%'", new Parameter("User", Account("erna"))));
				});
			}
			finally
			{
				boss.LogoutEx();
				db.nonquery("DELETE FROM user_gruppen WHERE GruppenID=" + gruppenID);
				db.nonquery("DELETE FROM benutzergruppen WHERE GruppenID=" + gruppenID);
			}
		}

		[Fact]
		public void KopierenInANewMandantCopiesAUserWithoutItsPersonalData()
		{
			// A mandant in which no user has been made with Neu yet: its running number is the shipped one.
			string copyDb = login.Mandant("usercopy");
			User boss = Login.LogIn(copyDb, "boss");
			try
			{
				Screens.InMainWindow(main =>
				{
					BenutzerverwaltungsFormular f = new BenutzerverwaltungsFormular(boss) { MdiParent = main };
					f.Show();
					foreach (ListViewItem item in Reach.Field<UserSuchPanel>(f, "ucSuchPanel").lvBenutzer.Items)
						item.Selected = item.SubItems[3].Text == "user";
					Button(f, "buKopieren");
					f.Close();
					using (DB_Connection c = TestDb.Connect(copyDb))
					{
						Assert.Equal("4", c.gettext("SELECT aUsernummer FROM user WHERE aUserName='Kopie von user'"));
						Assert.Null(c.gettext("SELECT aName FROM user WHERE aUserName='Kopie von user'"));
					}
					// The copy is an unlocked user: the reopened list shows it without "Gesperrte anzeigen".
					f = new BenutzerverwaltungsFormular(boss) { MdiParent = main };
					f.Show();
					UserSuchPanel liste = Reach.Field<UserSuchPanel>(f, "ucSuchPanel");
					Assert.False(Reach.Field<CheckBox>(liste, "cbGesperrte").Checked);
					Assert.Contains(liste.lvBenutzer.Items.Cast<ListViewItem>(), item => item.SubItems[3].Text == "Kopie von user" && item.SubItems[1].Text == "");
				});
			}
			finally
			{
				boss.LogoutEx();
			}
		}

		[Fact]
		public void PickerChoosesAUserInTheUserScreenAsSearchDialog()
		{
			User admin = LogIn("admin", Password);
			try
			{
				using (Form f = new Form())
				using (UserPicker picker = new UserPicker())
				{
					f.Controls.Add(picker);
					f.Show();
					using (new Dialogs(d => () =>
					{
						foreach (ListViewItem item in Reach.Field<UserSuchPanel>(d, "ucSuchPanel").lvBenutzer.Items)
							item.Selected = item.SubItems[3].Text == "user";
						Reach.Field<Button>(d, "buOK").PerformClick();
					}))
						Assert.True((bool)Reach.Call(picker, "Suchen"));
					Assert.Equal(3, picker.UserID);
					Assert.Equal("user", picker.Bezeichnung);
				}
			}
			finally
			{
				admin.LogoutEx();
			}
		}

		/// <summary>In the lookup-value editor: Neu, the value typed, Enter as the keyboard gives it (through the message loop).</summary>
		static void Eingeben(Form editor, string wert)
		{
			Dialogs.Click(editor, "buNeu")();
			Control liste = Reach.Field<Control>(Reach.Find<ListView>(editor), "item_control");
			TextBox feld = Reach.Field<TextBox>(liste, "edit_text_box");
			feld.Text = wert;
			Type xplat = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI"), msg = xplat.Assembly.GetType("System.Windows.Forms.Msg");
			xplat.GetMethod("PostMessage", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
				.Invoke(null, new object[] { feld.Handle, Enum.ToObject(msg, 0x100), (IntPtr)Keys.Return, IntPtr.Zero });
		}

		[Fact]
		public void F4OnTheMobilePrefixBoxEditsItsValuesAndTheBoxOffersThem()
		{
			User boss = LogIn("boss", Password);
			try
			{
				using (Form f = new Form())
				{
					// The Mobil prefix box of the user screen.
					var cob = new WindowsControlLibrary.SpecialControls.EditableComboBox();
					f.Controls.Add(cob);
					f.Show();
					cob.SetContent("Handyvorwahlen", boss.Datenbankverbindung, "Handy", "HandyID", "aVorwahl");
					int schritt = 0;
					using (new Dialogs(d => d is ComboContentEdit ? (schritt++ == 0 ? () => Eingeben(d, "0171") : Dialogs.Click(d, "buOK")) : (Action)null))
						Assert.True((bool)Reach.Call(cob, "ProcessCmdKey", new Message(), Keys.F4));
					Assert.Equal("0171", db.gettext("SELECT aVorwahl FROM handy"));
					Assert.Contains("0171", cob.Items.Cast<object>().Select(o => o.ToString()));
				}
			}
			finally
			{
				boss.LogoutEx();
				db.nonquery("DELETE FROM handy");
			}
		}

		[Fact]
		public void WarningWhenOtherUsersAreLoggedIn()
		{
			User admin = LogIn("admin", Password);
			User boss = null;
			try
			{
				Assert.True(WindowsControlLibrary.Misc.Lookup.CheckThatNoOtherUserIsOn(null, "Die Wartung ist nicht möglich"));
				boss = LogIn("boss", Password);
				using (Dialogs d = new Dialogs())
				{
					Assert.False(WindowsControlLibrary.Misc.Lookup.CheckThatNoOtherUserIsOn(null, "Die Wartung ist nicht möglich"));
					Assert.Contains(d.Seen, t => t.Contains("boss"));
				}
			}
			finally
			{
				if (boss != null)
					boss.LogoutEx();
				admin.LogoutEx();
			}
		}

		[Fact]
		public void SecondDataRowLockerOnTheSameRowRefused()
		{
			db.InsertValues("userbild", new Parameter("UserID", 1), new Parameter("VersionHash", 0));
			User admin = LogIn("admin", Password);
			try
			{
				DataRowLocker erster = new DataRowLocker(admin, "userbild", "UserID", 1);
				erster.QueryEditmode();
				Assert.True(erster.Editiermodus);

				DataRowLocker zweiter = new DataRowLocker(admin, "userbild", "UserID", 1);
				Assert.Throws<EditmodeFailedException>(() => zweiter.QueryEditmode());
				Assert.False(zweiter.Editiermodus);

				erster.Modify_and_LeaveEditmode();
				zweiter.QueryEditmode();
				Assert.True(zweiter.Editiermodus);
				Assert.Equal(1, zweiter.Version);
				zweiter.LeaveEditmode();
			}
			finally
			{
				admin.LogoutEx();
				db.nonquery("DELETE FROM userbild WHERE UserID=1");
			}
		}

		/// <summary>A locker for person and ledger accounts that gives up after two seconds.</summary>
		sealed class KurzWartendeKontensperre : WindowsControlLibrary.Base.MRL_Personen_Sachkonto
		{
			public KurzWartendeKontensperre(User usr, List<int> sachkonten) : base(usr, null, sachkonten)
			{
				maxWaitTime = 2000;
			}
		}

		[Fact]
		public void KontensperreSeesTheTenthAccountOfAnotherLock()
		{
			User admin = LogIn("admin", Password);
			try
			{
				var erste = new KurzWartendeKontensperre(admin, Enumerable.Range(1, 10).ToList());
				Assert.True(erste.QueryEditMode());

				var zweite = new KurzWartendeKontensperre(admin, new List<int> { 10 });
				Assert.Throws<EditmodeFailedException>(() => zweite.QueryEditMode());
				Assert.False(zweite.Editiermodus);

				erste.LeaveEditMode();
				Assert.True(zweite.QueryEditMode());
				zweite.LeaveEditMode();
			}
			finally
			{
				admin.LogoutEx();
				db.nonquery("DELETE FROM mrl_pskontos");
			}
		}
	}
}

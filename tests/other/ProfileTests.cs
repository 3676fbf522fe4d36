using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CallaTia;
using DatabaseLibrary;
using Fenvito.Tests.Support;
using WindowsControlLibrary;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.FenvitoEinrichtung;
using WindowsControlLibrary.Misc;
using Xunit;

namespace Fenvito.Tests.other
{
    public class ProfileTests : IClassFixture<Login>
    {
        private readonly Login login;

        public ProfileTests(Login login) => this.login = login;

        [Fact]
        public void AProfileIsExportedAndImportedAsANewProfile()
        {
            User boss = login.As("other_profile");
            Profile profil = boss.Profile;
            profil.QueryEditmode();
            profil.EmailSignatur = "Mit freundlichen Grüßen";
            profil.Suchverzögerung = 5000;
            profil.FenvitoColorSet[eFenvitoColors.Scrollfarbe] = Color.FromArgb(255, 10, 20, 30);
            profil.Save();
            profil.LeaveEditmode();
            // A setting of the profile (usereinstellungen by ProfileID).
            boss.Datenbankverbindung.nonquery("INSERT INTO settingskey (SettingsKeyID, aKey) VALUES (1, 'Spalte')");
            boss.Datenbankverbindung.nonquery("INSERT INTO programmmodul (ProgrammModulID, aModul) VALUES (1, 'Test')");
            boss.Datenbankverbindung.nonquery("INSERT INTO usereinstellungen (SettingsKeyID, ProgrammModulID, Value, ProfileID) VALUES (1, 1, '42', " + profil.ID + ")");

            // The export as Profile.DataSet_erstellen writes it, the import as a new profile. The
            // program version that the export names comes from the entry assembly, which a test has not.
            FieldInfo version = typeof(WindowsControlLibrary.Mandanten.Mandant).GetField("fenvitoFullVersionStr", BindingFlags.Static | BindingFlags.NonPublic);
            object vorher = version.GetValue(null);
            version.SetValue(null, "2.4.03.0");
            DataSet export;
            try
            {
                export = (DataSet)Reach.Call(profil, "CreateDataSet", Profile.ProfilKats.All);
            }
            finally
            {
                version.SetValue(null, vorher);
            }
            var datei = new MemoryStream();
            export.WriteXml(datei, XmlWriteMode.WriteSchema);
            datei.Position = 0;
            var gelesen = new DataSet();
            gelesen.ReadXml(datei);
            var neu = (Profile)typeof(Profile).GetMethod("CreateFromDataSet", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { gelesen, Profile.ProfilKats.All & ~Profile.ProfilKats.Signatur, false });

            Assert.NotEqual(profil.ID, neu.ID);
            neu = new Profile(neu.ID);
            Assert.Equal(3000, neu.Suchverzögerung);
            Assert.Equal("", neu.EmailSignatur);
            Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), new FenvitoColorSet(neu.ID)[eFenvitoColors.Scrollfarbe].ToArgb());
            Assert.Equal("42", boss.Datenbankverbindung.getScalar("SELECT Value FROM usereinstellungen WHERE ProfileID=" + neu.ID));
        }

        [Fact]
        public void TheImportChoiceIsTickedOffWithoutALogin()
        {
            User.Current?.LogoutEx();
            using (var dlg = new ProfilImportAuswahlDlg())
            {
                dlg.Show();
                Reach.Find<CheckBox>(dlg, "checkBox1").CheckState = CheckState.Unchecked;
                Assert.Equal(Profile.ProfilKats.All & ~Profile.ProfilKats.Farbtabelle, dlg.ProfilKats);
            }
        }

        /// <summary>
        /// A copy of a profile carries all its settings: the signature, the general text, the
        /// background picture, the search delay and the task size as well.
        /// </summary>
        [Fact]
        public void ACopyOfAProfileKeepsAllItsSettings()
        {
            login.As("other_profile");
            Profile profil = new Profile();
            profil.UserID = null;   // no user's profile: the login keeps loading the user's own
            profil.EmailSignatur = "Mit freundlichen Grüßen";
            profil.AllgText = "Inspektor";
            profil.BackgroundPictureID = 2;
            profil.Suchverzögerung = 250;
            profil.Taskgröße = 2;
            profil.Save();
            profil.LeaveEditmode();

            Profile kopie = profil.Copy();

            Assert.NotEqual(profil.ID, kopie.ID);
            Assert.Equal("Mit freundlichen Grüßen", kopie.EmailSignatur);
            Assert.Equal("Inspektor", kopie.AllgText);
            Assert.Equal(2, kopie.BackgroundPictureID);
            Assert.Equal(250, kopie.Suchverzögerung);
            Assert.Equal(2, kopie.Taskgröße);
        }

        /// <summary>
        /// A profile whose row is gone (another station deleted it) does not load as an empty
        /// profile that fails later: the load tells the caller.
        /// </summary>
        [Fact]
        public void ADeletedProfileIsNotLoadedAsAnEmptyOne()
        {
            User boss = login.As("other_profile");
            Profile neu = new Profile();
            neu.Save();
            neu.LeaveEditmode();
            boss.Datenbankverbindung.nonquery("DELETE FROM profiles WHERE ProfileID=" + neu.ID);

            Assert.Throws<DatabaseLibrary.Base.FenvitoRecordNotFoundException>(() => new Profile(neu.ID));
        }

        /// <summary>
        /// The language check at login: another station works in English, and the licence grants
        /// no further language, so the user is offered English or the end of the program.
        /// </summary>
        [Fact]
        public void WithoutALicenceForAFurtherLanguageTheLoginOffersTheOneInUse()
        {
            User boss = login.As("other_sprachcheck");
            boss.Datenbankverbindung.nonquery("INSERT INTO mandantensprache (MandantenspracheID, aBezeichnung, SprachID, Version, aCultureName, ISO639_2B) VALUES (2, '{\"ger\":\"Englisch\"}', 2, 1, 'en-GB', 'eng')");
            string index = "other_index_" + Login.Run;
            var start = new Form();
            // The licence library keeps its connection to the index server; it is made anew for this index.
            FieldInfo verbindung = typeof(Lizenzen).GetField("connection", BindingFlags.Static | BindingFlags.NonPublic);
            (verbindung.GetValue(null) as DB_Connection)?.Close();
            try
            {
                using (DB_Connection idx = TestDb.CreateIndex(index))
                    idx.nonquery("INSERT INTO aktive_lizenzen_v4 (LizenzCode, aSprache, dateAlive) VALUES (0, 'eng', NOW())");
                start.Show();
                using (new Settings(@"Software\Valnefen\FENVITO", ("Database", index), ("Server", TestDb.Server), ("Port", TestDb.Port.ToString()),
                    ("User", TestDb.Login), ("Password", TestDb.Password)))
                using (var warte = new WarteWin("Sprachen werden geprüft ..."))
                {
                    using (new Dialogs(d => DialogResult.No))
                        Assert.Equal(-1, boss.Profile.SprachCheck(warte, null));
                    Assert.Equal(-1, Sprache.overrideMandSprachID);
                    using (new Dialogs(d => DialogResult.Yes))
                        Assert.Equal(1, boss.Profile.SprachCheck(warte, null));
                    Assert.Equal(2, Sprache.overrideMandSprachID);
                    Assert.Equal("en-GB", Sprache.overrideMandSprachTerm);
                }
            }
            finally
            {
                Sprache.overrideMandSprachID = -1;
                Sprache.overrideMandSprachTerm = "";
                start.Dispose();
                (verbindung.GetValue(null) as DB_Connection)?.Close();
                TestDb.Drop(index);
            }
        }
    }
}

using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.FenvitoEinrichtung;
using WindowsControlLibrary.Misc;
using Xunit;

namespace Fenvito.Tests.other
{
    public class ProfileTests
    {
        [Fact]
        public void AProfileIsExportedAndImportedAsANewProfile()
        {
            User boss = OtherLogin.Boss("other_profile");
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
            typeof(WindowsControlLibrary.Mandanten.Mandant).GetField("fenvitoFullVersionStr", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "2.4.03.0");
            var export = (DataSet)typeof(Profile).GetMethod("CreateDataSet", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(profil, new object[] { Profile.ProfilKats.All });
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
    }
}

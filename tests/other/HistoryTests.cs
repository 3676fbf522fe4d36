/*
 * Saves a new currency twice and then reads the change history back. It reads it per record,
 * across the database by user, status and module, and through the two history windows. Next it
 * moves the creation entry back a year. Cleaning up to yesterday is then expected to remove only
 * entries of the given module that are older than the cutoff.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Fenvito.Tests.Support;
using WindowsControlLibrary.Änderungsverfolgung;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Währungen;
using Xunit;

namespace Fenvito.Tests.other
{
    public class HistoryTests : IClassFixture<Login>
    {
        private readonly Login login;

        public HistoryTests(Login login) => this.login = login;

        [Fact]
        public void AChangeIsRecordedListedAndCleanedUp()
        {
            User boss = login.As("other_history");
            // Because the short name is set before the first save, that save records both the
            // creation and the field change.
            var währung = new Währung(boss) { Kurzbez = "NLG" };
            währung.Save();
            währung.Bezeichnung = "Taler";
            währung.Save();

            // The entries come in the order they were made: created, short name set, name set.
            HistoryEntry[] eigene = währung.History.GetHistoryEntries();
            Assert.Equal(new[] { "Währung wurde erstellt", "Kurzbezeichnung wurde auf 'NLG' gesetzt", "Bezeichnung wurde auf 'Taler' gesetzt" }, eigene.Select(e => e.Änderungsgrund).ToArray());

            // The null arguments leave the other filters open, so this selects by user and module
            // only.
            HistoryEntry[] alle = History.GetHistoryEntries(boss, null, null, null, HistoryModul.Währung);
            Assert.Equal(3, alle.Length);
            Assert.All(alle, e => Assert.Equal("Währung", e.Modul));
            Assert.All(alle, e => Assert.Equal("NLG", e.Bezeichnung));
            // Trim allows for spaces around the stored user name.
            Assert.All(alle, e => Assert.Equal("boss", e.UserName.Trim()));
            // With no user, only the status is filtered, and two of the three entries are field
            // changes.
            Assert.Equal(2, History.GetHistoryEntries(null, null, null, ÄnderungsStatus.FeldGeändert, null).Length);
            Assert.Empty(History.GetHistoryEntries(boss, null, null, null, HistoryModul.Einheit));
            // Both windows list the same three entries in their lvHistory view.
            using (var übersicht = new ÄnderungsübersichtFormular(HistoryModul.Währung))
                Assert.Equal(3, ((ListView)übersicht.Controls.Find("lvHistory", true)[0]).Items.Count);
            using (var anzeige = new HistoryAnzeigeDialog(währung.History))
                Assert.Equal(3, ((ListView)anzeige.Controls.Find("lvHistory", true)[0]).Items.Count);

            // The creation entry is a year old; cleaning up to yesterday removes it and keeps today's change.
            boss.Datenbankverbindung.nonquery("UPDATE history SET dateZeit=DATE_SUB(NOW(), INTERVAL 1 YEAR) WHERE eStatus=" + ÄnderungsStatus.DatensatzErstellt.ID);
            // Cleaning another module leaves the currency's three entries.
            History.CleanHistory(DateTime.Today.AddDays(-1), HistoryModul.Einheit);
            Assert.Equal(3, währung.History.GetHistoryEntries().Length);
            // With yesterday as the cutoff, the year-old creation entry goes and today's two field
            // changes stay.
            History.CleanHistory(DateTime.Today.AddDays(-1), HistoryModul.Währung);
            Assert.Equal(new[] { "Kurzbezeichnung wurde auf 'NLG' gesetzt", "Bezeichnung wurde auf 'Taler' gesetzt" }, währung.History.GetHistoryEntries().Select(e => e.Änderungsgrund).ToArray());
        }
    }
}

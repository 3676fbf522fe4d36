/*
 * Checks that the customizing base registers a synapse row for a module, form and method it does
 * not know, and lets the action run while no plug-in is set. Once the row names a DLL and a class
 * and is enabled, it loads that class and lets its Execute result decide. Disabling the row lets
 * the action run again. The steps depend on one another because each UPDATE rewrites every synapse
 * row in the login's database.
 */
using DatabaseLibrary;
using Fenvito.Tests.Support;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Interfaces;
using Xunit;

namespace Fenvito.Tests.other
{
    /// <summary>A plug-in that refuses the action for records named "gesperrt".</summary>
    public class SperrSynapse : ISynapse
    {
        /// <summary>
        /// Only the record "gesperrt" is refused. A null record casts to null and is allowed, while
        /// a non-string record throws on the cast.
        /// </summary>
        public bool Execute(object record) => (string)record != "gesperrt";
    }

    /// <summary>
    /// xUnit creates one Login per test class and shares it with every test in it.
    /// </summary>
    public class CustomizingTests : IClassFixture<Login>
    {
        private readonly Login login;

        public CustomizingTests(Login login) => this.login = login;

        [Fact]
        public void ASynapseIsRegisteredLoadedFromItsDllAndDecides()
        {
            User boss = login.As("other_custom");
            var customizing = new WindowsControlLibrary.Customizing.Base(null, null);

            // An unknown combination is registered without a plug-in and lets the action run.
            Assert.True(customizing.InitializeSynapse("Fenvito", "Artikelformular", "Löschen", "gesperrt"));
            // No row has a plug-in path, so the registration stored none.
            Assert.Equal("0", boss.Datenbankverbindung.gettext("SELECT COUNT(*) FROM synapse WHERE aPfad IS NOT NULL AND aPfad<>''"));
            // The customizing object takes the SynapseID of the row it registered.
            Assert.Equal(customizing.ID.ToString(), boss.Datenbankverbindung.gettext("SELECT SynapseID FROM synapse WHERE aModul='Fenvito' AND aFormular='Artikelformular' AND aMethode='Löschen'"));

            // There is no WHERE clause, so every row now points at this test assembly's file and
            // at SperrSynapse, and is enabled.
            boss.Datenbankverbindung.nonquery("UPDATE synapse SET aPfad=?, aKlasse=?, bEnabled=1",
                new Parameter("aPfad", typeof(SperrSynapse).Assembly.Location), new Parameter("aKlasse", typeof(SperrSynapse).FullName));
            // SperrSynapse decides now: "gesperrt" gives false and "frei" gives true.
            Assert.False(customizing.InitializeSynapse("Fenvito", "Artikelformular", "Löschen", "gesperrt"));
            Assert.True(customizing.InitializeSynapse("Fenvito", "Artikelformular", "Löschen", "frei"));

            // With the row disabled the plug-in is no longer consulted, so even "gesperrt" is
            // allowed.
            boss.Datenbankverbindung.nonquery("UPDATE synapse SET bEnabled=0");
            Assert.True(customizing.InitializeSynapse("Fenvito", "Artikelformular", "Löschen", "gesperrt"));
        }
    }
}

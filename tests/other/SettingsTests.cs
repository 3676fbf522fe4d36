/*
 * Checks that GlobalRegistryHelper keeps a separate value for each combination of name, user and
 * group. A later write replaces only the value of its own combination. GetValueOrSet stores its
 * default where no value exists, and reading a missing value throws. The Login fixture is shared
 * by the class's tests and supplies the user whose ID makes the per-user value.
 */
using Fenvito.Tests.Support;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.RegistryHelper;
using Xunit;

namespace Fenvito.Tests.other
{
    public class SettingsTests : IClassFixture<Login>
    {
        private readonly Login login;

        public SettingsTests(Login login) => this.login = login;

        [Fact]
        public void GlobalRegistryKeepsAValuePerUserAndPerGroup()
        {
            User boss = login.As("other_settings");
            GlobalRegistryHelper.SetValue("Tiefe", null, GlobalGroup.General, 3);
            GlobalRegistryHelper.SetValue("Tiefe", boss.UserID, GlobalGroup.General, 7);
            GlobalRegistryHelper.SetValue("Tiefe", null, GlobalGroup.DataCache, 11);
            // Writing the null-user General value again turns 3 into 4, while the user's 7 and the
            // DataCache 11 stay as they were.
            GlobalRegistryHelper.SetValue("Tiefe", null, GlobalGroup.General, 4);

            Assert.Equal(4, GlobalRegistryHelper.GetValue<int>("Tiefe", null, GlobalGroup.General));
            Assert.Equal(7, GlobalRegistryHelper.GetValue<int>("Tiefe", boss.UserID, GlobalGroup.General));
            Assert.Equal(11, GlobalRegistryHelper.GetValue<int>("Tiefe", null, GlobalGroup.DataCache));
            Assert.False(GlobalRegistryHelper.Exists("Tiefe", boss.UserID, GlobalGroup.PerformanceLog));
            // GetValueOrSet returns its default true here, and the Exists check after it shows
            // that the default was also stored.
            Assert.True(GlobalRegistryHelper.GetValueOrSet("Neu", boss.UserID, GlobalGroup.PerformanceLog, true));
            Assert.True(GlobalRegistryHelper.Exists("Neu", boss.UserID, GlobalGroup.PerformanceLog));
            Assert.Throws<System.InvalidOperationException>(() => GlobalRegistryHelper.GetValue<int>("Fehlt", null, GlobalGroup.General));
        }
    }
}

using System.Collections.Generic;
using Fenvito.Tests.Support;
using WindowsControlLibrary;
using WindowsControlLibrary.Benutzerverwaltung;

namespace Fenvito.Tests.other
{
    /// <summary>
    /// A mandant made by the shipped scripts, as the mandant generator makes it (boss, admin and
    /// user with the generator's empty password part), and boss logged in as User.Current.
    /// </summary>
    public static class OtherLogin
    {
        public static User Boss(string database)
        {
            User.Current?.LogoutEx();
            TestDb.CreateMandant(database).Dispose();
            var vars = new Dictionary<string, string> { { "$DATABASE1$", database }, { "$FIRMA1$", "'Test GmbH'" }, { "$ZPVERSION$", "'2.4.3'" } };
            string[] namen = { "boss", "admin", "user" };
            for (int i = 0; i < 3; i++)
            {
                vars["$USER" + (i + 1) + "$"] = "'" + CryptoClass.Crypt(namen[i] + "@" + database) + "'";
                vars["$PASSWORD" + (i + 1) + "$"] = CryptoClass.MySQL_make_scramble_password(CryptoClass.Crypt(namen[i] + ":@" + database));
            }
            using (var c = TestDb.Connect(database))
            {
                TestDb.RunScript(c, "GEN_mand_update.sql", vars);
                TestDb.RunScript(c, "GEN_user_update.sql", vars);
            }
            return new User(database, TestDb.Server, TestDb.Port, "MYSQL", "boss", "");
        }
    }
}

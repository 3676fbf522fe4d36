using System;
using System.Collections.Generic;
using DatabaseLibrary;
using Fenvito.Tests.Support;
using WindowsControlLibrary;
using WindowsControlLibrary.Benutzerverwaltung;

namespace Fenvito.Tests.units
{
    /// <summary>
    /// A mandant made from the shipped scripts (GEN_create_mand.sql, GEN_user_update.sql with the
    /// logins as the mandant administration computes them) and "admin" logged in to it.
    /// </summary>
    public sealed class UnitsDb : IDisposable
    {
        public const string Name = "units_t1";
        public readonly User User;
        public readonly DB_Connection Db;

        public UnitsDb()
        {
            if (User.Current != null)
                User.Current.LogoutEx();
            TestDb.CreateMandant(Name).Close();
            using (DB_Connection c = TestDb.Connect(Name))
                TestDb.RunScript(c, "GEN_user_update.sql", new Dictionary<string, string> {
                    { "$DATABASE1$", Name },
                    { "$USER1$", "'" + CryptoClass.Crypt("boss@" + Name) + "'" },
                    { "$PASSWORD1$", CryptoClass.MySQL_make_scramble_password(CryptoClass.Crypt("boss:@" + Name)) },
                    { "$USER2$", "'" + CryptoClass.Crypt("admin@" + Name) + "'" },
                    { "$PASSWORD2$", CryptoClass.MySQL_make_scramble_password(CryptoClass.Crypt("admin:@" + Name)) },
                    { "$USER3$", "'" + CryptoClass.Crypt("user@" + Name) + "'" },
                    { "$PASSWORD3$", CryptoClass.MySQL_make_scramble_password(CryptoClass.Crypt("user:@" + Name)) } });
            User = new User(Name, TestDb.Server, TestDb.Port, "MYSQL", "admin", "");
            Db = User.Datenbankverbindung;
        }

        public void Dispose()
        {
            User.LogoutEx();
            TestDb.Drop(Name);
        }
    }
}

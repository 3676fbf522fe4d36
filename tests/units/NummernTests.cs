using System.Collections.Generic;
using DatabaseLibrary;
using DatabaseLibrary.Base;
using Fenvito.Tests.Support;
using WindowsControlLibrary;
using Xunit;

namespace Fenvito.Tests.units
{
    /// <summary>Running numbers (laufendenummern) and alphanumeric ranges.</summary>
    public class NummernTests : IClassFixture<Login>
    {
        private readonly DB_Connection db;

        public NummernTests(Login login)
        {
            db = login.As("units", "admin").Datenbankverbindung;
            db.nonquery("CREATE TABLE IF NOT EXISTS units_nr (ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY, Art VARCHAR(20), Nr VARCHAR(20))");
        }

        private void Nummern(string art, params string[] nr)
        {
            db.nonquery("DELETE FROM units_nr WHERE Art=?", new Parameter("Art", art));
            foreach (string n in nr)
                db.InsertValues("units_nr", new Parameter("Art", art), new Parameter("Nr", n));
        }

        private string Zähler(string bez)
        {
            return db.gettext("SELECT aWert FROM laufendenummern WHERE aBez=?", new Parameter("aBez", bez));
        }

        [Fact]
        public void NummerWirdVorgeschlagenUndWeitergezählt()
        {
            Nummern("n", "5", "6");
            db.InsertValues("laufendenummern", new Parameter("aBez", "units_n"), new Parameter("aBeschreibung", "Test"),
                new Parameter("aWert", "5"), new Parameter("bAlpha", false), new Parameter("bAllowAlpha", false),
                new Parameter("maxlen", 3), new Parameter("eKategorie", 0), new Parameter("nummernindex", 0));

            // 5 and 6 are taken, so 7 is proposed; saving it moves the counter past it.
            LaufnummerAlpha nr = new LaufnummerAlpha("units_n", "units_nr", "Nr", "Art='n'");
            Assert.Equal("7", nr.Nummer);
            nr.Save(nr.Nummer);
            Assert.Equal("8", Zähler("units_n"));

            // A number other than the proposal leaves the counter alone; too long a number is refused.
            nr = new LaufnummerAlpha("units_n", "units_nr", "Nr", "Art='n'");
            nr.Save("42");
            Assert.Equal("8", Zähler("units_n"));
            Assert.Throws<FenvitoIllegalOperationException>(() => nr.Save("1000"));

            // Without a counter row one is made, starting at 1.
            Assert.Equal("1", new LaufnummerAlpha("units_neu", "units_nr", "Nr", "Art='neu'").Nummer);
            Assert.Equal("1", Zähler("units_neu"));
        }

        [Fact]
        public void NummerMitBuchstaben()
        {
            Nummern("a", "K9");
            db.InsertValues("laufendenummern", new Parameter("aBez", "units_a"), new Parameter("aBeschreibung", "Test"),
                new Parameter("aWert", "K9"), new Parameter("bAlpha", true), new Parameter("bAllowAlpha", true),
                new Parameter("maxlen", 0), new Parameter("eKategorie", 0), new Parameter("nummernindex", 0));

            LaufnummerAlpha nr = new LaufnummerAlpha("units_a", "units_nr", "Nr", "Art='a'");
            Assert.True(nr.IsAlpha);
            Assert.Equal("K10", nr.Nummer);
            // A letter counter always moves on past the saved number.
            nr.Save("X99");
            Assert.Equal("X100", Zähler("units_a"));
        }

        [Fact]
        public void NiedrigsteFreieNummer()
        {
            Nummern("f", "1", "2", "3", "5");
            FreieLaufendeNummer nr = new FreieLaufendeNummer("units_f", "units_nr", "Nr", "Art='f'");
            Assert.Equal(4, nr.Nummer);
            Assert.Equal("1", Zähler("units_f"));

            // Once 4 is used the next free number is 6; saving the last number of a run moves the
            // counter to the number after it.
            Nummern("f", "1", "2", "3", "4", "5");
            nr = new FreieLaufendeNummer("units_f", "units_nr", "Nr", "Art='f'");
            Assert.Equal(6, nr.Nummer);
            Nummern("f", "1", "2", "3", "4", "5", "6");
            nr.Save();
            Assert.Equal("7", Zähler("units_f"));
        }

        [Fact]
        public void AlphanumerischeBereiche()
        {
            Nummern("r", "A1", "A2", "A9", "A10", "A11", "B1");
            Dictionary<string, int> id = new Dictionary<string, int>();
            using (DataReaderEx rd = db.getResultReaderEx("SELECT ID, Nr FROM units_nr WHERE Art='r'"))
                while (rd.Read())
                    id[rd.GetString("Nr")] = rd.GetInt32("ID");

            // Natural order: A9 lies between A2 and A10, A11 does not.
            List<int> ids = AlphaNum.SelectFromTill("units_nr", new[] { "Nr" }, "ID", "Art='r'", new[] { "A2" }, new[] { "A10" });
            ids.Sort();
            Assert.Equal(new[] { id["A2"], id["A9"], id["A10"] }, ids.ToArray());
            // An open upper end, and the string form with "0" for no match.
            Assert.Equal(id["A11"] + "," + id["B1"], AlphaNum.SelectFromTillAsString("units_nr", "Nr", "ID", "Art='r'", "A11", null));
            Assert.Equal("0", AlphaNum.SelectFromTillAsString("units_nr", "Nr", "ID", "Art='r'", "C", "D"));
        }
    }
}

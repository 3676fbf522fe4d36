/*
 * Tests the translation store. Sprachtools adds keys and resolves them per language,
 * MehrsprachenText keeps one text per language ID and copies it, and Sprache.WebTranslateMulti
 * reads a translation from a local translator page. Each test logs in under its own name through
 * the shared Login fixture, then sets up the rows or settings it reads back.
 */
using System;
using DatabaseLibrary;
using Fenvito.Tests.Support;
using Uebersetzer;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.SpecialControls;
using Xunit;

namespace Fenvito.Tests.other
{
    public class TranslationTests : IClassFixture<Login>
    {
        private readonly Login login;

        public TranslationTests(Login login) => this.login = login;

        [Fact]
        public void AKeyIsStoredAndReadInTwoLanguages()
        {
            User boss = login.As("other_sprache");
            DB_Connection db = boss.Datenbankverbindung;
            // Adds a second mandant language with ID 2 and culture en-GB, so that new Sprache(2)
            // and the sprachstring update below have a language to refer to.
            db.nonquery("INSERT INTO mandantensprache (MandantenspracheID, aBezeichnung, SprachID, Version, aCultureName, ISO639_2B) VALUES (2, '{\"ger\":\"Englisch\"}', 2, 1, 'en-GB', 'eng')");

            // The first Upsert_Key of a key returns -1 and a repeat of the same key returns -3, so
            // the result tells a new key from an existing one.
            Assert.Equal(-1, Sprachtools.Upsert_Key("Offene Rechnung {0}", "Offene Rechnung {0}", null, out _));
            Assert.Equal(-3, Sprachtools.Upsert_Key("Offene Rechnung {0}", "Offene Rechnung {0}", null, out _));
            // Until it is translated, the second language shows the key.
            Assert.Equal("Offene Rechnung 17", Sprachtools.Translate(new Sprache(2), "Offene Rechnung {0}", 17));

            // Writes the English text straight into sprachstring and matches the key in the form
            // that KeyKonvertieren_V3 produces.
            db.nonquery("UPDATE sprachstring ss JOIN stringkey sk ON ss.StringKeyID=sk.StringKeyID SET ss.aText='Open invoice {0}' WHERE ss.MandantenspracheID=2 AND sk.aKey=?",
                new Parameter("aKey", Sprachtools.KeyKonvertieren_V3("Offene Rechnung {0}")));
            Assert.Equal("Open invoice 17", Sprachtools.Translate(new Sprache(2), "Offene Rechnung {0}", 17));
            // Language 1 still gets the German key, with 17 filled in for {0}.
            Assert.Equal("Offene Rechnung 17", Sprachtools.Translate(new Sprache(1), "Offene Rechnung {0}", 17));
            // A key this test never added comes back unchanged, leading spaces included.
            Assert.Equal("  Lieferschein", Sprachtools.Translate(new Sprache(2), "  Lieferschein"));
        }

        [Fact]
        public void AMultilingualTextKeepsOneTextPerLanguageAndIsDuplicated()
        {
            User boss = login.As("other_mtext");
            var text = new MehrsprachenText(boss, 0, eMehrsprachenTextModus.Text);
            text[1] = "Zahlbar sofort";
            text[2] = "Payable at once";
            text.Save();

            // Reading again by text.ID shows that Save assigned an ID and stored both language
            // texts.
            var gelesen = new MehrsprachenText(boss, text.ID, eMehrsprachenTextModus.Text);
            Assert.Equal("Zahlbar sofort", gelesen[1]);
            Assert.Equal("Payable at once", gelesen[2]);

            // Duplicate returns the ID of a new text, and that text has the same per-language
            // texts.
            int kopie = MehrsprachenText.Duplicate(boss.Datenbankverbindung, text.ID);
            Assert.NotEqual(text.ID, kopie);
            Assert.Equal("Payable at once", new MehrsprachenText(boss, kopie, eMehrsprachenTextModus.Text)[2]);
        }

        [Fact]
        public void AMachineTranslationIsReadFromTheTranslatorPage()
        {
            User boss = login.As("other_web");
            // The language names as the program keeps them, which name the page's language codes.
            Sprachtools.Upsert_Key("Deutsch", "Deutsch", null, out _);
            Sprachtools.Upsert_Key("Englisch", "Englisch", null, out _);
            // UebersetzerSeite answers at seite.Url, and the Settings scope points the user's
            // "Übersetzer URL" setting at that page inside the block.
            using (var seite = new UebersetzerSeite())
            using (new Settings(boss.RegistryBasePath, ("Übersetzer URL", seite.Url)))
            {
                seite.Add("de", "en", "offene Rechnung", "open invoice");
                // The page returns "open invoice", and the result comes back with its first letter
                // capitalised.
                Assert.Equal("Open invoice", Sprache.WebTranslateMulti("offene Rechnung", "Deutsch", "Englisch"));
            }
        }
    }
}

/*
 * Pins down the library's number formatting and arithmetic helpers: amounts, quantities and phone
 * numbers as text under a German culture, and margin, tax, discount, rounding, exchange rate
 * correction, truncation and clamping in FMath. Only the formatting test needs a logged-in user,
 * for the number of decimals from the setup.
 */
using System;
using System.Globalization;
using System.Threading;
using Fenvito.Tests.Support;
using WindowsControlLibrary.Misc;
using Xunit;

namespace Fenvito.Tests.other
{
    public class FormatTests : IClassFixture<Login>
    {
        private readonly Login login;

        public FormatTests(Login login) => this.login = login;

        [Fact]
        public void AmountsAreFormattedWithTheSetupDecimals()
        {
            // Without a count of decimals, Währung takes it from the setup, so a user is logged in
            // first; "1.234,50" shows two.
            login.As("other_format");
            CultureInfo vorher = Thread.CurrentThread.CurrentCulture;
            // The results depend on the thread's culture (German: "." groups thousands, "," marks
            // decimals); the finally restores it for later tests on this thread.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal("1.234,50", Format.Währung(1234.5m));
                Assert.Equal("1.234,568", Format.Währung(1234.5678m, 3));
                Assert.Equal("1.234,5", Format.AnzeigeMax4NKS(1234.5m));
                // At most four decimals: 12.00001 rounds to 12.0000 and the trailing zeros are
                // dropped.
                Assert.Equal("12", Format.AnzeigeMax4NKS(12.00001m));
                Assert.Equal("2", Format.Menge(2m));
                Assert.Equal("1,125", Format.Menge(1.125m));
                Assert.Equal("1,2346", Format.NKSMinAnzeige(1.23456m));
                Assert.Equal("100", Format.Trim_NKS0("100"));
                Assert.Equal("089 12-34", Format.Telefonnummer("089/", "12-34"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = vorher;
            }
        }

        [Fact]
        public void MarginTaxAndRoundingRules()
        {
            // Margin in percent of the price: (100 − 80) / 100 × 100 = 20; a price of 0 gives 0
            // rather than a division by zero.
            Assert.Equal(20m, FMath.Marge(80m, 100m));
            Assert.Equal(0m, FMath.Marge(80m, 0m));
            Assert.Equal(100m, FMath.VkVonMarge(80m, 20m));
            // 100 × 1.19 = 119, and 119 / 1.19 = 100 back.
            Assert.Equal(119m, FMath.NettoSteuernAufschlagen(100m, 19m));
            Assert.Equal(100m, FMath.BruttoSteuernAbschlagen(119m, 19m));
            Assert.Equal(20m, FMath.RabattBerechnen(100m, 80m));
            // 180 / (1 − 0.10) = 200; at 100 % the divisor would be 0, and the result is 0.
            Assert.Equal(200m, FMath.ProzentAbschlagenUmkehren(180m, 10m));
            Assert.Equal(0m, FMath.ProzentAbschlagenUmkehren(180m, 100m));

            // Halves round away from zero, on both signs.
            Assert.Equal(2.35m, FMath.Round(2.345m));
            Assert.Equal(-2.35m, FMath.Round(-2.345m));
            Assert.Equal("2.5", FMath.Round(2.5000m, 3).ToString(CultureInfo.InvariantCulture));
            // A nonzero amount below one cent becomes one cent with its sign; a count of 3 digits
            // is refused.
            Assert.Equal(0.01m, FMath.Round_1c(0.004m));
            Assert.Equal(-0.01m, FMath.Round_1c(-0.004m));
            Assert.Equal(0m, FMath.Round_1c(0m));
            Assert.Throws<ArgumentException>(() => FMath.Round_1c(1m, 3));

            Assert.Equal(1.2346m, FMath.KursPrüfenUndKorrigieren(100m, 1.23456m, true));
            // The foreign amount 100 / 3 rounds to 33.33, and the rate is recomputed as 100 /
            // 33.33 = 3.00030003; with true the rate comes back with four decimals, as 1.2346
            // above.
            Assert.Equal(3.00030003m, FMath.KursPrüfenUndKorrigieren(100m, 3m, false));
            Assert.ThrowsAny<Exception>(() => FMath.KursPrüfenUndKorrigieren(100m, 0m, true));
            // Nothing to correct by: a total of 0, or a foreign amount that rounds to 0, keeps the rate.
            Assert.Equal(1.23456m, FMath.KursPrüfenUndKorrigieren(0m, 1.23456m, true));
            // 0.01 / 3 rounds to 0.00, so there is no amount to correct by.
            Assert.Equal(3m, FMath.KursPrüfenUndKorrigieren(0.01m, 3m, false));

            Assert.Equal(12340m, FMath.TruncateLastDigits(12345m, 2));
            // The upper bound comes before the lower: 12 is cut to 10, 3 is raised to 5.
            Assert.Equal(10, FMath.Clamp(12, 10, 5));
            Assert.Equal(5, FMath.Clamp(3, 10, 5));
        }
    }
}

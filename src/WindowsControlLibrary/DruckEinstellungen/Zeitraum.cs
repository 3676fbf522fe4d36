/*
 * Defines a closed set of named reporting periods as EnumWrapper instances with translated labels,
 * and turns a period plus a reference date into a from-to range. GetZeitraum works on the date
 * part only and ends each range at 23:59:59 of its last day, except for Alles, which spans the
 * fixed Minimum to Maximum. GetByID and GetValues look instances up through the EnumWrapper base
 * by type.
 */
using System;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Base;

namespace WindowsControlLibrary.DruckEinstellungen
{
    /// <summary>
    /// Zeiträume
    /// </summary>
    public sealed class Zeitraum : EnumWrapper
    {
        #region Vorhandene Zeiträume
        /// <summary>
        /// Ids 0 to 9 identify the periods for GetByID; each label is translated once, when the
        /// class is initialised.
        /// </summary>
        public static readonly Zeitraum DieseWoche = new Zeitraum(0, Sprachtools.Translate("Diese Woche"));
        public static readonly Zeitraum DieserMonat = new Zeitraum(1, Sprachtools.Translate("Dieser Monat"));
        public static readonly Zeitraum DiesesQuartal = new Zeitraum(2, Sprachtools.Translate("Dieses Quartal"));
        public static readonly Zeitraum DiesesJahr = new Zeitraum(3, Sprachtools.Translate("Dieses Jahr"));
        public static readonly Zeitraum LetzteWoche = new Zeitraum(4, Sprachtools.Translate("Letzte Woche"));
        public static readonly Zeitraum LetzterMonat = new Zeitraum(5, Sprachtools.Translate("Letzter Monat"));
        public static readonly Zeitraum LetztesQuartal = new Zeitraum(6, Sprachtools.Translate("Letztes Quartal"));
        public static readonly Zeitraum LetztesJahr = new Zeitraum(7, Sprachtools.Translate("Letztes Jahr"));
        public static readonly Zeitraum ZeitraumBereich = new Zeitraum(8, Sprachtools.Translate("Zeitraum"));
        public static readonly Zeitraum Alles = new Zeitraum(9, Sprachtools.Translate("Alles"));
        #endregion

        #region Allgemeine Konstanten
        /// <summary>
        /// Outer limits returned for Alles.
        /// </summary>
        public static readonly DateTime Minimum = new DateTime(1800, 1, 1);
        public static readonly DateTime Maximum = new DateTime(2200, 12, 31, 23, 59, 59);
        #endregion

        #region Zeitraum für einen Zeiträume
        /// <summary>
        /// Berechnet den Zeitraum (von - bis) von einem Zeitraum zu einem Datum
        /// </summary>
        /// <param name="Datum">Das Datum zum Zeitraum</param>
        /// <param name="Zeitraum">gewünschter Zeitraum</param>
        /// <param name="d1">von-Datum des Zeitraums</param>
        /// <param name="d2">bis-Datum des Zeitraums</param>
        public static void GetZeitraum(DateTime Datum, Zeitraum Zeitraum, out DateTime d1, out DateTime d2)
        {
            // Dropping the time of day makes every computed boundary start at midnight.
            DateTime dn = Datum.Date;
            if (Zeitraum == DieseWoche)
            {
                // DayOfWeek counts from Sunday as 0, so weeks run Sunday to Saturday; a Wednesday
                // (3) steps back three days to Sunday.
                d1 = dn.AddDays(-(int)dn.DayOfWeek);
                d2 = d1.AddDays(6);
            }
            else if (Zeitraum == DieserMonat)
            {
                d1 = new DateTime(dn.Year, dn.Month, 1);
                d2 = d1.AddMonths(1).AddDays(-1);
            }
            else if (Zeitraum == DiesesQuartal)
            {
                // Rounds the month down to the first month of its quarter: May (5) gives (4 / 3) *
                // 3 + 1 = 4, so the quarter runs April 1 to June 30.
                d1 = new DateTime(dn.Year, ((dn.Month - 1) / 3) * 3 + 1, 1);
                d2 = d1.AddMonths(3).AddDays(-1);
            }
            else if (Zeitraum == DiesesJahr)
            {
                d1 = new DateTime(dn.Year, 1, 1);
                d2 = d1.AddYears(1).AddDays(-1);
            }
            else if (Zeitraum == LetzteWoche)
            {
                d1 = dn.AddDays(-(int)dn.DayOfWeek - 7);
                d2 = d1.AddDays(6);
            }
            else if (Zeitraum == LetzterMonat)
            {
                // Starts from the first day of the current month, steps back one month, and ends
                // the day before the current month began; in January this yields December of the
                // previous year.
                d2 = new DateTime(dn.Year, dn.Month, 1);
                d1 = d2.AddMonths(-1);
                d2 = d1.AddMonths(1).AddDays(-1);
            }
            else if (Zeitraum == LetztesQuartal)
            {
                // Same approach as LetzterMonat with whole quarters: in February the current
                // quarter starts in January, so the last quarter covers October to December of the
                // previous year.
                d2 = new DateTime(dn.Year, ((dn.Month - 1) / 3) * 3 + 1, 1);
                d1 = d2.AddMonths(-3);
                d2 = d1.AddMonths(3).AddDays(-1);
            }
            else if (Zeitraum == LetztesJahr)
            {
                d1 = new DateTime(dn.Year - 1, 1, 1);
                d2 = d1.AddYears(1).AddDays(-1);
            }
            else if (Zeitraum == Alles)
            {
                d1 = Minimum;
                d2 = Maximum;
                // Returns early so the end-of-day step below is not applied to Maximum.
                return;
            }
            else
            {
                // ZeitraumBereich, like any other value not matched above, has no computed range
                // and throws; the translated word is passed as the parameter name.
                throw new ArgumentOutOfRangeException(Sprachtools.Translate("Zeitraum"));
            }

            // Extends the last day to 23:59:59 so that timestamps during that whole day fall
            // inside the range.
            d2 = d2.AddHours(23).AddMinutes(59).AddSeconds(59);
        }
        #endregion

        #region Konstruktor
        private Zeitraum(int id, string bez) : base(id, bez)
        { }
        #endregion

        #region Wert zu ID
        /// <summary>
        /// The 'new' modifier hides the untyped base lookup with one that returns Zeitraum
        /// directly.
        /// </summary>
        public static new Zeitraum GetByID(int val)
        {
            return (Zeitraum)EnumWrapper.GetByID(typeof(Zeitraum), val);
        }
        #endregion

        #region Liste aller Werte
        public static new Zeitraum[] GetValues()
        {
            return (Zeitraum[])EnumWrapper.GetValues(typeof(Zeitraum));
        }
        #endregion
    }
}

/*
 * Defines a fixed set of position types for print formatting. Each instance carries a numeric ID,
 * a display label and a short code. Lookups by ID and listing of all values go through the base
 * class's type-keyed helpers, and the results are cast back to this type.
 */
using System;

namespace BelegeModul
{
    public class FormatPositionsTyp : WindowsControlLibrary.EnumWrapper
    {
        /// <summary>
        /// Plain text has ID 0, and both its label and short code are empty.
        /// </summary>
        public static readonly FormatPositionsTyp NurText =
            new FormatPositionsTyp(0, "", "");

        /// <summary>
        /// Declared second but carries ID 13; IDs 1 to 12 follow in declaration order below.
        /// </summary>
        public static readonly FormatPositionsTyp Seitenumbruch =
            new FormatPositionsTyp(13, "Seitenumbruch", "FF");

        public static readonly FormatPositionsTyp Teilsumme1 =
            new FormatPositionsTyp(1, "Teilsumme 1", "TS1");

        public static readonly FormatPositionsTyp Teilsumme2 =
            new FormatPositionsTyp(2, "Teilsumme 2", "TS2");

        public static readonly FormatPositionsTyp Teilsumme3 =
            new FormatPositionsTyp(3, "Teilsumme 3", "TS3");

        public static readonly FormatPositionsTyp Teilsumme4 =
            new FormatPositionsTyp(4, "Teilsumme 4", "TS4");

        public static readonly FormatPositionsTyp Teilsumme5 =
            new FormatPositionsTyp(5, "Teilsumme 5", "TS5");

        public static readonly FormatPositionsTyp Teilsumme6 =
            new FormatPositionsTyp(6, "Teilsumme 6", "TS6");

        public static readonly FormatPositionsTyp Teilsumme7 =
            new FormatPositionsTyp(7, "Teilsumme 7", "TS7");

        public static readonly FormatPositionsTyp Teilsumme8 =
            new FormatPositionsTyp(8, "Teilsumme 8", "TS8");

        public static readonly FormatPositionsTyp Teilsumme9 =
            new FormatPositionsTyp(9, "Teilsumme 9", "TS9");

        public static readonly FormatPositionsTyp Zwischensumme =
            new FormatPositionsTyp(10, "Zwischensumme", "ZS");

        public static readonly FormatPositionsTyp ZwischensummeRücksetzen =
            new FormatPositionsTyp(11, "Zwischensumme rücksetzen", "ZR");

        public static readonly FormatPositionsTyp Laufendesumme =
            new FormatPositionsTyp(12, "Laufende Summe", "LS");

        #region Konstruktor
        /// <summary>
        /// Internal für Basisklasse (Abstract-Klasse und nur dort auszulösen!)
        /// </summary>
        /// <param name="id">ID.</param>
        /// <param name="bez">Bez.</param>
        /// <param name="kurzBez">Kurz bez.</param>
        private FormatPositionsTyp(int id, string bez, string kurzBez)
            : base(id, bez)
        {
            // The constructor is private, so the static fields above are the only instances. The
            // short code is kept here because the base constructor takes only ID and label.
            this.KurzBez = kurzBez;
        }
        #endregion

        #region Allgemeine Funktionen (überschattet)
        /// <summary>
        /// Hides the base lookup by passing this type and casting the result, so callers get a
        /// FormatPositionsTyp directly.
        /// </summary>
        public static FormatPositionsTyp GetByID(Int32 val)
        {
            return (FormatPositionsTyp)WindowsControlLibrary.EnumWrapper.GetByID(typeof(FormatPositionsTyp), val);
        }
        /// <summary>
        /// Same pattern for listing: the base returns the values for this type, cast to a typed
        /// array.
        /// </summary>
        public static FormatPositionsTyp[] GetValues()
        {
            return (FormatPositionsTyp[])WindowsControlLibrary.EnumWrapper.GetValues(typeof(FormatPositionsTyp));
        }
        #endregion

        /// <summary>
        /// Short code such as TS1 or ZS, set once in the constructor.
        /// </summary>
        public readonly string KurzBez;
    }
}

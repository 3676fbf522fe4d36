/*
 * Defines three number assignment modes as typed EnumWrapper entries: sequential number (0),
 * always ask (1) and free number (2). Each has a translated label, and typed lookup by ID and
 * listing replace the base versions.
 */
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.LaufendeNummern
{
    public class Nummervergabe : EnumWrapper
    {
        public static readonly Nummervergabe LaufendeNummer = new Nummervergabe(0, Sprachtools.Translate("laufende Nummer"));
        public static readonly Nummervergabe Fragen = new Nummervergabe(1, Sprachtools.Translate("immer fragen"));
        public static readonly Nummervergabe FreieNummer = new Nummervergabe(2, Sprachtools.Translate("freie Nummer"));

        private Nummervergabe(int id, string bez) : base(id, bez)
        {
        }

        /// <summary>
        /// Casts the base lookup for this type. It relies on EnumWrapper for IDs that are not
        /// defined.
        /// </summary>
        public static new Nummervergabe GetByID(int val)
        {
            return (Nummervergabe)EnumWrapper.GetByID(typeof(Nummervergabe), val);
        }

        public static new Nummervergabe[] GetValues()
        {
            return (Nummervergabe[])EnumWrapper.GetValues(typeof(Nummervergabe));
        }
    }
}

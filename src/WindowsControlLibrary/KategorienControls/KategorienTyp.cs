/*
 * Defines the fixed set of category types as EnumWrapper instances. The private constructor means
 * only the static fields below exist, and GetByID and GetValues look them up through the base
 * class by type. Each ID is also used as the root ID of that type's tree in the kategorien table,
 * since Kategorie.GetListe filters on it. Display names are translated once, at initialization.
 */
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.KategorienControls
{
    public class KategorienTyp : EnumWrapper
    {
        private KategorienTyp(int id, string name) : base(id, name)
        {
        }
        public static KategorienTyp GetByID(int val)
        {
            // Casts the base class lookup back to this type so callers get the typed instance.
            return (KategorienTyp)GetByID(typeof(KategorienTyp), val);
        }
        public static KategorienTyp[] GetValues()
        {
            return (KategorienTyp[])GetValues(typeof(KategorienTyp));
        }
        /// <summary>
        /// ID 0 has no tree of its own, and Kategorie.GetListeIDs treats an ID of 0 as no type
        /// filter.
        /// </summary>
        public static readonly KategorienTyp None = new KategorienTyp(0, Sprachtools.Translate("Unbekannt"));
        public static readonly KategorienTyp ArtikelKategorien = new KategorienTyp(1, Sprachtools.Translate("Artikelkategorien"));
        public static readonly KategorienTyp KundenKategorien = new KategorienTyp(2, Sprachtools.Translate("Kundenkategorien"));
        public static readonly KategorienTyp LieferantenKategorien = new KategorienTyp(3, Sprachtools.Translate("Lieferantenkategorien"));
        public static readonly KategorienTyp HerstellerKategorien = new KategorienTyp(4, Sprachtools.Translate("Herstellerkategorien"));
        public static readonly KategorienTyp InteressentenKategorien = new KategorienTyp(5, Sprachtools.Translate("Interessentenkategorien"));
        public static readonly KategorienTyp AdressKategorien = new KategorienTyp(6, Sprachtools.Translate("Eventkategorien"));
        public static readonly KategorienTyp FormularKategorien = new KategorienTyp(7, Sprachtools.Translate("Formularkategorien"));
        public static readonly KategorienTyp TourKategorien = new KategorienTyp(8, Sprachtools.Translate("Tourkategorien"));
        public static readonly KategorienTyp PersonalKategorien = new KategorienTyp(9, Sprachtools.Translate("Personalkategorien"));
        public static readonly KategorienTyp StuecklistenKategorien = new KategorienTyp(10, Sprachtools.Translate("Stücklistenkategorien"));
        public static readonly KategorienTyp AufgabenKategorien = new KategorienTyp(2000, Sprachtools.Translate("Aufgabenkategorien"));
    }
}

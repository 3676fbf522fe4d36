using LogWrapper;

namespace WindowsControlLibrary
{

    /// <summary>
    /// Einheiten-Kategorie
    /// </summary>
    public class EinheitKategorie : EnumWrapper
    {
        /// <summary>
        /// Private, so the static fields below are the only instances; the base class receives ID
        /// and display name.
        /// </summary>
        private EinheitKategorie(int val, string name) : base(val, name)
        {
        }


        /// <summary>
        /// Liefert die Einheiten-Kategorie mit bestimmter ID
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static new EinheitKategorie GetByID(int val)
        {
            // The result is cast to this type, so GetByID and GetValues hand back EinheitKategorie
            // instead of EnumWrapper.
            return (EinheitKategorie)EnumWrapper.GetByID(typeof(EinheitKategorie), val);
        }

        /// <summary>
        /// Liefert alle Elemente
        /// </summary>
        /// <returns></returns>
        public static new EinheitKategorie[] GetValues()
        {
            // The cast works only if the base returns an array created with this element type.
            return (EinheitKategorie[])EnumWrapper.GetValues(typeof(EinheitKategorie));
        }

        /// <summary>
        /// Prüft ob zwei Einheit-Kategorien gleich sind
        /// </summary>
        /// <param name="a">Erste Einheitkategorie</param>
        /// <param name="b">Zweite Einheitkategorie</param>
        /// <returns></returns>
        public static bool SindGleich(EinheitKategorie a, EinheitKategorie b)
        {
            // Reference check first covers both-null and same instance; the null test below then
            // only sees one side null, so ID is never read on null.
            if (a == null && b == null || (ReferenceEquals(a, b)))
                return true;
            if (a == null || b == null)
                return false;
            // Categories count as equal by ID alone, so two instances with the same ID match even
            // if their names differ.
            return (a.ID == b.ID);
        }

        /// <summary>
        /// Längenangaben
        /// </summary>
        public static EinheitKategorie Weg = new EinheitKategorie(1, "Längen");

        /// <summary>
        /// Zeit
        /// </summary>
        public static EinheitKategorie Zeit = new EinheitKategorie(2, "Zeit");

        /// <summary>
        /// Gewicht
        /// </summary>
        public static EinheitKategorie Gewicht = new EinheitKategorie(3, "Gewicht");

        /// <summary>
        /// Flächen
        /// </summary>
        public static EinheitKategorie Fläche = new EinheitKategorie(4, "Fläche");

        /// <summary>
        /// Rauminhalt
        /// </summary>
        public static EinheitKategorie Volumen = new EinheitKategorie(5, "Volumen");

        /// <summary>
        /// Menge
        /// </summary>
        public static EinheitKategorie Menge = new EinheitKategorie(6, "Menge");


        /// <summary>
        /// Sonstiges
        /// </summary>
        public static EinheitKategorie Sonstige = new EinheitKategorie(7, "Sonstige");

        /// <summary>
        /// Die Kategorien, in denen ein Wert auch ohne Einheit angegeben werden kann
        /// </summary>
        public static readonly System.Collections.Generic.List<EinheitKategorie> LeereEinheitZulässig =
            new System.Collections.Generic.List<EinheitKategorie> { Sonstige };
    }
}

/*
 * Holds a table, a grammatical gender and a display name for an entity, and builds German-style
 * phrases from them: the name with its definite article, the same phrase with a capital first
 * letter, and the matching personal pronoun. The table and the name can each be set only once, and
 * a second assignment throws. The gender can be changed at any time. Articles and pronouns pass
 * through the translation helper, so the output follows the active language.
 */
using System;
using DatabaseLibrary.Base;
using DatabaseLibrary.Dal;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.Base.Helper
{
    public class EntityParams
    {
        Table table;

        Geschlecht geschlecht;
        string bezeichnung;

        public Table Tabelle
        {
            get 
            { 
                return table;
            }
            set 
            {
                // After a non-null table has been stored, any further assignment throws; assigning
                // null first leaves the property settable.
                if (table != null)
                    throw new FenvitoIllegalOperationException(Sprachtools.Translate("Werte dürfen nicht nachträglich geändert werden"));

                table = value;
            }
        }

        public Geschlecht EntityGeschlecht
        {
            get
            {
                return geschlecht;
            }
            set
            {
                geschlecht = value;
            }
        }

        public string EntityBezeichnung
        {
            get
            {
                // The stored name is translated on every read, but EntityBezeichnungMitArtikel
                // below appends the untranslated field.
                return Sprachtools.TranslateVar(bezeichnung);
            }
            set
            {
                if (bezeichnung != null)
                    throw new FenvitoIllegalOperationException(Sprachtools.Translate("Werte dürfen nicht nachträglich geändert werden"));

                bezeichnung = value;
            }
        }

        internal string EntityBezeichnungMitArtikel
        {
            get
            {
                string artikel;
                switch (geschlecht)
                {
                    case Geschlecht.Männlich:
                        artikel = Sprachtools.Translate("der ");
                        break;

                    case Geschlecht.Weiblich:
                        artikel = Sprachtools.Translate("die ");
                        break;

                    case Geschlecht.Sächlich:
                        artikel = Sprachtools.Translate("das ");
                        break;

                    // Any gender value outside the three handled cases throws
                    // InvalidOperationException.
                    default:
                        throw new InvalidOperationException();
                }

                return artikel + bezeichnung;
            }
        }

        internal string EntityBezeichnungMitArtikelGroß
        {
            get
            {
                string ebma = EntityBezeichnungMitArtikel;

                // Only the first character is upper-cased: if the article translates to "der ",
                // "der Auftrag" becomes "Der Auftrag".
                ebma = char.ToUpper(ebma[0]) + ebma.Substring(1, ebma.Length - 1);

                return ebma;
            }
        }

        internal string Personalpronom
        {
            get
            {
                switch (geschlecht)
                {
                    case Geschlecht.Männlich:
                        return Sprachtools.Translate("er");

                    case Geschlecht.Weiblich:
                        return Sprachtools.Translate("sie");

                    case Geschlecht.Sächlich:
                        return Sprachtools.Translate("es");

                    default:
                        throw new InvalidCastException();
                }
            }
        }
    }
}

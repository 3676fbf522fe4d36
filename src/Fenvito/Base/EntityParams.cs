/*
 * Describes one kind of stored entity for user-facing messages: the table it lives in, a German
 * noun and its grammatical gender. From the noun and gender it derives the pronoun and the noun
 * with a lower- or upper-case article. Tabelle and EntityBezeichnung can be set only once, and any
 * later assignment throws FenvitoIllegalOperationException. The gender can be reassigned freely.
 */
using System;
using DatabaseLibrary.Base;
using DatabaseLibrary.Dal;
using Fenvito.Globalization;

namespace Fenvito.Base
{
    public class EntityParams
    {
        #region Properties

        /// <summary>
        /// Stays null until first assigned, and that null is what lets the setter accept the first
        /// value.
        /// </summary>
        Table table;

        /// <summary>
        /// siehe <see cref="DatabaseLibrary.Dal.Table"/>
        /// </summary>
        public Table Tabelle
        {
            get { return this.table; }
            set
            {
                // The setter accepts a value only while the field is null, so the first non-null
                // value is final. Assigning null while the field is still null is accepted and
                // leaves the property open.
                if (this.table != null)
                    throw new FenvitoIllegalOperationException(
                        Sprachtools.Translate("Werte dürfen nicht nachträglich geändert werden"));

                this.table = value;
            }
        }

        private string bezeichnung;

        /// <summary>
        /// Drives the switches in Personalpronom and EntityBezeichnungMitArtikel; a value other
        /// than the three listed members makes both throw.
        /// </summary>
        private Geschlecht geschlecht;

        /// <summary>
        /// siehe <see cref="Geschlecht"/>
        /// </summary>
        public Geschlecht EntityGeschlecht
        {
            get { return this.geschlecht; }
            set { this.geschlecht = value; }
        }

        /// <summary>
        /// Eine Beschreibung der Entität. Kann in der jeweils definierten Sprache sein.
        /// </summary>
        public string EntityBezeichnung
        {
            get { return this.bezeichnung; }
            set
            {
                if (this.bezeichnung != null)
                    throw new FenvitoIllegalOperationException(
                         Sprachtools.Translate("Werte dürfen nicht nachträglich geändert werden"));

                this.bezeichnung = value;
            }
        }

        /// <summary>
        /// Entspricht einem Pronom das je nach Geschlecht sich unterscheidet: er/sie/es
        /// </summary>
        internal string Personalpronom
        {
            get
            {
                // Maps gender to its nominative pronoun, e.g. Weiblich gives "sie"; any other
                // value throws InvalidCastException.
                switch (geschlecht)
                {
                    case Geschlecht.Männlich:
                        return "er";
                    case Geschlecht.Weiblich:
                        return "sie";
                    case Geschlecht.Sächlich:
                        return "es";
                    default:
                        throw new InvalidCastException();
                }
            }
        }

        /// <summary>
        /// Gibt die Entitätsbeschreibung mit einem Artikel zurück: der/die/das
        /// </summary>
        internal string EntityBezeichnungMitArtikel
        {
            get
            {
                string tmp;
                // The article and a trailing space are prefixed to the noun, e.g. Weiblich with
                // "Sprache" gives "die Sprache". An unset noun yields only "die ", because
                // concatenating with null adds nothing.
                switch (geschlecht)
                {
                    case Geschlecht.Männlich:
                        tmp = "der ";
                        break;
                    case Geschlecht.Weiblich:
                        tmp = "die ";
                        break;
                    case Geschlecht.Sächlich:
                        tmp = "das ";
                        break;
                    default:
                        throw new InvalidOperationException();
                }
                return tmp + this.bezeichnung;
            }
        }

        /// <summary>
        /// Gibt die Entitätsbeschreibung mit einem großgeschriebenen Artikel zurück: Der/Die/Das 
        /// </summary>
        internal string EntityBezeichnungMitArtikelGroß
        {
            get
            {
                string tmp;
                tmp = this.EntityBezeichnungMitArtikel;
                // Only the first character is upper-cased: "die Sprache" becomes "Die Sprache".
                // The article is always present, so index 0 exists.
                tmp = Char.ToUpper(tmp[0]) + tmp.Substring(1, tmp.Length - 1);

                return tmp;
            }
        }

        #endregion Properties
    }
}

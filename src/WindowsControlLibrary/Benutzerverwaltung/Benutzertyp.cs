/*
 * Defines a fixed set of user types as static instances, each registering itself by numeric ID in
 * a shared table during type initialization so it can later be looked up by ID or listed.
 */
using System.Collections;
using System.Linq;

namespace WindowsControlLibrary.Benutzerverwaltung
{
    #region Datentypen

    #region Benutzertyp
    public class Benutzertyp : Base.EnumWrapper
    {
        /// <summary>
        /// Must stay declared above the static instances: static initializers run in textual order,
        /// so each constructor below finds the table already created.
        /// </summary>
        static Hashtable table = new Hashtable();

        private Benutzertyp(int Val, string Name) : base(Val, Name)
        {
            // A second instance with the same ID would replace the first one here.
            table[Val] = this;
        }

        public static Benutzertyp GetByID(int Val)
        {
            // An unknown ID yields null, since the Hashtable indexer returns null for a missing
            // key.
            return ((Benutzertyp)table[Val]);
        }

        public static Benutzertyp[] GetValues()
        {
            // Hashtable gives no ordering guarantee, so the array need not follow ID or
            // declaration order.
            return (from Benutzertyp x in table.Values select x).ToArray();
        }

        /// <summary>
        /// Display names are translated once, when the type is first initialized.
        /// </summary>
        public static Benutzertyp Manuell = new Benutzertyp(1, Globalization.Sprachtools.Translate("Manuell"));
        public static Benutzertyp Personal = new Benutzertyp(2, Globalization.Sprachtools.Translate("Personal"));
        public static Benutzertyp Lieferant = new Benutzertyp(4, Globalization.Sprachtools.Translate("Lieferant"));
        public static Benutzertyp Fremdarbeiter = new Benutzertyp(3, Globalization.Sprachtools.Translate("Fremdarbeiter"));
        public static Benutzertyp Terminal_PPS = new Benutzertyp(5, Globalization.Sprachtools.Translate("Terminal - PPS"));
        public static Benutzertyp Terminal_WaWi = new Benutzertyp(6, Globalization.Sprachtools.Translate("Terminal - WaWi"));
        public static Benutzertyp Terminal_Zeit = new Benutzertyp(7, Globalization.Sprachtools.Translate("Terminal - Zeit"));
        public static Benutzertyp Kasse_POS = new Benutzertyp(8, Globalization.Sprachtools.Translate("Kasse / POS"));
    }
    #endregion

    #endregion




}

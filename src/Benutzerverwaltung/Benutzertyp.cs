/*
 * Defines five fixed user types, each of which registers itself by int ID in a static Hashtable
 * when it is constructed. Lookup and listing read that table.
 */
using System.Collections;
using WindowsControlLibrary;

namespace Benutzerverwaltung
{
    public class Benutzertyp : EnumWrapper
    {
        /// <summary>
        /// This field must stay above the instances: static fields initialize in textual order, and
        /// each constructor writes into the table.
        /// </summary>
        private static Hashtable table = new Hashtable();

        public static Benutzertyp Manuell = new Benutzertyp(1, "Manuell");
        public static Benutzertyp Personal = new Benutzertyp(2, "Personal");
        public static Benutzertyp Fremdarbeiter = new Benutzertyp(3, "Fremdarbeiter");
        public static Benutzertyp Lieferant = new Benutzertyp(4, "Lieferant");
        public static Benutzertyp Terminal = new Benutzertyp(5, "Terminal");

        private Benutzertyp(int val, string name) : base(val, name) { table[val] = this; }
        /// <summary>
        /// An unknown ID gives null, because the Hashtable indexer returns null and casting null
        /// succeeds.
        /// </summary>
        public static Benutzertyp GetByID(int val) { return (Benutzertyp)table[val]; }
        /// <summary>
        /// The array follows the Hashtable enumeration order, which is not tied to the IDs.
        /// </summary>
        public static Benutzertyp[] GetValues() { return (Benutzertyp[])(new ArrayList(table.Values)).ToArray(typeof(Benutzertyp)); }
    }
}

/*
 * Defines a closed set of change-status values as objects of an enum-like wrapper, each pairing an
 * integer id with a German display label. The two static methods look values up through the base
 * class's type-keyed helpers and cast the results back to this type.
 */
namespace Fenvito.Änderungsverfolgung
{
    public class ÄnderungsStatus : WindowsControlLibrary.EnumWrapper
    {
        /// <summary>
        /// Private, so the eight static fields below are the only instances, with ids 0 to 7.
        /// </summary>
        private ÄnderungsStatus(int id, string bez) : base(id, bez) {}
        public static readonly ÄnderungsStatus DatensatzErstellt = new ÄnderungsStatus(0, "Datensatz erstellt");
        public static readonly ÄnderungsStatus FeldGeändert = new ÄnderungsStatus(1, "Feld geändert");
        public static readonly ÄnderungsStatus UnbekannteÄnderung = new ÄnderungsStatus(2, "Unbekannte Änderung");
        public static readonly ÄnderungsStatus ItemHinzugefügt = new ÄnderungsStatus(3, "Position hinzugefügt");
        public static readonly ÄnderungsStatus ItemGelöscht = new ÄnderungsStatus(4, "Position gelöscht");
        public static readonly ÄnderungsStatus ItemGeändert = new ÄnderungsStatus(5, "Position geändert");
        public static readonly ÄnderungsStatus DatensatzGelöscht = new ÄnderungsStatus(6, "Datensatz gelöscht");
        public static readonly ÄnderungsStatus DatensatzKopiert = new ÄnderungsStatus(7, "Datensatz kopiert");
        public static ÄnderungsStatus GetByID(int val) {
            return (ÄnderungsStatus)GetByID(typeof(ÄnderungsStatus),val);
        }
        public static ÄnderungsStatus[] GetValues() {
            return (ÄnderungsStatus[])GetValues(typeof(ÄnderungsStatus));
        }
    }
}

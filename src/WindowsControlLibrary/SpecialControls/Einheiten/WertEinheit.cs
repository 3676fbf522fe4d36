namespace WindowsControlLibrary.SpecialControls.Einheiten
{
    /// <summary>
    /// A value with its unit. A unit's Faktor is its size in the standard unit of its category
    /// ("1 km = 1000 m"), so a value converts to another unit by Wert * Faktor / Faktor of the target.
    /// </summary>
    public class WertEinheit
    {
        private decimal wert;
        private Einheit aktEinheit;

        public WertEinheit(decimal Wert, Einheit Einheit)
        {
            wert = Wert;
            aktEinheit = Einheit;
        }

        public WertEinheit(WertEinheit WE) : this(WE.wert, WE.aktEinheit)
        {
        }

        public decimal Wert
        {
            get { return wert; }
            set { wert = value; }
        }

        public Einheit AktEinheit
        {
            get { return aktEinheit; }
            set { aktEinheit = value; }
        }

        /// <summary>The value in the given unit, as a new object.</summary>
        public WertEinheit Convert(Einheit Ziel)
        {
            if (aktEinheit == null || Ziel == null || aktEinheit == Ziel)
                return new WertEinheit(wert, Ziel ?? aktEinheit);
            return new WertEinheit(wert * aktEinheit.Faktor / Ziel.Faktor, Ziel);
        }

        /// <summary>Converts this object into the given unit.</summary>
        public void ConvertTo(Einheit Ziel)
        {
            WertEinheit we = Convert(Ziel);
            wert = we.wert;
            aktEinheit = we.aktEinheit;
        }

        public string ToString(string Format)
        {
            return wert.ToString(Format);
        }

        /// <summary>Equal when value and unit (by ID) are the same.</summary>
        public static bool operator ==(WertEinheit A, WertEinheit B)
        {
            if ((object)A == null || (object)B == null)
                return (object)A == (object)B;
            return A.wert == B.wert && (A.aktEinheit == null ? B.aktEinheit == null : B.aktEinheit != null && A.aktEinheit.ID == B.aktEinheit.ID);
        }

        public static bool operator !=(WertEinheit A, WertEinheit B)
        {
            return !(A == B);
        }
    }
}

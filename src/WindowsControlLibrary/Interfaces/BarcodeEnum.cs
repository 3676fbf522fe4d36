/*
 * Lists the barcode prefixes for PPS records as EnumWrapper members, each pairing an integer value
 * with a two-character prefix string. Lookup by value and the full listing come from EnumWrapper
 * for this type.
 */
using System;

namespace WindowsControlLibrary.Interfaces
{
    /// <summary>
    /// Beschreibt die verschiedenen Barcode-Prefixe für FenviTo-Datensätze
    /// </summary>
    public class BarcodeEnum : WindowsControlLibrary.Base.EnumWrapper
    {
        private BarcodeEnum(int val, string bez) : base(val, bez) {}

        /// <summary>
        /// Gibt alle BarcodeEnum-Objekte als Array zurück.
        /// </summary>
        public static BarcodeEnum[] GetValues() { return (BarcodeEnum[])GetValues(typeof(BarcodeEnum)); }
        /// <summary>
        /// Gibt den entsprechenden BarcodeEnum eines Wertes zurück.
        /// </summary>
        public static BarcodeEnum GetByID(int val) { return (BarcodeEnum)GetByID(typeof(BarcodeEnum), val); }

        /// <summary>
        /// Each prefix is its value written with two digits, so value 1 gives "01" and value 10
        /// gives "10". Values start at 1, so no member has value 0.
        /// </summary>
        public static BarcodeEnum PPS_ArbeitsgangStandard	= new BarcodeEnum(1, "01");
        public static BarcodeEnum PPS_Arbeitsgang			= new BarcodeEnum(2, "02");
        public static BarcodeEnum PPS_Technologie			= new BarcodeEnum(3, "03");
        public static BarcodeEnum PPS_FEAuftrag				= new BarcodeEnum(4, "04");
        public static BarcodeEnum PPS_FEAuftragPos			= new BarcodeEnum(5, "05");
        public static BarcodeEnum PPS_Material				= new BarcodeEnum(6, "06");
        public static BarcodeEnum PPS_Arbeitskraft			= new BarcodeEnum(7, "07");
        public static BarcodeEnum PPS_FEAuftragLohn			= new BarcodeEnum(8, "08");
        public static BarcodeEnum PPS_FEAuftragMat			= new BarcodeEnum(9, "09");
        public static BarcodeEnum PPS_Maschine				= new BarcodeEnum(10, "10");
    }
}

namespace WindowsControlLibrary
{
    /// <summary>
    /// The number range groups. The order sets the numeric value, so new members belong at the end.
    /// </summary>
    public enum NummernKategorie
    {
        /// <summary>
        /// Belege
        /// </summary>
        Belege,

        /// <summary>
        /// WaWi Alpha
        /// </summary>
        WaWi_Alpha,
 
        /// <summary>
        /// WaWi Numeric
        /// </summary>
        WaWi_Numeric,

        /// <summary>
        /// FiBu Alpha
        /// </summary>
        FiBu_Alpha,
        
        /// <summary>
        /// FiBu Numeric
        /// </summary>
        FiBu_Numeric,

        /// <summary>
        /// Fertigung PPS
        /// </summary>
        PPS,

        /// <summary>
        /// Verkauf/Kunden Belege
        /// </summary>
        VK_Belege,

        /// <summary>
        /// alle Verwaltungsnummern in einem Paket
        /// </summary>
        Logistik
    };
}

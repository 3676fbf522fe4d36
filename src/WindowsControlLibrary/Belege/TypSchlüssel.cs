/*
 * Type keys with Unknown = -1 and Standard = 0 as the default; no member uses the values 5 to 7.
 */
namespace WindowsControlLibrary.Belege
{
    public enum TypSchlüssel
    {
        Unknown = -1,
        Standard = 0,
        Teilschlussrechnung = 1,
        Schlussrechnung = 2,
        Abschlagsrechnung = 3,
        Abschlagsrechnung_aus_LS = 4,
        GEAB_Hauptbeleg = 8,
        Standard_Hauptbeleg = 9,
        Kassenbon = 10,
        Kassenbon_Rechnung = 11,
        Kassenbon_nur_Rechnung = 12
    }
}

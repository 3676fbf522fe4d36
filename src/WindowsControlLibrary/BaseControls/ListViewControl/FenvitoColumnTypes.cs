/*
 * Column value kinds, numbered 0 to 11 without gaps, from Nummer through SachkontoNummer.
 */
namespace WindowsControlLibrary.BaseControls.ListViewControl
{
    public enum FenvitoColumnTypes
    {
        Nummer = 0,
        STRING = 1,
        INT = 2,
        DATE = 3,
        TIME = 4,
        DATETIME = 5,
        DECIMAL = 6,
        EINHEIT = 7,
        TAG = 8,
        BOOLEAN = 9,
        MonatJahr = 10,
        SachkontoNummer = 11
    }
}

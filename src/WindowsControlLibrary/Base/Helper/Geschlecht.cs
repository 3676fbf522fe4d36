/*
 * Enumerates the three grammatical genders, numbered 0 to 2.
 */
namespace WindowsControlLibrary.Base.Helper
{
    public enum Geschlecht
    {
        Männlich = 0,
        Weiblich = 1,
        Sächlich = 2,
    }
}

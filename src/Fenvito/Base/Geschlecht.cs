/*
 * Enum with three members, Männlich, Weiblich and Sächlich, implicitly numbered 0 to 2.
 */
namespace Fenvito.Base
{
    public enum Geschlecht
    {
        Männlich,
        Weiblich,
        Sächlich
    }
}

/*
 * Lists eleven commands, tsNeu = 1 through tsBeenden = 11 without gaps, plus None = -1; zero has
 * no member.
 */
namespace WindowsControlLibrary.Base
{
    public enum eIC_ZBF_4
    {
        None = -1,
        tsNeu = 1,
        tsSpeichern = 2,
        tsBearbeiten = 3,
        tsLöschen = 4,
        tsVerwerfen = 5,
        tsKopieren = 6,
        tsRefresh = 7,
        tsÄnderungen = 8,
        tsHilfe = 9,
        tsDrucken = 10,
        tsBeenden = 11,
    }
}

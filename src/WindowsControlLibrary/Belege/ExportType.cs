/*
 * Implicitly numbered 0 to 5, so inserting a member shifts every later value.
 */
namespace WindowsControlLibrary.Belege
{
    public enum ExportType
    {
        Artikel = 0,
        ArtikelTextzeilen,
        Textzeilen,
        MarkierteArtikel,
        MarkierteArtikelUndTextzeilen,
        OhnePositionen
    };
}

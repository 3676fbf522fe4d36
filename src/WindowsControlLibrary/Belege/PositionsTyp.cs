/*
 * Position kinds spaced in steps of ten, from Artikel 10 to Gebindeträger 90, with Unbekannt 0 as
 * the default.
 */
namespace WindowsControlLibrary.Belege
{
    public enum PositionsTyp
    {
        Unbekannt = 0,
        Artikel = 10,
        Stückliste = 20,
        Text = 30,
        MetaPosition = 40,
        Lieferantenartikel = 50,
        Folgeartikel = 60,
        Kundenbeistellung = 70,
        Lieferantenbeistellung = 80,
        Gebindeträger = 90
    };
}

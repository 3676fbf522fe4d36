/*
 * Enumerations for document handling: document kinds, invoice key types, line item kinds and
 * export scopes. BelegTyp members carry fixed integer codes, many of them negative or large, so
 * stored or compared values must match them exactly. PositionsTyp values are spaced in steps of
 * ten.
 */
namespace BelegeModul
{
    public enum BelegTyp
    {
        /// <summary>
        /// Unknown is 0, so a default BelegTyp value reads as Unknown.
        /// </summary>
        Unknown = 0,
        Preisanfrage = -1073741823,
        Bestellung = -1073741822,
        ProformarechnungEK = 1610612744,
        Eingangsrechnung = 1610612741,
        Wareneingang = 1073741827,
        AbrufBestellung = -1073741813,
        Einlagerung = 1073741828,
        Rückgabeauftrag = -1073741815,
        RüstscheinWR = 1073741836,
        Warenrückgabe = 1073741830,
        GutschriftEK = 1073741831,
        RüstscheinLBS = 1073741837,
        VerbrauchsmeldungLBS = 1073741838,
        VorlageBelegEK = -1073741814,
        Stornobestellung = 1073741839,
        Beistelllieferschein = 1073741824,
        EinlagerungWR = 12,
        EinlagerungKBS = 14,
        Beistelleingang = 13,
        AbrufAuftrag = -2147483637,
        Angebot = -2147483647,
        Auftrag = -2147483646,
        Rücknahmeauftrag = -2147483639,
        Rüstschein = 3,
        Lieferschein = 4,
        Ausgangsrechnung = 536870917,
        Warenrücknahme = 6,
        ProformarechnungVK = 536870920,
        GutschriftVK = 7,
        Stornoauftrag = 16,
        VorlageBelegVK = -2147483638,
        VerbrauchsmeldungKBS = 15,
    }
    public enum TypSchlüssel
    {
        /// <summary>
        /// Unknown is -1, so the type's default value 0 is Standard, not Unknown.
        /// </summary>
        Unknown     = -1,
        Standard    = 0,
        Teilschlußrechnung = 1,
        Schlußrechnung = 2,
        Abschlagsrechnung = 3
    }
    public enum PositionsTyp
    {
        /// <summary>
        /// Unbekannt is 0 and is the type's default value.
        /// </summary>
        Unbekannt       = 0,
        Artikel         = 10,
        Stückliste      = 20,
        Text            = 30,
        MetaPosition    = 40,
        Lieferantenartikel = 50,
        Folgeartikel    = 60,

        Kundenbeistellung       = 70,
        Lieferantenbeistellung  = 80,
    }
    public enum ExportType
    {
        Artikel = 0,
        ArtikelTextzeilen = 1,
        Textzeilen = 2,
        MarkierteArtikel = 3,
        MarkierteArtikelUndTextzeilen = 4,
        OhnePositionen = 5
    }
}

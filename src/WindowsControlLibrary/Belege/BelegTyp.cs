/*
 * Maps each document kind to an int code, grouped into Einkauf and Verkauf regions; Unknown = 0 is
 * the default, and no other member uses zero.
 */
namespace WindowsControlLibrary.Belege
{
    public enum BelegTyp
    {
        Unknown = 0,
        #region Einkauf
        /// <summary>
        /// Negative decimal literals are 32-bit patterns, for example -1073741813 is 0xC000000B.
        /// Every Einkauf member has bit 0x40000000 set and no Verkauf member does; many pair up, as
        /// Bestellung 0xC0000002 does with Auftrag 0x80000002.
        /// </summary>
        AbrufBestellung = -1073741813,
        Beistelllieferschein = 0x40000000,
        Bestellung = -1073741822,
        Eingangsrechnung = 0x60000005,
        Einlagerung = 0x40000004,
        GutschriftEK = 0x40000007,
        Preisanfrage = -1073741823,
        ProformarechnungEK = 0x60000008,
        RückgabeauftragHB = -0x3FFFFFF7,
        RückgabeauftragFB = 0x40000009,
        RüstscheinLBS = 0x4000000D,
        RüstscheinWR = 0x4000000C,
        Stornobestellung = 0x4000000F,
        VerbrauchsmeldungLBS = 0x4000000E,
        VerbrauchsmeldungLKL = 0x40000010,
        VerschrottungEK = 0x40000012,
        VorlageBelegEK = -1073741814,
        Wareneingang = 0x40000003,
        Warenrückgabe = 0x40000006,
        #endregion
        #region Verkauf
        /// <summary>
        /// Negative hex literals set the sign bit, for example -0x7FFFFFF5 is 0x8000000B.
        /// </summary>
        AbrufAuftrag = -0x7FFFFFF5,
        AbrufKKL = 0x11,
        Angebot = -0x7FFFFFFF,
        Auftrag = -0x7FFFFFFE,
        Ausgangsrechnung = 0x20000005,
        Beistelleingang = 0x0D,
        EinlagerungKBS = 0x0E,
        EinlagerungWR = 0x0C,
        GutschriftVK = 0x07,
        Kassenbon = 0x30000005,
        Lieferschein = 0x04,
        ProformarechnungVK = 0x20000008,
        RücknahmeauftragHB = -0x7FFFFFF7,
        RücknahmeauftragFB = 0x09,
        Rüstschein = 0x03,
        Stornoauftrag = 0x10,
        VerbrauchsmeldungKBS = 0x0F,
        VerschrottungVK = 0x12,
        VorlageBelegVK = -0x7FFFFFF6,
        Warenrücknahme = 0x06,
        #endregion
    }
}

/*
 * Sorts document types (BelegTyp, and one TypSchlüssel check) into categories through static,
 * stateless predicates, so calls can come in any order. Most predicates compare against a fixed
 * list of enum members. A few instead test bits in the high end of the value. Composite checks
 * reuse the smaller ones: the return and return-order checks combine the EK and VK lists, and the
 * area comparisons build on IsEinkaufbeleg and IsVerkaufbeleg.
 */
using System.Windows.Forms;

namespace WindowsControlLibrary.Belege
{
    public class BelegTypen
    {
        /// <summary>
        /// The flag constants are single bits in the high end of an int: this one is bit 30
        /// (0x40000000), Hauptbeleg is bit 31, Rechnungsbeleg is bit 29 and Hilfsflag_A is bit 28.
        /// </summary>
        public const int Einkaufbeleg = 1073741824;
        /// <summary>
        /// Equals int.MinValue, so only the sign bit is set; casting it to BelegTyp gives
        /// IsHauptbeleg its mask.
        /// </summary>
        public const int Hauptbeleg = -2147483648;
        public const int Hilfsflag_A = 268435456;
        public const int Rechnungsbeleg = 536870912;

        /// <summary>
        /// For a nonzero T2, IsVerkaufbeleg(T2) is the negation of IsEinkaufbeleg(T2), so the XOR
        /// is true exactly when both types fall in the same area. Example: two Einkauf types give
        /// true XOR false = true. If T2 is 0, the result is just IsEinkaufbeleg(T1).
        /// </summary>
        public  static bool GleicherWaWiBereich(BelegTyp T1, BelegTyp T2)
        {
            return IsEinkaufbeleg(T1) ^ IsVerkaufbeleg(T2);
        }
        public static bool IsAbrufbeleg(BelegTyp Typ)
        {
            return Typ == BelegTyp.AbrufBestellung || Typ == BelegTyp.AbrufAuftrag;
        }
        /// <summary>
        /// The two named keys are decided first. Any other key counts as GAEB when its integer
        /// value lies in 1..4 inclusive, so a value of 3 gives true and 5 gives false.
        /// </summary>
        public static bool IstGAEB_Beleg(TypSchlüssel Schlüssel)
        {
            bool Result;
            switch (Schlüssel)
            {
                case TypSchlüssel.GEAB_Hauptbeleg:
                    Result = true;
                    break;
                case TypSchlüssel.Standard_Hauptbeleg:
                    Result = false;
                    break;
                default:
                    Result = (int)Schlüssel >= 1 && (int)Schlüssel <= 4;
                    break;
            }
            return Result;
        }
        /// <summary>
        /// Shares ten types with the non-consignment list below. It adds VerbrauchsmeldungLKL and
        /// AbrufKKL, while that list adds Wareneingang, Lieferschein and Einlagerung instead.
        /// </summary>
        public static bool IsAktualisierungsbelegKonsignation(BelegTyp Typ)
        {
            return Typ == BelegTyp.VerbrauchsmeldungLKL || Typ == BelegTyp.AbrufKKL || Typ == BelegTyp.Warenrückgabe || Typ == BelegTyp.Warenrücknahme || Typ == BelegTyp.EinlagerungWR || Typ == BelegTyp.RüstscheinWR || Typ == BelegTyp.RückgabeauftragFB || Typ == BelegTyp.RücknahmeauftragFB || Typ == BelegTyp.Eingangsrechnung || Typ == BelegTyp.Ausgangsrechnung || Typ == BelegTyp.GutschriftEK || Typ == BelegTyp.GutschriftVK;
        }
        public static bool IsAktualisierungsbelegNichtKonsignation(BelegTyp Typ)
        {
            return Typ == BelegTyp.Wareneingang || Typ == BelegTyp.Lieferschein || Typ == BelegTyp.Einlagerung || Typ == BelegTyp.Warenrückgabe || Typ == BelegTyp.Warenrücknahme || Typ == BelegTyp.EinlagerungWR || Typ == BelegTyp.RüstscheinWR || Typ == BelegTyp.RückgabeauftragFB || Typ == BelegTyp.RücknahmeauftragFB || Typ == BelegTyp.Eingangsrechnung || Typ == BelegTyp.Ausgangsrechnung || Typ == BelegTyp.GutschriftEK || Typ == BelegTyp.GutschriftVK;
        }
        public static bool IsBeistellbeleg(BelegTyp Typ)
        {
            if (Typ != BelegTyp.EinlagerungKBS && Typ != BelegTyp.RüstscheinLBS && Typ != BelegTyp.Beistelleingang && Typ != BelegTyp.Beistelllieferschein && Typ != BelegTyp.VerbrauchsmeldungKBS)
            {
                return Typ == BelegTyp.VerbrauchsmeldungLBS;
            }
            return true;
        }
        /// <summary>
        /// Tests the bits of BelegTyp.Beistelllieferschein's value, not the Einkaufbeleg constant.
        /// A zero type is never an Einkauf type.
        /// </summary>
        public static bool IsEinkaufbeleg(BelegTyp Typ)
        {
            return (Typ & BelegTyp.Beistelllieferschein) != 0;
        }
        public static bool IstEinlagerungsbeleg(BelegTyp Typ)
        {
            return Typ == BelegTyp.Einlagerung || Typ == BelegTyp.EinlagerungKBS || Typ == BelegTyp.EinlagerungWR;
        }
        /// <summary>
        /// Nonzero only when bit 31 is set, i.e. when the enum value is negative.
        /// </summary>
        public static bool IsHauptbeleg(BelegTyp Typ)
        {
            return (Typ & (BelegTyp)Hauptbeleg) != 0;
        }
        public static bool IsGutschriftbeleg(BelegTyp Typ)
        {
            return Typ == BelegTyp.GutschriftEK || Typ == BelegTyp.GutschriftVK;
        }
        public static bool IsLieferschein(BelegTyp Typ)
        {
            return Typ == BelegTyp.Lieferschein || Typ == BelegTyp.Beistelllieferschein;
        }
        public static bool IsMandantenSprachBeleg(BelegTyp Typ)
        {
            return Typ == BelegTyp.RüstscheinLBS || Typ == BelegTyp.Rüstschein || Typ == BelegTyp.RüstscheinWR || Typ == BelegTyp.Einlagerung || Typ == BelegTyp.EinlagerungKBS || Typ == BelegTyp.EinlagerungWR;
        }
        public static bool IsProformarechnung(BelegTyp Typ)
        {
            return Typ == BelegTyp.ProformarechnungEK || Typ == BelegTyp.ProformarechnungVK;
        }
        public static bool IsRechnungsbeleg(BelegTyp Typ)
        {
            // Checks bit 29 alone, so any type carrying that bit counts, whatever its other bits.
            return (Typ & (BelegTyp)Rechnungsbeleg) != 0;
        }
        /// <summary>
        /// Accepts every Gutschrift and every Rechnungsbeleg-flagged type, plus the listed storage,
        /// delivery and return types.
        /// </summary>
        public static bool IsRechnungsrestbeleg(BelegTyp Typ)
        {
            return IsGutschriftbeleg(Typ) || IsRechnungsbeleg(Typ) || Typ == BelegTyp.Einlagerung || Typ == BelegTyp.VerbrauchsmeldungLKL || Typ == BelegTyp.EinlagerungWR || Typ == BelegTyp.Warenrückgabe || Typ == BelegTyp.Warenrücknahme || Typ == BelegTyp.Lieferschein || Typ == BelegTyp.AbrufKKL || Typ == BelegTyp.EinlagerungWR;
        }
        public static bool IstRetoureauftrag(BelegTyp Typ)
        {
            return IstRückgabeauftrag(Typ) || IstRücknahmeauftrag(Typ);
        }
        public static bool IsRetourebeleg(BelegTyp Typ)
        {
            return IsRetourebelegEK(Typ) || IsRetourebelegVK(Typ);
        }
        public static bool IsRetourebelegEK(BelegTyp Typ)
        {
            return Typ == BelegTyp.RückgabeauftragHB || Typ == BelegTyp.RückgabeauftragFB || Typ == BelegTyp.Warenrückgabe || Typ == BelegTyp.GutschriftEK;
        }
        public static bool IsRetourebelegVK(BelegTyp Typ)
        {
            return Typ == BelegTyp.RücknahmeauftragHB || Typ == BelegTyp.RücknahmeauftragFB || Typ == BelegTyp.Warenrücknahme || Typ == BelegTyp.GutschriftVK;
        }
        public static bool IstRückgabeauftrag(BelegTyp Typ)
        {
            return Typ == BelegTyp.RückgabeauftragHB || Typ == BelegTyp.RückgabeauftragFB;
        }
        public static bool IstRücknahmeauftrag(BelegTyp Typ)
        {
            return Typ == BelegTyp.RücknahmeauftragHB || Typ == BelegTyp.RücknahmeauftragFB;
        }
        /// <summary>
        /// Rüstschein and RüstscheinLBS return from the switch. RüstscheinWR is caught by the final
        /// comparison, so exactly these three types are true.
        /// </summary>
        public static bool IstRüstbeleg(BelegTyp Typ)
        {
            switch (Typ)
            {
                case BelegTyp.Rüstschein:
                case BelegTyp.RüstscheinLBS:
                    return true;
            }
            return Typ == BelegTyp.RüstscheinWR;
        }
        public static bool IsStornobeleg(BelegTyp Typ)
        {
            return Typ == BelegTyp.Stornoauftrag || Typ == BelegTyp.Stornobestellung;
        }
        public static bool IsVerbrauchsbeleg(BelegTyp Typ)
        {
            return Typ == BelegTyp.VerbrauchsmeldungKBS || Typ == BelegTyp.VerbrauchsmeldungLBS;
        }
        /// <summary>
        /// The zero check keeps 0 out of both areas. Since IsEinkaufbeleg(0) is also false, 0 is
        /// neither an Einkauf nor a Verkauf type.
        /// </summary>
        public static bool IsVerkaufbeleg(BelegTyp Typ)
        {
            return Typ != 0 && (Typ & BelegTyp.Beistelllieferschein) == 0;
        }
        public static bool IstVerschrottungsbeleg(BelegTyp Typ)
        {
            return Typ == BelegTyp.VerschrottungEK || Typ == BelegTyp.VerschrottungVK;
        }
        public static bool IsVorlagebeleg(BelegTyp Typ)
        {
            return Typ == BelegTyp.VorlageBelegEK || Typ == BelegTyp.VorlageBelegVK;
        }
        public static bool IsWarenrücknahme(BelegTyp Typ)
        {
            return Typ == BelegTyp.Warenrücknahme;
        }
        public static bool IsWarenrücknahmerückgabe(BelegTyp Typ)
        {
            return Typ == BelegTyp.Warenrücknahme || Typ == BelegTyp.Warenrückgabe;
        }
        /// <summary>
        /// Folds the FB return orders onto their HB counterparts so both forms can be handled as
        /// one. Every other type passes through unchanged.
        /// </summary>
        public static BelegTyp Map(BelegTyp Belegtyp)
        {
            if (Belegtyp == BelegTyp.RückgabeauftragFB)
            {
                return BelegTyp.RückgabeauftragHB;
            }
            if (Belegtyp == BelegTyp.RücknahmeauftragFB)
            {
                return BelegTyp.RücknahmeauftragHB;
            }
            return Belegtyp;
        }
        /// <summary>
        /// True when exactly one argument is an Einkauf type. A zero type counts as non-Einkauf
        /// here, whereas GleicherWaWiBereich treats a zero T2 differently.
        /// </summary>
        public static bool VerschiedeneWaWiBereiche(BelegTyp T1, BelegTyp T2)
        {
            return IsEinkaufbeleg(T1) ^ IsEinkaufbeleg(T2);
        }
    }
}

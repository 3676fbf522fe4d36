/*
 * Classifies BelegTyp values, partly by testing flag bits inside the enum value and partly by
 * comparing against fixed lists of members; nothing is stored, and each method only computes a
 * bool from its argument.
 */
namespace BelegeModul
{
	/// <summary>
	/// Summary description for BelegTypen.
	/// </summary>
	public class BelegTypen
	{
		public const int Rechnungsbeleg = 0x20000000;
		public const int Einkaufbeleg = 0x40000000;
		/// <summary>
		/// 0x80000000 exceeds int.MaxValue, so unchecked is needed to store it as the sign bit,
		/// int.MinValue.
		/// </summary>
		public const int Hauptbeleg = unchecked((int)0x80000000);

		public static bool IsRechnungsbeleg(BelegTyp typ)
		{
			// True whenever the bit is set, whatever the other bits; for example, a value of
			// 0x20000005 leaves 0x20000000 after masking, which is nonzero.
			return ((typ & (BelegTyp) Rechnungsbeleg) != 0);
		}

		public static bool IsHauptbeleg(BelegTyp typ)
		{
			return ((typ & (BelegTyp) Hauptbeleg) != 0);
		}

		public static bool IsEinkaufbeleg(BelegTyp typ)
		{
			// Masks with the full value of Beistelllieferschein, so any set bit shared with that
			// member counts. Zero is excluded here and in IsVerkaufbeleg, so for 0 both return
			// false, while for every other value exactly one of them is true.
			return (typ != 0) && ((typ & BelegTyp.Beistelllieferschein) != 0);


		}

		public static bool IsVerkaufbeleg(BelegTyp typ)
		{
			return (typ != 0) && ((typ & BelegTyp.Beistelllieferschein) == 0);
		}

		public static bool IsVerbrauchsbeleg(BelegTyp typ)
		{
			return (typ == BelegTyp.VerbrauchsmeldungKBS) || (typ == BelegTyp.VerbrauchsmeldungLBS);
		}

		public static bool IsProformarechnung(BelegTyp typ)
		{
			return (typ == BelegTyp.ProformarechnungEK) || (typ == BelegTyp.ProformarechnungVK);
		}

		public static bool IsGutschriftbeleg(BelegTyp typ)
		{
			return (typ == BelegTyp.GutschriftEK) || (typ == BelegTyp.GutschriftVK);
		}

		public static bool IsLieferschein(BelegTyp typ)
		{
			return (typ == BelegTyp.Lieferschein) || (typ == BelegTyp.Beistelllieferschein);
		}

		public static bool IsStornobeleg(BelegTyp typ)
		{
			return (typ == BelegTyp.Stornoauftrag) || (typ == BelegTyp.Stornobestellung);
		}

		public static bool IsRetourebelegEK(BelegTyp typ)
		{
			return (typ == BelegTyp.Rückgabeauftrag) ||
				(typ == BelegTyp.Warenrückgabe) ||
				(typ == BelegTyp.GutschriftEK);
		}

		public static bool IsRetourebelegVK(BelegTyp typ)
		{
			return (typ == BelegTyp.Rücknahmeauftrag) ||
				(typ == BelegTyp.Warenrücknahme) ||
				(typ == BelegTyp.GutschriftVK);
		}

		public static bool IsRetourebeleg(BelegTyp typ)
		{
			// A type counts here if it appears in either of the two lists above.
			return (IsRetourebelegEK(typ) || IsRetourebelegVK(typ));
		}
		public static bool IstEinlagerungsbeleg(BelegTyp typ)
		{
			return (typ == BelegTyp.Einlagerung) ||
				(typ == BelegTyp.EinlagerungKBS) ||
				(typ == BelegTyp.EinlagerungWR);
		}

		public static bool IstRüstbeleg(BelegTyp typ)
		{
			return (typ == BelegTyp.Rüstschein) ||
				(typ == BelegTyp.RüstscheinLBS)||
				(typ == BelegTyp.RüstscheinWR);
		}

		public static bool IsVorlagebeleg(BelegTyp typ)
		{
			return (typ == BelegTyp.VorlageBelegEK) ||
				(typ == BelegTyp.VorlageBelegVK);
		}

	}
}

/*
 * Defines a closed set of two named, translated values, Brutto (ID 0) and Netto (ID 1), on top of
 * EnumWrapper, with typed helpers that look values up by ID or list them all.
 */
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.Belege
{
	/// <summary>
	///     Summary description for BruttoNetto.
	/// </summary>
	public class BruttoNetto : EnumWrapper
	{
		public static readonly BruttoNetto
			Brutto = new BruttoNetto(0, Sprachtools.Translate("Brutto")),
			Netto = new BruttoNetto(1, Sprachtools.Translate("Netto"));

		private BruttoNetto(int ID, string Bez)
			: base(ID, Bez)
		{
		}

		public static BruttoNetto GetByID(int Val)
		{
			// Casts the base lookup to this type with "as", so a result that is not a BruttoNetto
			// comes back as null.
			return GetByID(typeof(BruttoNetto), Val) as BruttoNetto;
		}

		public static BruttoNetto[] GetValues()
		{
			return GetValues(typeof(BruttoNetto)) as BruttoNetto[];
		}
	}
}

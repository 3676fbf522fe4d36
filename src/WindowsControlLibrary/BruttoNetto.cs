using System;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Enum-Wrapper für die Klasse BruttoNetto
	/// Enthält die Zeichenfolgen
	/// Brutto und Netto
	/// </summary>
	public class BruttoNetto : EnumWrapper
	{
		/// <summary>
		/// Brutto
		/// </summary>
		public static readonly BruttoNetto Brutto = new BruttoNetto(0,"Brutto");

		/// <summary>
		/// Netto
		/// </summary>
		public static readonly BruttoNetto Netto = new BruttoNetto(1,"Netto");

		#region Eigene Methoden
		/// <summary>
		/// Der Konstruktor BruttoNetto# hat folgende Signatur:
		/// </summary>
		/// <param name="id">int</param><param name="bez">string</param>
		private BruttoNetto(int id, string bez): base(id,bez)
		{
		}
		/// <summary>
		/// Gibt den Enum-Wrapper aus dem übergebenen ID-Wert zurück
		/// </summary>
		/// <param name="val">int</param>
		public new static BruttoNetto GetByID(int val)
		{
			// Hides the base GetByID so callers get a BruttoNetto without a cast. The ids are 0
			// for Brutto and 1 for Netto, as set in the field initializers.
			return (BruttoNetto) EnumWrapper.GetByID(typeof(BruttoNetto),val);
		}
		/// <summary>
		/// Gibt alle verfügbaren Enumerationswerte der Klasse BruttoNetto zurück
		/// </summary>
		/// <returns>BruttoNetto[]</returns>
		public new static BruttoNetto[] GetValues()
		{
			// The private constructor means Brutto and Netto are the only instances this class can
			// create.
			return (BruttoNetto[]) EnumWrapper.GetValues(typeof(BruttoNetto));
		}
		#endregion
	}	// class
} // namespace

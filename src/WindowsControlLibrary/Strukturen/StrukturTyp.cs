using System;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.Strukturen
{
	/// <summary>
	/// Beschreibt einen Strukturtyp.
	/// </summary>
	[Serializable]
	public class StrukturTyp : EnumWrapper
	{
		/// <summary>
		/// Erstellt ein neues <see cref="StrukturTyp"/> Objekt.
		/// </summary>
		/// <param name="id">ID.</param>
		/// <param name="name">Textliche Repräsentation des Wertes.</param>
		private StrukturTyp(int id, string name) : base(id, name) { }

		/// <summary>
		/// Gibt das <see cref="StrukturTyp"/> zur angegebenen ID zurück.
		/// </summary>
		/// <param name="val">ID.</param>
		/// <returns>Erster Wert, welcher der angegebenen ID entspricht.</returns>
		public static new StrukturTyp GetByID(int val)
		{
			// Looks up the instance whose id matches val among the static fields below.
			return (StrukturTyp)EnumWrapper.GetByID(typeof(StrukturTyp), val);
		}

		/// <summary>
		/// gibt die Values als StrukturTyp[] zurück
		/// </summary>
		/// <returns></returns>
		public new static StrukturTyp[] GetValues()
		{
			// Returns all values declared in this class as a typed array.
			return (StrukturTyp[])EnumWrapper.GetValues(typeof(StrukturTyp));
		}

		/// <summary>
		/// Wert der für 'Material' steht.
		/// </summary>
		public static readonly StrukturTyp Material = new StrukturTyp(1, Sprachtools.Translate("Material"));
		/// <summary>
		/// Wert der für 'Werkzeuge' steht.
		/// </summary>
		public static readonly StrukturTyp Werkzeuge = new StrukturTyp(2, Sprachtools.Translate("Werkzeuge"));
		/// <summary>
		/// Wert der für 'Maschinengruppe' steht.
		/// </summary>
		public static readonly StrukturTyp Maschine = new StrukturTyp(3, Sprachtools.Translate("Maschine"));
		/// <summary>
		/// Wert der für 'Arbeitskraft' steht.
		/// </summary>
		public static readonly StrukturTyp Arbeitskraft = new StrukturTyp(4, Sprachtools.Translate("Arbeitskraft"));
		/// <summary>
		/// Wert der für 'Arbeitskraftgruppe' steht.
		/// </summary>
		public static readonly StrukturTyp Arbeitskraftgruppe = new StrukturTyp(5, Sprachtools.Translate("Arbeitskraftgruppe"));
		/// <summary>
		/// Wert der für 'Werkbereich' steht.
		/// </summary>
		public static readonly StrukturTyp Werkbereich = new StrukturTyp(6, Sprachtools.Translate("Werkbereich"));
		/// <summary>
		/// Wert der für 'Arbeitskraftpool' steht.
		/// </summary>
		public static readonly StrukturTyp Arbeitskraftpool = new StrukturTyp(7, Sprachtools.Translate("Arbeitskraftpool"));
		/// <summary>
		/// Wert der für 'Maschinenpool' steht.
		/// </summary>
		public static readonly StrukturTyp Maschinenpool = new StrukturTyp(8, Sprachtools.Translate("Maschinenpool"));
		/// <summary>
		/// Wert der für 'Betriebskalender' steht.
		/// </summary>
		public static readonly StrukturTyp Betriebskalender = new StrukturTyp(9, Sprachtools.Translate("Betriebskalender"));
		/// <summary>
		/// Wert der für 'PPSStückliste' steht.
		/// </summary>
		public static readonly StrukturTyp PPSStückliste = new StrukturTyp(10, Sprachtools.Translate("PPSStückliste"));
		/// <summary>
		/// Wert der für 'Arbeitsgang' steht.
		/// </summary>
		public static readonly StrukturTyp Arbeitsgang = new StrukturTyp(11, Sprachtools.Translate("Arbeitsgang"));
		/// <summary>
		/// Wert der für 'Nutzungskategorien' steht.
		/// </summary>
		public static readonly StrukturTyp Nutzungskategorien = new StrukturTyp(12, Sprachtools.Translate("Nutzungskategorien"));
	}
}

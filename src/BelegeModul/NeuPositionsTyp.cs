using System;
using WindowsControlLibrary;

namespace BelegeModul
{
	/// <summary>
	/// Enum-Wrapper für die Klasse NeuPositionsTyp
	/// Enthält die Zeichenfolgen
	/// Artikel, Lieferantenartikel, Stückliste, Textposition und Beistellung
	/// </summary>
	public class NeuPositionsTyp : EnumWrapper
	{
		/// <summary>
		/// Artikel
		/// </summary>
		public static readonly NeuPositionsTyp Artikel = new NeuPositionsTyp(1,"Artikel");

		/// <summary>
		/// Lieferantenartikel
		/// </summary>
		public static readonly NeuPositionsTyp Lieferantenartikel = new NeuPositionsTyp(2,"Lieferantenartikel");

		/// <summary>
		/// Stückliste
		/// </summary>
		public static readonly NeuPositionsTyp Stückliste = new NeuPositionsTyp(3,"Stückliste");

		/// <summary>
		/// Textposition
		/// </summary>
		public static readonly NeuPositionsTyp Text = new NeuPositionsTyp(4,"Textposition");

		/// <summary>
		/// Beistellung
		/// </summary>
		public static readonly NeuPositionsTyp Beistellung = new NeuPositionsTyp(5,"Beistellung");

		/// <summary>
		/// Der Konstruktor NeuPositionsTyp# hat folgende Signatur:
		/// </summary>
		/// <param name="id">int</param><param name="bez">string</param>
		private NeuPositionsTyp(int id, string bez): base(id,bez)
		{
		}
		/// <summary>
		/// Gibt den Enum-Wrapper aus dem übergebenen ID-Wert zurück
		/// </summary>
		/// <param name="val">int</param>
		public new static NeuPositionsTyp GetByID(int val)
		{
			// Ids run from 1 (Artikel) to 5 (Beistellung); there is no instance with id 0. This
			// hides the base GetByID so callers get the typed value.
			return (NeuPositionsTyp) EnumWrapper.GetByID(typeof(NeuPositionsTyp),val);
		}
		/// <summary>
		/// Gibt alle verfügbaren Enumerationswerte der Klasse NeuPositionsTyp zurück
		/// </summary>
		/// <returns>NeuPositionsTyp[]</returns>
		public new static NeuPositionsTyp[] GetValues()
		{
			// The private constructor means the five fields are the only instances this class
			// creates. Note that Text carries the label "Textposition".
			return (NeuPositionsTyp[]) EnumWrapper.GetValues(typeof(NeuPositionsTyp));
		}

	}
}

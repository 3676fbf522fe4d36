using System;

namespace WindowsControlLibrary.SpecialControls
{
    /// <summary>
    /// Stellt die Unterstruktur dar, welche im StrukturTreeView angezeigt wird.
    /// </summary>
	[Flags]
	public enum StrukturTyp
	{
		/// <summary>
		/// Materialkategorie
		/// </summary>
        Material = 1,

		/// <summary>
		/// Werkzeugkategorie
		/// </summary>
        Werkzeuge = 2,

		/// <summary>
		/// Maschinenkategorie
		/// </summary>
        Maschine = 3,

		/// <summary>
		/// Arbeitskraftkategorie
		/// </summary>
        Arbeitskraft = 4,

		/// <summary>
		/// Arbeitskraftgruppe
		/// </summary>
        Arbeitskraftgruppe = 5,

		/// <summary>
		/// Werkbereichsstruktur
		/// </summary>
        Werkbereich = 6,

		/// <summary>
		/// Personalpool
		/// </summary>
        Personalpool = 7,

		/// <summary>
		/// Maschinenpool
		/// </summary>
        Maschinenpool = 8,

		/// <summary>
		/// Betriebskalendar
		/// </summary>
        Betriebskalendar = 9,

		/// <summary>
		/// PPSStücklistenstruktur
		/// </summary>
        PPSStückliste = 10,

		/// <summary>
		/// Arbeitsganganzeige
		/// </summary>
        Arbeitsgang = 11,

        /// <summary>
        /// Nutzungskategorien
        /// </summary>
        Nutzungskategorien = 12,
	}
}

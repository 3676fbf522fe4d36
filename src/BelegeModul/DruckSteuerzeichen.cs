/*
 * Returns a fixed German label for each of six ExportType values; the switch has no other cases.
 */
using System;

namespace BelegeModul {
	
	/// <summary>
	/// Klasse zur Verwaltung der QuerySteuerzeichen
	/// </summary>
	public class DruckSteuerzeichen {
		public static string GetBezeichnung(ExportType type) {
			switch (type) {
				case ExportType.Artikel:
					return "Artikel";
				case ExportType.ArtikelTextzeilen:
					return "Artikel und Textzeilen";
				case ExportType.Textzeilen:
					return "Textzeilen";
				case ExportType.MarkierteArtikel:
					return "Markierte Artikel";
				case ExportType.MarkierteArtikelUndTextzeilen:
					return "Markierte Artikel und Textzeilen";
				case ExportType.OhnePositionen:
					return "Ohne Positionen";
				default:
					// Any other value, such as a cast integer, ends here in a plain Exception with
					// no message.
					throw new Exception();
			}
		}
	}
}

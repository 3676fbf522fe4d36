/*
 * Supplies translated labels for export selections and two closed sets of print-format position
 * kinds, each kind carrying a numeric id, a translated label and a short code. GetBezeichnung maps
 * an ExportType to its label, while FormatPositionsTyp and FormatLiniePositionsTyp expose fixed
 * static instances through EnumWrapper's lookup by id or full listing. Labels are translated once,
 * when each class's static fields are initialized, so they keep the language active at that
 * moment.
 */
using System;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.Belege
{
	public class DruckSteuerzeichen
	{
		/// <summary>
		/// Each listed ExportType passes its German key through Sprachtools.Translate; any value
		/// without a case, such as a cast integer, reaches the default branch and raises a plain
		/// Exception with no message.
		/// </summary>
		public static string GetBezeichnung(ExportType type)
		{
			switch (type)
			{
				case ExportType.Artikel:
					return Sprachtools.Translate("Artikel");

				case ExportType.ArtikelTextzeilen:
					return Sprachtools.Translate("Artikel und Textzeilen");

				case ExportType.Textzeilen:
					return Sprachtools.Translate("Textzeilen");

				case ExportType.MarkierteArtikel:
					return Sprachtools.Translate("Markierte Artikel");

				case ExportType.MarkierteArtikelUndTextzeilen:
					return Sprachtools.Translate("Markierte Artikel und Textzeilen");

				case ExportType.OhnePositionen:
					return Sprachtools.Translate("Ohne Positionen");

				default:
					throw new Exception();
			}
		}
	}

	/// <summary>
	/// The private constructor limits the kinds to the static instances below, whose ids are not in
	/// declaration order: 0 is plain text, 1 to 9 the partial sums, 10 to 12 the other sum kinds,
	/// 13 and 14 the page break and the line.
	/// </summary>
	public class FormatPositionsTyp : EnumWrapper
	{
		/// <summary>
		/// NurText has an empty label and an empty short code, so code matching on KurzBez sees an
		/// empty string for it.
		/// </summary>
		public readonly static FormatPositionsTyp NurText = new FormatPositionsTyp(0, "", "");
		public readonly static FormatPositionsTyp Seitenumbruch = new FormatPositionsTyp(13, Sprachtools.Translate("Seitenumbruch"), "FF");
		public readonly static FormatPositionsTyp Linie = new FormatPositionsTyp(14, Sprachtools.Translate("Linie"), "LI");
		public readonly static FormatPositionsTyp Teilsumme1 = new FormatPositionsTyp(1, Sprachtools.Translate("Teilsumme 1"), "TS1");
		public readonly static FormatPositionsTyp Teilsumme2 = new FormatPositionsTyp(2, Sprachtools.Translate("Teilsumme 2"), "TS2");
		public readonly static FormatPositionsTyp Teilsumme3 = new FormatPositionsTyp(3, Sprachtools.Translate("Teilsumme 3"), "TS3");
		public readonly static FormatPositionsTyp Teilsumme4 = new FormatPositionsTyp(4, Sprachtools.Translate("Teilsumme 4"), "TS4");
		public readonly static FormatPositionsTyp Teilsumme5 = new FormatPositionsTyp(5, Sprachtools.Translate("Teilsumme 5"), "TS5");
		public readonly static FormatPositionsTyp Teilsumme6 = new FormatPositionsTyp(6, Sprachtools.Translate("Teilsumme 6"), "TS6");
		public readonly static FormatPositionsTyp Teilsumme7 = new FormatPositionsTyp(7, Sprachtools.Translate("Teilsumme 7"), "TS7");
		public readonly static FormatPositionsTyp Teilsumme8 = new FormatPositionsTyp(8, Sprachtools.Translate("Teilsumme 8"), "TS8");
		public readonly static FormatPositionsTyp Teilsumme9 = new FormatPositionsTyp(9, Sprachtools.Translate("Teilsumme 9"), "TS9");
		public readonly static FormatPositionsTyp Zwischensumme = new FormatPositionsTyp(10, Sprachtools.Translate("Zwischensumme"), "ZS");
		public readonly static FormatPositionsTyp ZwischensummeRücksetzen = new FormatPositionsTyp(11, Sprachtools.Translate("Zwischensumme rücksetzen"), "ZR");
		public readonly static FormatPositionsTyp Laufendesumme = new FormatPositionsTyp(12, Sprachtools.Translate("Laufende Summe"), "LS");

		public readonly string KurzBez;

		private FormatPositionsTyp(int id, string bez, string kurzBez) : base(id, bez)
		{
			KurzBez = kurzBez;
		}

		/// <summary>
		/// Hides the base lookup so callers get a typed instance; a null result from the base is
		/// cast to null rather than throwing.
		/// </summary>
		public static new FormatPositionsTyp GetByID(int val)
		{
			return (FormatPositionsTyp)GetByID(typeof(FormatPositionsTyp), val);
		}

		/// <summary>
		/// The array cast succeeds only if the base builds an array whose runtime element type is
		/// FormatPositionsTyp; a plain object array would throw InvalidCastException.
		/// </summary>
		public static new FormatPositionsTyp[] GetValues()
		{
			return (FormatPositionsTyp[])EnumWrapper.GetValues(typeof(FormatPositionsTyp));
		}
	}

	/// <summary>
	/// Line styles use ids 0 to 4; short codes starting with LB select a width, those starting with
	/// LF a dash pattern.
	/// </summary>
	public class FormatLiniePositionsTyp : EnumWrapper
	{
		public readonly static FormatLiniePositionsTyp BreiteDunn = new FormatLiniePositionsTyp(0, Sprachtools.Translate("fein"), "LBD");
		public readonly static FormatLiniePositionsTyp BreiteMittel = new FormatLiniePositionsTyp(1, Sprachtools.Translate("mittel"), "LBM");
		public readonly static FormatLiniePositionsTyp BreiteStark = new FormatLiniePositionsTyp(2, Sprachtools.Translate("fett"), "LBS");
		public readonly static FormatLiniePositionsTyp Gestrichelt = new FormatLiniePositionsTyp(3, Sprachtools.Translate("gestrichelt"), "LFG");
		public readonly static FormatLiniePositionsTyp Punktiert = new FormatLiniePositionsTyp(4, Sprachtools.Translate("punktiert"), "LFP");

		public readonly string KurzBez;

		private FormatLiniePositionsTyp(int id, string bez, string kurzBez) : base(id, bez)
		{
			KurzBez = kurzBez;
		}

		public static new FormatLiniePositionsTyp GetByID(int val)
		{
			return (FormatLiniePositionsTyp)GetByID(typeof(FormatLiniePositionsTyp), val);
		}

		public static new FormatLiniePositionsTyp[] GetValues()
		{
			return (FormatLiniePositionsTyp[])EnumWrapper.GetValues(typeof(FormatLiniePositionsTyp));
		}
	}
}

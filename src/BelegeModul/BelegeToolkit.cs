using System;

namespace BelegeModul
{
	/// <summary>
	/// Summary description for BelegeToolkit.
	/// </summary>
	public class BelegeToolkit
	{
		/// <summary>
		/// Gibt das Kurzzeichen für einen Belegtyp
		/// </summary>
		/// <param name="belegTyp">Der Belegtyp, für den das Kurzzeichen zurückgegben werden soll.</param>
		/// <returns>String</returns>
		public static string BelegTypKurzzeichen(BelegTyp belegTyp)
		{
			// Purchase and sales types share several codes (RS, RA, WR, EL, VO, PR, VB, ST), so a
			// code alone does not identify the type. Credit notes differ: "EG" for purchase and
			// "GU" for sales.
			switch (belegTyp)
			{
					// Bestellungsbelege
				case BelegTyp.Preisanfrage:
					return "PA";

				case BelegTyp.Bestellung:
					return "BE";

				case BelegTyp.AbrufBestellung:
					return "AB";

				case BelegTyp.Rückgabeauftrag:
					return "RA";

				case BelegTyp.Wareneingang:
					return "WE";

				case BelegTyp.VorlageBelegEK:
					return "VO";

				case BelegTyp.Einlagerung:
					return "EL";

				case BelegTyp.Eingangsrechnung:
					return "ER";

				case BelegTyp.RüstscheinWR:
					return "RS";

				case BelegTyp.RüstscheinLBS:
					return "RS";

				case BelegTyp.Warenrückgabe:
					return "WR";

				case BelegTyp.GutschriftEK:
					return "EG";

				case BelegTyp.ProformarechnungEK:
					return "PR";

				case BelegTyp.VerbrauchsmeldungLBS:
					return "VB";

				case BelegTyp.Stornobestellung:
					return "ST";

					// Auftragsbelege

				case BelegTyp.Angebot:
					return "AN";

				case BelegTyp.Auftrag:
					return "AU";

				case BelegTyp.Rüstschein:
					return "RS";

				case BelegTyp.Lieferschein:
					return "LS";

				case BelegTyp.AbrufAuftrag:
					return "AA";

				case BelegTyp.Rücknahmeauftrag:
					return "RA";

				case BelegTyp.Warenrücknahme:
					return "WR";

				case BelegTyp.EinlagerungWR:
					return "EL";

				case BelegTyp.EinlagerungKBS:
					return "EL";

				case BelegTyp.Ausgangsrechnung:
					return "RE";

				case BelegTyp.GutschriftVK:
					return "GU";

				case BelegTyp.VorlageBelegVK:
					return "VO";

				case BelegTyp.Beistelllieferschein:
					return "BL";

				case BelegTyp.Beistelleingang:
					return "BS";

				case BelegTyp.Stornoauftrag:
					return "ST";

				case BelegTyp.ProformarechnungVK:
					return "PR";

				case BelegTyp.VerbrauchsmeldungKBS:
					return "VB";



					// Standard

				default:
					// Any value without its own case gets "??".
					return "??";

			}


		}

		/// <summary>
		/// Gibt das Kürzel für einen Positionstyp
		/// </summary>
		/// <param name="typ">Ein PositionsTyp-Wert, für den das Kürzel zurückgeben werden soll.</param>
		/// <returns>string</returns>
		public static string PositionsTypKürzel(PositionsTyp typ)
		{
			// Codes are one letter except KBS and LBS. Lieferantenartikel maps to "K", matching
			// its label "Katalogartikel" below.
			switch (typ)
			{
				case PositionsTyp.Artikel:
					return "A";
				case PositionsTyp.MetaPosition:
					return "M";
				case PositionsTyp.Text:
					return "T";
				case PositionsTyp.Stückliste:
					return "S";
				case PositionsTyp.Lieferantenartikel:
					return "K";
				case PositionsTyp.Folgeartikel:
					return "F";
				case PositionsTyp.Kundenbeistellung:
					return "KBS";
				case PositionsTyp.Lieferantenbeistellung:
					return "LBS";
				default:
					// An unknown value gives a single "?", unlike the "??" from
					// BelegTypKurzzeichen.
					return "?";

			}
		}

		/// <summary>
		/// Gibt die BezBezeichnung für einen Positionstyp
		/// </summary>
		/// <param name="typ">Ein PositionsTyp-Wert, für den die BezBezeichnung zurückgeben werden soll.</param>
		/// <returns>string</returns>
		public static string PositionsTypBezeichnung(PositionsTyp typ)
		{
			// These labels are returned untranslated, unlike the BelegTypWrapper labels.
			switch (typ)
			{
				case PositionsTyp.Artikel:
					return "Artikelposition";
				case PositionsTyp.MetaPosition:
					return "Formatposition";
				case PositionsTyp.Text:
					return "Text";
				case PositionsTyp.Stückliste:
					return "Stücklistenposition";
				case PositionsTyp.Lieferantenartikel:
					return "Katalogartikel";
				case PositionsTyp.Folgeartikel:
					return "Folgeartikel";
				case PositionsTyp.Kundenbeistellung:
					return "Kundenbeistellung";
				case PositionsTyp.Lieferantenbeistellung:
					return "Lieferantenbeistellung";
				default:
					return "?";

			}
		}

		/// <summary>
		/// Gibt die BezBezeichnung für das im Datenfeld Fälligkeitsdatum
		/// des angegebenen Belegtyps gespeicherten Datums zurück.
		/// </summary>
		/// <param name="belegTyp">Ein Belegtyp</param>
		public static string FälligkeitsdatumMitArtikelBez(BelegTyp belegTyp)
		{
			// The Rechnungsbeleg bit is tested first, so a type carrying it gets the payment-term
			// wording even if it also matches a check below.
			if (BelegTypen.IsRechnungsbeleg(belegTyp))
			{
				return "Das Zahlungsziel";
			}

			if (belegTyp == BelegTyp.Auftrag ||
				belegTyp == BelegTyp.Bestellung)
			{
				return "Der Liefertermin";

			}

			if (belegTyp == BelegTyp.Wareneingang ||
				belegTyp == BelegTyp.Einlagerung)
			{
				return "Der Einlagerungstermin";

			}

			return "Das Fälligkeitsdatum";
		}

		/// <summary>
		/// Gibt den Mehrzahl-Bezeichner für das im Datenfeld Fälligkeitsdatum
		/// des angegebenen Belegtyps gespeicherten Datums zurück.
		/// </summary>
		/// <param name="belegTyp">Ein Belegtyp</param>
		public static string FälligkeitsdatumPluralBez(BelegTyp belegTyp)
		{
			if (BelegTypen.IsRechnungsbeleg(belegTyp))
			{
				return "Zahlungsziele";
			}

			// Auftrag and Bestellung share one singular label in FälligkeitsdatumMitArtikelBez but
			// have different plurals here.
			if (belegTyp == BelegTyp.Auftrag)
			{
				return "Lieferfristen";
			}

			if (belegTyp == BelegTyp.Bestellung)
			{
				return "Liefertermine";
			}

			if (belegTyp == BelegTyp.Wareneingang ||
				belegTyp == BelegTyp.Einlagerung)
			{
				return "Einlagerungstermine";
			}

			return "Fälligkeitsdaten";
		}
	}
}

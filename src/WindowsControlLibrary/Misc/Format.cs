using System;
using System.Threading;
using DatabaseLibrary;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.FenvitoEinrichtung;
using WindowsControlLibrary.SpecialControls.Einheiten;
using WindowsControlLibrary.Währungen;

namespace WindowsControlLibrary.Misc
{
	/// <summary>
	/// Bietet einige Methoden, um Objekte in Zeichenketten umzuwandeln, die je nach Objekttyp
	/// bei der Darstellung behilflich sind
	/// </summary>
	public sealed class Format
	{
		//--------------------------------------------------------------------
		//--------------------------------------------------------------------
		#region Vars


		//Die Klasse soll nicht mit new instanziert und auch nicht abgeleitet werden
		private Format() {}

		/// <summary>
		/// Loaded on first use and never reset in this class, so later changes to the settings are
		/// not picked up.
		/// </summary>
		private static FenvitoEinrichtung.FenvitoEinrichtung einrichtung;

		//--------------------------------------------------------------------
		//--------------------------------------------------------------------
		#region Props

		private static FenvitoEinrichtung.FenvitoEinrichtung Einrichtung
		{
			get
			{
                // Nur ein einziges Mal instanzieren !
				if (einrichtung == null)
				{
					einrichtung = FenvitoEinrichtung.FenvitoEinrichtung.GetEinrichtung();
				}

				return einrichtung;
			}
		}

		#endregion

		#endregion

		//--------------------------------------------------------------------
		//--------------------------------------------------------------------
		#region Meth

		/// <summary>
		/// Gibt Währinungsangaben mit Maximal 4 Nachkommastellen formatiert als Zeichenkette zurück
		/// </summary>
		/// <param name="Wert">Der darzustellende Währungswert</param>
		public static string AnzeigeMax4NKS(decimal Wert)
		{			
			return AnzeigeMaxNKS(Wert, 4);
		}

		/// <summary>
		/// Gibt Währinungsangaben mit einer maximalen Anzahl von Nachkommastellen formatiert 
		/// als Zeichenkette zurück
		/// </summary>
		/// <param name="Wert">Der darzustellende Betrag</param>
		/// <param name="NKS">Anzahl der berechneten Nachkommastellen</param>
		public static string AnzeigeMaxNKS(decimal Wert, int NKS)
		{

			NKS = ((NKS < 0) ? 0 : NKS);
			// Negative NKS is treated as 0. "n" adds culture grouping and then trailing zeros are
			// trimmed. In German culture 1234.5 at 4 gives "1.234,5".
			return Trim_NKS0(Wert.ToString("n" + NKS.ToString()));
		}
		
		/// <summary>
		/// Ermittelt die Anzahl der Nachkommastellen im übergebenen Wert
		/// </summary>
		public static int AnzahlNKS(decimal Wert)
		{
			// Counts significant places by multiplying until integral. 1.25 gives 2, while 1.50
			// gives 1 because trailing zeros do not count. 0 gives 0.
			int iRet=0;
			decimal decTemp = Wert;
			while (decTemp != decimal.Truncate(decTemp))
			{
				decTemp = decTemp * 10;
				iRet++;
			}
			return iRet;
		}
		
		/// <summary>
		/// Gibt Datumsangaben formatiert als Zeichenkette zurück
		/// </summary>
		/// <param name="Date">Das darzustellende Datum</param>
		/// <returns>String im Format 'Datum'</returns>
		public static string Date(FenvitoDate Date)
		{
			if (Date == null)
			{
				return "";
			}
			else
			{
				return Format.Date(Date.Date);
			}
		}

		/// <summary>
		/// Gibt Datumsangaben formatiert als Zeichenkette zurück
		/// </summary>
		/// <param name="Date">Das darzustellende Datum</param>
		/// <returns>String im Format 'Datum, Zeit'</returns>
		public static string Date(DateTime Date)
		{
			// The midnight check comes first, so a default DateTime shows as a date. Time only is
			// shown when the date is the default and the time is not midnight.
			if (Date.TimeOfDay.Ticks == 0)
			{
				return Date.ToShortDateString();
			}
			else if (Date.Date == new DateTime())
			{
				return Date.ToShortTimeString();
			}
			else
			{
				return Date.ToShortDateString() + ", " + Date.ToShortTimeString();
			}
		}

		/// <summary>
		/// Gibt Einzelpreisangaben mit einer bestimmten Anzahl Nachkommastellen formatiert 
		/// als Zeichenkette zurück
		/// </summary>
		/// <param name="Wert">Der darzustellende Einzelpreis</param>
		/// <param name="NKS">Anzahl der berechneten Nachkommastellen</param>
		/// <returns>String im Format 'Wert mit NKS'</returns>
		public static string Einzelpreis(decimal Wert, int NKS )
		{
			return Wert.ToString("n" + NKS);
		}

		/// <summary>
		/// Max-Anzeige von Einzelpreisen
		/// </summary>
		public static string EinzelpreisMax(decimal Wert)
		{
			// Uses the wider of the two configured place counts.
			return Wert.ToString("n" + Math.Max(Einrichtung.EinzelpreiseNKS_VK, Einrichtung.EinzelpreiseNKS).ToString());
		}

		//--------------------------------------------------------------------

		/// <summary>
		/// Gibt Einzelpreisangaben mit einer bestimmten Anzahl Nachkommastellen formatiert 
		/// als Zeichenkette zurück
		/// </summary>
		/// <param name="Wert">Der darzustellende Einzelpreis</param>
		/// <returns>String im Format 'Einzelpreis'</returns>
		public static string EinzelpreisePPS(decimal Wert)
		{
			return Wert.ToString("n" + Einrichtung.EinzelpreiseNKS_PPS);
		}

		/// <summary>
		/// Gibt Einzelpreisangaben mit einer bestimmten Anzahl Nachkommastellen formatiert 
		/// als Zeichenkette zurück
		/// </summary>
		/// <param name="Wert">Der darzustellende Einzelpreis VK</param>
		/// <param name="NKS">AnzahlNachkommastellen</param>
		/// <returns>String im Format 'Einzelpreis'</returns>
		public static string EinzelpreisVK(decimal Wert, int NKS )
		{
			return Wert.ToString("n" + NKS);
		}

		/// <summary>
		/// Gibt Mengenangaben formatiert als Zeichenkette zurück
		/// </summary>
		/// <param name="Wert">Die darzustellende Menge</param>
		public static string Menge(decimal Wert)
		{
			 int NKSWert = Format.AnzahlNKS(Wert);
			 // Shows at least MengenAnzeigeMinNKS places, more if the value has them. With a
			 // minimum of 2, 1.5 gives "1,50" and 1.125 gives "1,125".
			 if(NKSWert > Einrichtung.MengenAnzeigeMinNKS)
			 {
				 return Wert.ToString("n" + NKSWert);
			 }
			 else
			 {
				 return Wert.ToString("n" + Einrichtung.MengenAnzeigeMinNKS);
			 }
		}

		//--------------------------------------------------------------------

		/// <summary>
		/// Dickeres NKS-Ausweisen bei kleinen Zahlen
		/// </summary>
		public static string NKSMinAnzeige(decimal Wert)
		{
			int NKSWert = Format.AnzahlNKS(Wert);

			// Same floor as Menge, but capped at 4 places. The "n" format rounds, so 1.23456 gives
			// "1,2346".
			if(NKSWert > Einrichtung.MengenAnzeigeMinNKS && NKSWert <= 4)
			{
				//Anzeige mit Rechnungsnachkommastellen
				return Wert.ToString("n" + NKSWert);
			}
			else if (NKSWert <= 4)
			{
				//Anzeige mit Mindestnachkommastellen der Mengen 
				return Wert.ToString("n" + Einrichtung.MengenAnzeigeMinNKS);
			}
			else
			{
				//Anzeige Max. 4 Nachkommastellen
				return Wert.ToString("n" + 4);
			}
		}

		/// <summary>
		/// Gibt Einheitenangaben mit Nachkommastellen formatiert als Zeichenkette
		/// zur Anzeige in der Einstiegsmaske zurück
		/// </summary>
		/// <param name="WE">Das darzustellende BasisWertEinheiten-Objekt</param>
		/// <returns>String im Format 'Wert'</returns>
		public static string NKSMinAnzeige(WindowsControlLibrary.SpecialControls.Einheiten.WertEinheit WE)
		{
			return NKSMinAnzeige(WE.Wert);
		}

		/// <summary>
		/// Gibt Einheitenangaben mit Nachkommastellen formatiert als Zeichenkette zurück
		/// </summary>
		/// <param name="WE">Das darzustellende BasisWertEinheiten-Objekt</param>
		/// <returns>String im Format 'Wert AktEinheit'</returns>
		public static string NKSMinAnzeigeWE(WertEinheit WE)
		{
			string RetStr;
			RetStr = NKSMinAnzeige(WE.Wert);
			if (WE.AktEinheit != null)
				RetStr += " " + WE.AktEinheit.Einheitenzeichen;
			return RetStr;
		}

		/// <summary>
		/// Gibt Objekte formatiert als Zeichenkette zurück
		/// </summary>
		/// <param name="Obj">Das darzustellende Objekt</param>
		/// <returns>Der Objektinhalt als String</returns>
		public static string Object(object Obj)
		{
			if (Obj == null)
			{
				return String.Empty;
			}

			if (Obj is FenvitoDate)
			{
				return Date((FenvitoDate) Obj);
			}
			else if (Obj is DateTime)
			{
				return Date((DateTime) Obj);
			}
			else if (Obj is Boolean)
			{
				if (!((bool) Obj))
				{
					return Sprachtools.S_Nein;
				}
				else
				{
					return Sprachtools.S_Ja;
				}
			}
			else if (Obj.GetType().ToString() == "ArtikelModul.BasisArtikel")
			{
				return Obj.GetType().ToString();
			}
				
			return Obj.ToString();
		}

		/// <summary>
		/// Gibt Telefonnummern formatiert als Zeichenkette zurück
		/// </summary>
		/// <param name="Vorwahl">String der Vorwahl</param>
		/// <param name="Nummer">String der Nummer</param>
		/// <returns>Telefonnr. im Format "Vorwahl Rufnummer"</returns>
		public static string Telefonnummer(string Vorwahl, string Nummer)
		{
			// Only the area code also turns '-' into a space. Hyphens stay in the number. An empty
			// number yields "" even when an area code is given.
			Vorwahl = Vorwahl.Replace('/', ' ').Replace('-', ' ').Replace('.', ' ').Trim();
			Nummer = Nummer.Replace('/', ' ').Replace('.', ' ').Trim();

			if (Nummer == "")
			{
				return "";
			}
			else if (Vorwahl == "")
			{
				return Nummer;
			}
			else
			{
				return Vorwahl + " " + Nummer;
			}
		}

		/// <summary>
		/// Entfernt die Nachkommastelle des decimals wenn diese 0 ist
		/// </summary>
		/// <param name="Wert">Wert</param>
		/// <returns>Das decimal als String mit eliminierter 0-NKS</returns>
		public static string Trim_NKS0(string Wert)
		{
			// Trennzeichenermitteln
			string sNumberSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			// Only trims when the culture's separator is present, so "100" keeps its zeros.
			// "1.234,5000" gives "1.234,5" and "12,000" gives "12". Only the first character of
			// the separator is trimmed.
			if(sNumberSeparator != null && sNumberSeparator.Length > 0
				&& Wert.Contains(sNumberSeparator))
			{
				// Im Wert vorhandene Dezimal-Nullen löschen
				return Wert.TrimEnd(new char[]{'0'}).TrimEnd(new char[]{sNumberSeparator[0]});
			}

			return Wert;
		}

		/// <summary>
		/// Gibt Währungsangaben formatiert als Zeichenkette zurück
		/// </summary>
		/// <param name="Wert">Der darzustellende Währungswert</param>
		/// <returns>Als String im Format 'Wert mit 2 Nachkommastellen'</returns>
		public static string Währung(decimal Wert)
		{
			return Wert.ToString("n" + Einrichtung.WährungsangabenNKS);
		}

		/// <summary>
		/// Gibt Währungsangaben formatiert als Zeichenkette zurück
		/// </summary>
		/// <param name="Wert">Der darzustellende Währungsangabenwert</param>
		/// <param name="NKS">Die Anzahl der anzuzeigenden Nachkommastellten</param>
		/// <returns>Als String im Format 'Wert mit NKS Nachkommastellen'</returns>
		public static string Währung(decimal Wert, int NKS)
		{
			return Wert.ToString("n" + NKS);
		}

		/// <summary>
		/// Gibt Sonderwährungsangaben formatiert als Zeichenkette zurück
		/// </summary>
		/// <param name="Wert">Der darzustellende Wert</param>
		/// <param name="Währung">Die darzustellende Währung</param>
		/// <returns>Als String im Format 'Wert mit der der Währung übergebene Anzahl der Nachkommastelle'</returns>
		public static string Währung(decimal Wert, Währung Währung)
		{
			return Wert.ToString("n" + Währung.Nachkommastellen);
		}

		/// <summary>
		/// Gibt Zeitangaben formatiert als Zeichenkette zurück
		/// </summary>
		/// <param name="Wert">Der darzustellende Wert</param>
		/// <returns>Als String im Format WERT</returns>
		public static string Zeiten(WertEinheit Wert)
		{
			return Wert.ToString("n4");
		}

		#endregion
	}
}

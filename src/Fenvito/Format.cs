using System;
using System.Windows.Forms;
using DatabaseLibrary;
using Fenvito.Enumerations;
using VerwaltungsModul;
using WindowsControlLibrary;


namespace Fenvito
{
	/// <summary>
	/// Bereitstellung von Funktionen zur Formatierung von Werten und Objekten. 
	/// </summary>
	public sealed class Format
	{
		/// <summary>
		/// Loaded on first use and then kept for the life of the process, so later changes to the
		/// settings are not seen by this class.
		/// </summary>
		private static FenvitoEinrichtung einrichtung;
		private static FenvitoEinrichtung Einrichtung
		{
			get
			{
				if(einrichtung == null)
					einrichtung = FenvitoEinrichtung.GetEinrichtung();
				return einrichtung;
			}
		}
		/// <summary>
		/// Only static members are offered; the private constructor prevents instances.
		/// </summary>
		private Format()
		{
                
		}

		/// <summary>
		/// Gibt den übergebenen Wert als String mit Nachkommastellen der Einrichtung 
		/// (Einrichtung/Währungsangaben_Nks) zurück.
		/// </summary>
		/// <param name="wert">Dezimalzahl</param>
		/// <returns></returns>
		public static string Währung(decimal wert)
		{
			// The "n" format takes the digit count from the setting, e.g. 2 gives "n2" and 1234.5
			// becomes "1.234,50" under a German culture; separators come from the current culture.
			return wert.ToString("n" + Einrichtung.WährungsangabenNKS);
		}

		/// <summary>
		/// Gibt den übergebenen Wert als String mit übergebener Anzahl an Nachkommastellen zurück.
		/// </summary>
		/// <param name="wert">Wert in decimal</param>
		/// <param name="NKS">Anzahl der Nachkommastellen</param>
		/// <returns></returns>
		public static string Währung(decimal wert, int NKS)
		{
			return wert.ToString("n" + NKS);
		}

		/// <summary>
		/// Gibt den übergebenen Wert als String mit übergebener Anzahl an Nachkommastellen zurück.
		/// </summary>
		/// <param name="wert">Wert in decimal</param>
		/// <param name="Währung">Währung (Währung.Nachkommastellen wird verwendet).</param>
		/// <returns></returns>
		public static string Währung(decimal wert, WährungsModul.Währung Währung)
		{
			return wert.ToString("n" + Währung.Nachkommastellen);
		}

		/// <summary>
		/// Gibt den übergebenen Wert als String mit Nachkommastellen der Einrichtung 
		/// (Einrichtung/Einzelpreis_Nks) zurück.
		/// </summary>
		/// <param name="wert">Dezimalzahl</param>
		/// <returns></returns>
		public static string Einzelpreis(decimal wert)
		{
			return wert.ToString("n" + Einrichtung.EinzelpreiseNKS);
		}

		public static string EinzelpreisVK(decimal wert)
		{
			return wert.ToString("n" + Einrichtung.EinzelpreiseNKS_VK);
		}

		public static string EinzelpreisMax(decimal wert)
		{
			// Uses the larger of the two settings, e.g. 2 and 4 gives "n4", so neither kind of
			// unit price loses digits.
			return wert.ToString("n" + Math.Max(Einrichtung.EinzelpreiseNKS_VK,Einrichtung.EinzelpreiseNKS));
		}

		/// <summary>
		/// Ermittelt die Anzahl der Nachkommastellen für den übergebenen Wert.
		/// </summary>
		/// <param name="wert"></param>
		/// <returns></returns>
		public static int AnzahlNKS(decimal wert)
		{
			// Counts significant decimal places by shifting left until the value is whole, e.g.
			// 1.250 gives 12.5 then 125, so 2; trailing zeros do not count and whole numbers give
			// 0.
			int i = 0;
			decimal j = wert;

			while (j!= decimal.Truncate(j))
			{
				j *= 10;
				i++;
			}
			return i;
		}

		/// <summary>
		/// Gibt den übergebenen Wert als String mit Mindestnachkommastellen der Einrichtung 
		/// (Einrichtung/Mengenangaben_Nks) zurück.
		/// </summary>
		/// <param name="wert">Dezimalzahl</param>
		/// <returns></returns>
		public static string Menge(decimal wert)
		{
			// Shows at least the minimum from the settings, more only when the value has them,
			// e.g. minimum 2: 3.5 gives "3,50" and 3.125 gives "3,125".
			int i = AnzahlNKS(wert);
			if (i > Einrichtung.MengenAnzeigeMinNKS)
			{
				return wert.ToString("n" + i);
			}
			else
			{
				return wert.ToString("n" + Einrichtung.MengenAnzeigeMinNKS);  
			}
		} 

		/// <summary>
		/// Gibt den übergebenen Wert als String mit Mindestnachkommastellen der Einrichtung 
		/// (Einrichtung/Mengenangaben_Nks) zurück. Wenn der Wert mehr als 4 Nachkommastellen
		/// besitzt, wird er auf 4 Stellen gerundet.
		/// </summary>
		/// <param name="wert">Dezimalzahl</param>
		/// <returns></returns>
		public static string NKSMinAnzeige(decimal wert)
		{
			int i = AnzahlNKS(wert);
			// With more than four places the value is rounded to exactly four, e.g. 1.23456 gives
			// "1,2346", even when the minimum setting is higher.
			if (i > Einrichtung.MengenAnzeigeMinNKS && i <= 4)
			{
				return wert.ToString("n" + i);
			}
			else if(i > 4)
			{
				return wert.ToString("n" + 4);
			}
			else
			{
				return wert.ToString("n" + Einrichtung.MengenAnzeigeMinNKS);  
			}
		}

		/// <summary>
		/// Gibt den übergebenen Wert als String mit Mindestnachkommastellen der Einrichtung 
		/// (Einrichtung/Mengenangaben_Nks) zurück. Wenn der Wert mehr als 4 Nachkommastellen
		/// besitzt, wird er auf 4 Stellen gerundet.
		/// </summary>
		/// <param name="we">WertEinheit-Objekt.</param>
		/// <returns></returns>
		public static string NKSMinAnzeige(WertEinheit we)
		{
			return NKSMinAnzeige(we.Wert);
		}

		/// <summary>
		/// Gibt den übergebenen Wert als String mit Mindestnachkommastellen der Einrichtung 
		/// (Einrichtung/Mengenangaben_Nks) zurück. Wenn der Wert mehr als 4 Nachkommastellen
		/// besitzt, wird er auf 4 Stellen gerundet.
		/// Die Einheit wird je nach Verfügbarkeit (!= null) hinter den Wert gesetzt.
		/// </summary>
		/// <param name="we">WertEinheit-Objekt.</param>
		/// <returns></returns>
		public static string NKSMinAnzeigeWE(WertEinheit we)
		{
			string s = NKSMinAnzeige(we.Wert);
			// The unit is appended after one space only when it is set.
			if(we.AktEinheit != null)
			{
				s += " " + we.AktEinheit.MatchCode;
			}
			return s;
		}		

		/// <summary>
		/// Formatiert einen Zeitwert. Die Nachkommastellen des übergebenen WertEinheit-Objekts
		/// werden hierbei ignoriert.
		/// </summary>
		/// <param name="wert">WertEinheitObjekt</param>
		/// <returns></returns>
		public static string Zeiten(WertEinheit wert)
		{
			// Always four decimal places, independent of the settings.
			return wert.ToString("n4");
		}
		/// <summary>
		/// Gibt den Datumsreprästentation eines FenvitoDate Objektes zurück.
		/// </summary>
		/// <param name="date">FenvitoDate Objekt</param>
		/// <returns></returns>
		public static string Date(FenvitoDate date)
		{
			if(date == null)
				return "";
			else
				return Format.Date(date.Date);
				
		}
		/// <summary>
		/// Gibt den Datumsanteil eines DateTime Objektes im ShortDatePattern zurück.
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public static string Date(DateTime date)
		{
			// A time of exactly midnight shows the date only, the default date shows the time
			// only, otherwise both are joined by ", ". The default value itself counts as midnight
			// and shows its date.
			if(date.TimeOfDay.Ticks == 0)
				return date.ToShortDateString();
			else if(date.Date == new DateTime())
				return date.ToShortTimeString();
			else
				return date.ToShortDateString() + ", " + date.ToShortTimeString();
		}
		/// <summary>
		/// Gibt die Objektrepräsentation zurück. Spezielle Implementierung für Zephirspezifische Objekte.
		/// </summary>
		/// <param name="obj">jedes Objekt</param>
		/// <returns></returns>
		public static string Object(object obj)
		{
			// Null gives an empty string and booleans give "Ja" or "Nein". The article case
			// matches the exact full type name, so subclasses are not caught, and it shows the
			// type name, not ToString.
			if(obj == null)
				return string.Empty;
			else if(obj is FenvitoDate)
				return Format.Date((FenvitoDate)obj);
			else if(obj is DateTime)
				return Format.Date((DateTime)obj);
			else if(obj is Boolean)
			{
				if((bool)obj == false)
					return "Nein";
				else
					return "Ja";
			}
			else if(obj.GetType().ToString() == "ArtikelModul.BasisArtikel")
				return obj.GetType().ToString();

			else
				return obj.ToString();
		}

		/// <summary>
		/// Fügt Vorwahl- und Telefonnummer zusammen, wenn die Vorwahl vorhanden ist.
		/// Ersetzt '/', '-' und '.' in der Vorwahl durch Leerzeichen und entfernt äußere Leerzeichen.
		/// Ersetzt '/' und '.' in der Telefonnummer durch Leerzeichen und entfernt äußere Leerzeichen.
		/// </summary>
		/// <param name="vorwahl">Telefonvorwahl.</param>
		/// <param name="nummer">Telefonnummer.</param>
		/// <returns></returns>
		public static string Telefonnummer(string vorwahl, string nummer)
		{
			// A hyphen is replaced only in the prefix and kept in the number. Both arguments must
			// be non-null. An empty number yields "" even when a prefix is given, e.g. "089/" and
			// "12.34" give "089 12 34".
			vorwahl = vorwahl.Replace('/',' ').Replace('-',' ').Replace('.',' ').Trim();
			nummer = nummer.Replace('/',' ').Replace('.',' ').Trim();
			if(nummer=="")
				return "";
			if(vorwahl=="")
				return nummer;
			return vorwahl+' '+nummer;
		}
	}
}

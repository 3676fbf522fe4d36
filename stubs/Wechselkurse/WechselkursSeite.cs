// Stand-in for the exchange rate page https://wechselkurse-euro.de/ that the currency screen
// (WährungsFormular.LadeKurse) reads; that page can't be reached here. A small HTTP server on this
// machine (127.0.0.1, a free port) that serves the ECB euro rates it is given as an HTML table in
// the layout the screen parses: a heading "Aktuelle Wechselkurse EZB vom dd.MM.yyyy", then per
// currency a row with the cells "Wechselkurs", flag, country, ISO code, name and rate. The
// setting "Wechselkurse URL" (HKCU Software\Valnefen\FENVITO) points the screen at Url.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;

namespace Wechselkurse
{
	public sealed class WechselkursSeite : Stubs.LokaleSeite
	{
		private sealed class Kurs
		{
			public string Land, Iso, Bezeichnung;
			public decimal Euro;
		}

		private readonly List<Kurs> kurse = new List<Kurs>();

		/// <summary>Date of the rates (the ECB's reference date).</summary>
		public DateTime Datum = DateTime.Today;

		public WechselkursSeite() : base("WechselkursSeite")
		{
		}

		/// <summary>The address of the page.</summary>
		public string Url
		{
			get { return Adresse + "/"; }
		}

		/// <summary>Adds a rate: one euro buys Euro units of the currency Iso.</summary>
		public void Add(string Land, string Iso, string Bezeichnung, decimal Euro)
		{
			lock (kurse)
				kurse.Add(new Kurs { Land = Land, Iso = Iso, Bezeichnung = Bezeichnung, Euro = Euro });
		}

		/// <summary>The page as it is served.</summary>
		public string Html()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<!DOCTYPE html>\n<html>\n<head><meta charset=\"utf-8\"><title>Wechselkurse Euro</title></head>\n<body>\n");
			sb.Append("<h2>Aktuelle Wechselkurse EZB vom ").Append(Datum.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture)).Append("</h2>\n");
			sb.Append("<table>\n");
			lock (kurse)
			{
				foreach (Kurs k in kurse)
				{
					sb.Append("<tr>\n");
					sb.Append("<td><span>Wechselkurs</span></td>\n");
					sb.Append("<td><img src=\"/flaggen/").Append(k.Iso.ToLowerInvariant()).Append(".png\" alt=\"\"></td>\n");
					sb.Append("<td>").Append(WebUtility.HtmlEncode(k.Land)).Append("</td>\n");
					sb.Append("<td>").Append(k.Iso).Append("</td>\n");
					sb.Append("<td>").Append(WebUtility.HtmlEncode(k.Bezeichnung)).Append("</td>\n");
					sb.Append("<td>").Append(k.Euro.ToString(CultureInfo.InvariantCulture)).Append("</td>\n");
					sb.Append("</tr>\n");
				}
			}
			sb.Append("</table>\n</body>\n</html>\n");
			return sb.ToString();
		}

		protected override string Seite(string pfad)
		{
			return pfad == "/" ? Html() : null;
		}
	}
}

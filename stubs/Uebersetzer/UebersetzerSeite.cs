// Stand-in for the mobile page of Google's translator (https://translate.google.com/m) that
// Sprache.WebTranslateMulti reads; that page can't be reached here, and no translation engine is
// rebuilt. A small HTTP server on this machine (127.0.0.1, a free port) answers /m?sl=..&tl=..&q=..
// with the translations it is given (the text itself when it has none), in the page layout the
// code parses: <div class="result-container">text</div>. The setting "Übersetzer URL" (HKCU
// Software\Valnefen\FENVITO) points the code at Url.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Web;

namespace Uebersetzer
{
	public sealed class UebersetzerSeite : Stubs.LokaleSeite
	{
		private readonly Dictionary<string, string> texte = new Dictionary<string, string>();

		public UebersetzerSeite() : base("UebersetzerSeite")
		{
		}

		/// <summary>The address of the page, without the query.</summary>
		public string Url
		{
			get { return Adresse + "/m"; }
		}

		/// <summary>Adds a translation of Text from the language code Von (sl) into Nach (tl).</summary>
		public void Add(string Von, string Nach, string Text, string Übersetzung)
		{
			lock (texte)
				texte[Von + "|" + Nach + "|" + Text] = Übersetzung;
		}

		protected override string Seite(string pfad)
		{
			if (!pfad.StartsWith("/m", StringComparison.Ordinal))
				return null;
			int q = pfad.IndexOf('?');
			var p = HttpUtility.ParseQueryString(q < 0 ? "" : pfad.Substring(q + 1), Encoding.UTF8);
			string text = p["q"] ?? "", übersetzung;
			lock (texte)
				if (!texte.TryGetValue(p["sl"] + "|" + p["tl"] + "|" + text, out übersetzung))
					übersetzung = text;
			return "<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"></head><body>\n<div class=\"result-container\">" +
				WebUtility.HtmlEncode(übersetzung) + "</div>\n</body></html>\n";
		}
	}
}

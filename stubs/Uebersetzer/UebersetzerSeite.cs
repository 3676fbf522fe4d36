// Stand-in for the mobile page of Google's translator (https://translate.google.com/m) that
// Sprache.WebTranslateMulti reads; that page can't be reached here, and no translation engine is
// rebuilt. A small HTTP server on this machine (127.0.0.1, a free port) answers /m?sl=..&tl=..&q=..
// with the translations it is given (the text itself when it has none), in the page layout the
// code parses: <div class="result-container">text</div>. The setting "Übersetzer URL" (HKCU
// Software\Valnefen\FENVITO) points the code at Url.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;

namespace Uebersetzer
{
	public sealed class UebersetzerSeite : IDisposable
	{
		private readonly TcpListener listener;
		private readonly Dictionary<string, string> texte = new Dictionary<string, string>();
		private volatile bool stop;

		public UebersetzerSeite()
		{
			listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			new Thread(Serve) { IsBackground = true, Name = "UebersetzerSeite" }.Start();
		}

		/// <summary>The address of the page, without the query.</summary>
		public string Url
		{
			get { return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/m"; }
		}

		/// <summary>Adds a translation of Text from the language code Von (sl) into Nach (tl).</summary>
		public void Add(string Von, string Nach, string Text, string Übersetzung)
		{
			lock (texte)
				texte[Von + "|" + Nach + "|" + Text] = Übersetzung;
		}

		private string Antwort(string pfad)
		{
			int q = pfad.IndexOf('?');
			var p = HttpUtility.ParseQueryString(q < 0 ? "" : pfad.Substring(q + 1), Encoding.UTF8);
			string text = p["q"] ?? "", übersetzung;
			lock (texte)
				if (!texte.TryGetValue(p["sl"] + "|" + p["tl"] + "|" + text, out übersetzung))
					übersetzung = text;
			return "<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"></head><body>\n<div class=\"result-container\">" +
				WebUtility.HtmlEncode(übersetzung) + "</div>\n</body></html>\n";
		}

		private void Serve()
		{
			while (!stop)
			{
				TcpClient client;
				try { client = listener.AcceptTcpClient(); }
				catch (SocketException) { return; }
				catch (ObjectDisposedException) { return; }
				using (client)
				{
					try
					{
						NetworkStream stream = client.GetStream();
						StreamReader reader = new StreamReader(stream, Encoding.ASCII);
						string[] teile = (reader.ReadLine() ?? "").Split(' ');
						while (!string.IsNullOrEmpty(reader.ReadLine())) { }
						string pfad = teile.Length > 1 ? teile[1] : "";
						bool gefunden = pfad.StartsWith("/m", StringComparison.Ordinal);
						byte[] body = Encoding.UTF8.GetBytes(gefunden ? Antwort(pfad) : "Not found");
						byte[] h = Encoding.ASCII.GetBytes((gefunden ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\n" +
							"Content-Type: text/html; charset=utf-8\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
						stream.Write(h, 0, h.Length);
						stream.Write(body, 0, body.Length);
						stream.Flush();
					}
					catch (IOException) { }
				}
			}
		}

		public void Dispose()
		{
			stop = true;
			listener.Stop();
		}
	}
}

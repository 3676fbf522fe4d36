using System;
using System.Windows.Forms;
using System.Drawing;
using Fenvito.Base.Helper;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Functions for conversions.
	/// </summary>
	public sealed class Converter
	{
		/// <summary>
		/// Wandelt einen RTF-String in einen reinen Text-String um
		/// </summary>
		/// <param name="rtf">der zu wandelnde RTF-String</param>
		/// <returns>Gibt den reinen Text zurück</returns>
		public static string ConvertRtfToText(string rtf)
		{
			string text = string.Empty;

			// Every conversion goes through one shared hidden RichTextBox; calls from other
			// threads are marshalled to the thread that created it.
			if(RichTextBox.InvokeRequired) 
			{
				InvokeHelper.SetPropertyThreadSafe(RichTextBox, "Rtf", rtf);
				text = (string)InvokeHelper.GetPropertyThreadSafe(RichTextBox, "Text");
			} 
			else 
			{
				RichTextBox.Rtf = rtf;
				text = RichTextBox.Text;
			}

			// Removes CR and then turns each LF into CRLF, so the result always uses CRLF line
			// breaks.
			return text.Replace("\r", "").Replace("\n", "\r\n");
		}


		/// <summary>
		/// Wandelt Text in RTF um
		/// </summary>
		/// <param name="text">Der umzuwandelnde String</param>
		/// <returns></returns>
		public static string ConvertTextToRtf(string text)
		{
			string convertetRtf = null;

			if(RichTextBox.InvokeRequired) 
			{
				InvokeHelper.SetPropertyThreadSafe(RichTextBox, "ForeColor", SchriftartVoreinstellungen.ArtikelTexte.SchriftFarbe);
				InvokeHelper.SetPropertyThreadSafe(RichTextBox, "Font", SchriftartVoreinstellungen.ArtikelTexte.Font);
				InvokeHelper.SetPropertyThreadSafe(RichTextBox, "Text", text);
				convertetRtf = (string)InvokeHelper.GetPropertyThreadSafe(RichTextBox, "Rtf");
			} 
			else 
			{
				// On the owning thread, font and colour are not reset here, so the last settings
				// used on the shared box carry over.
				RichTextBox.Text = text;
				convertetRtf = RichTextBox.Rtf;
			}
			
			return convertetRtf;
		}

		/// <summary>
		/// Wandelt Text in RTF mit dem Schriftart-Vorgaben um
		/// </summary>
		/// <param name="text">Der umzuwandelnde String</param>
		/// <param name="fontVorgabe">Die 1. Schriftart-Vorlage</param>
		/// <returns></returns>
		public static string ConvertTextToRtf(string text, SchriftartVoreinstellungen fontVorgabe)
		{
			string convertetRtf = null;

			if(RichTextBox.InvokeRequired) 
			{
				InvokeHelper.SetPropertyThreadSafe(RichTextBox, "ForeColor", fontVorgabe.SchriftFarbe);
				InvokeHelper.SetPropertyThreadSafe(RichTextBox, "Font", fontVorgabe.Font);
				InvokeHelper.SetPropertyThreadSafe(RichTextBox, "Text", text);
				convertetRtf = (string)InvokeHelper.GetPropertyThreadSafe(RichTextBox, "Rtf");
			} 
			else 
			{
				RichTextBox.ForeColor = fontVorgabe.SchriftFarbe;
				RichTextBox.Font = fontVorgabe.Font;
				RichTextBox.Text = text;
				convertetRtf = RichTextBox.Rtf;
			}
			
			return convertetRtf;
		}

		/// <summary>
		/// Normalisiert die Rtf-Codes für die Aufzählungszeichen, wenn das Control den Rtf-Code umstrukturiert
		/// </summary>
		/// <param name="rtf">Der Rtf-String</param>
		/// <returns></returns>
		public static string BulletKorrektur(string rtf)
		{
			if (string.IsNullOrEmpty(rtf))
				return rtf;

			return rtf.Replace(@"{\pntext", @"{\listtext")
					  .Replace(@"\'B7\tab", @"\'20\'B7\tab");
		}

		/// <summary>
		/// Aneinandersetzen von 2 RTF Rtf-Strings
		/// </summary>
		/// <param name="rtf1">Der Rtf-String</param>
		/// <param name="rtf2">Der Rtf-String</param>
		/// <returns></returns>
		public static string ConcatRtf( string rtf1, string rtf2 )
		{
			if (rtf1 == null)
				return rtf2;
		    
			// The shared box is used directly without an InvokeRequired check, so these overloads
			// assume the thread that created it.
			RichTextBox.Rtf = rtf1;
		    
			if (rtf2 == null)
				return rtf1;
		    
			// Places an empty selection at the end, so the inserted RTF is appended after the
			// existing text.
			RichTextBox.Select(RichTextBox.Text.Length, 0);
            
			try
			{
				RichTextBox.SelectedRtf = rtf2;
			}
			catch (ArgumentException)
			{
				// richtextbox cannot convert some characters, so we do it manually
				// this is not the prefered way cause the appended text can have 
				// another foreground color than the existing text
				string convertedRtf = ConvertTextToRtf(rtf2);
				RichTextBox.Rtf = rtf1;
				RichTextBox.Select(RichTextBox.Text.Length, 0);
				RichTextBox.SelectedRtf = convertedRtf;
			}
			return RichTextBox.Rtf;
		}



		public static string ConcatRtf( string rtf1, string rtf2, int CursorIndex )
		{
			if (rtf1 == null)
				return rtf2;
            
			RichTextBox.Rtf = rtf1;
            
			if (rtf2 == null)
				return rtf1;
            
			// CursorIndex is a character position in the plain text of rtf1.
			RichTextBox.Select(CursorIndex, 0);
            
			try
			{
				RichTextBox.SelectedRtf = rtf2;
			}
			catch (ArgumentException)
			{
				// richtextbox cannot convert some characters, so we do it manually
				// this is not the prefered way cause the appended text can have 
				// another foreground color than the existing text
				string convertedRtf = ConvertTextToRtf(rtf2);
				RichTextBox.Rtf = rtf1;
				RichTextBox.Select(CursorIndex, 0);
				RichTextBox.SelectedRtf = convertedRtf;
			}
			return RichTextBox.Rtf;
		}

		/// <summary>
		/// Wandelt, wenn nötig, einen angegebenen Text in RTF um
		/// Ist der Text bereits in RTF, so wird nichts umgewandelt
		/// </summary>
		/// <param name="text">Der umzuwandelnde String</param>
		/// <returns></returns>
		public static string ConvertToRtfIfNot(string text)
		{
			if(RichTextBox.InvokeRequired) 
			{
				InvokeHelper.SetPropertyThreadSafe(RichTextBox, "ForeColor", SchriftartVoreinstellungen.ArtikelTexte.SchriftFarbe);
				InvokeHelper.SetPropertyThreadSafe(RichTextBox, "Font", SchriftartVoreinstellungen.ArtikelTexte.Font);
			} 
			else 
			{
				RichTextBox.ForeColor = SchriftartVoreinstellungen.ArtikelTexte.SchriftFarbe;
				RichTextBox.Font = SchriftartVoreinstellungen.ArtikelTexte.Font;
			}
			
			if(text == null)
				return Converter.ConvertTextToRtf(string.Empty);

			if(IsRichText(text))
				return text;

			return Converter.ConvertTextToRtf(text);
		}

		/// <summary>
		/// Nimmt einen Text oder einen RTF-String. Bei einem RTF-String wird der Text ausgelesen und zurückgeliefert.
		/// Bereits einfache Texte werden unverändert zurückgeliefert.
		/// Kann verwendet werden um Texte vorzuschauen.
		/// </summary>
		/// <param name="rtf">Ein Text oder ein RTF-String</param>
		/// <returns>Text entweder der Rückgabetext als Text, oder wenn leer dann der umgewandelte RtfString</returns>
		public static string ConvertToTextIfNot(string rtf)
		{
			if (rtf == null)
				return string.Empty;

			if (!IsRichText(rtf))
				return rtf;

			return ConvertRtfToText(rtf);
		}


		/// <summary>
		/// Wandelt einen Text in RTF um und gibt diesen ohne Formatierung zurück
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		public static string ConvertTextToRtfNoMarkup(string text)
		{
			// The marker text is wrapped around the input so that only the RTF body produced for
			// the text is cut out, without the header and closing brace. The text itself must not
			// contain the marker.
			string sentinel = @"Jk347sM30L4jd2394s32v";
			string converted = ConvertTextToRtf(sentinel + text + sentinel);
			int start = converted.IndexOf(sentinel);
			int end = converted.LastIndexOf(sentinel);
			return converted.Substring(start+sentinel.Length,end-start-sentinel.Length);
		}

		/// <summary>
		/// Prüft, ob der Text RTF ist.
		/// </summary>
		/// <param name="s">der zu überprüfende String</param>
		/// <returns></returns>
		public static bool IsRichText(string s)
		{
			if (s == null)
				return false;

			// Checks the prefix only, ignoring case, and does not validate the rest of the RTF.
			return s.ToLower(System.Globalization.CultureInfo.InvariantCulture).StartsWith(@"{\rtf");
		}

		/// <summary>
		/// Entfernt die eingebaute ANSI-Codepage-Angabe
		/// Ohne diese Angabe wird der String unverändert (getrimmt) zurückgegeben
		/// </summary>
		/// <param name="s">der zu verarbeitende String</param>
		/// <returns></returns>
		public static string ClearRtf(string s)
		{
			if (s != null) 
			{
				return s.Replace(@"\ansicpg1252", string.Empty).Trim();
			}
			return null;
		}


		/// <summary>
		/// Erzeugt einen minimalen RTF-String, der einen leeren Text erzeugt
		/// </summary>
		public static string EmptyRtf
		{
			get
			{
				if (emtpyRtf == null)
				{
					// Built once and cached, so the font and colour in effect on the first call
					// become part of the cached string.
					emtpyRtf = ConvertTextToRtf(string.Empty);
				}
				return emtpyRtf;
			}
		}

		/// <summary>
		/// Macht aus einem Text einen Vorschautext, indem sichergestellt ist,
		/// daß nur eine Zeile als Vorschautext verwendet wird.
		/// Ist die erste Zeile leer, wird die nächste Zeile mit Text als Vorschautext
		/// vorangestellt durch eine Leerzeichen
		/// Der Umbruch erfolgt durch CR LF oder LF
		/// </summary>
		/// <param name="text">Der Text oder der RTF-Text</param>
		/// <returns>Text einzeilig für Artikel Vorschauübersichten</returns>
		public static string VorschauText(string text)
		{
			if (string.IsNullOrEmpty(text))
				return string.Empty;

			string t;
			if(IsRichText(text))
				t = Converter.ConvertRtfToText(text);
			else
				t = text;

			if (t == null || text == string.Empty)
				return string.Empty;

			// A single space that comes from non-empty input is shown as a marker so that the
			// preview is not blank.
			if (t == " " && text != string.Empty)
				return "▼ ";

			// Splitting on both CR and LF means CRLF produces an empty entry in between; blank and
			// whitespace-only lines are skipped.
			string[] lines = t.Split(new char[] {'\r', '\n'});
			int nonEmptyFound = 0;
			string result = string.Empty;
			foreach (string line in lines)
			{
				string testLine = line.Trim();
				if (testLine != string.Empty)
				{
					nonEmptyFound++;
					if (nonEmptyFound == 1)
					{
						result = line;
					}
					else
					{
						// When a second non-empty line exists, only the first is kept, prefixed
						// with "▼ " to show more text follows, e.g. "a\r\nb" becomes "▼ a".
						result = "▼ " + result;
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Eine RichTextBox für schnelle Konvertierungen von und nach RTF
		/// </summary>
		private static System.Windows.Forms.RichTextBox rtb;
		private static System.Windows.Forms.RichTextBox RichTextBox
		{
			get
			{
				if(rtb == null)
				{
					rtb = new System.Windows.Forms.RichTextBox();
					// Forces the window handle to be created, so that InvokeRequired and the Rtf
					// conversion work and the box is bound to the calling thread.
					rtb.CreateControl();
					origFont = rtb.Font;
				}
				return rtb;
			}
		}

		/// <summary>
		/// Der Leere Text als RtfString
		/// </summary>
		private static string emtpyRtf;

		private static Font origFont;
	}
}

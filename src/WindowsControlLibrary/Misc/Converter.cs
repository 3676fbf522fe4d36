using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using WindowsControlLibrary.SpecialControls;

namespace WindowsControlLibrary.Misc
{



    public static class Converter
    {
        private static string emtpyRtf;
        private const string ART_KLAMMER_LHS = "\\ansicpg1252";
        private static readonly Regex fCharsetRegex = new Regex(@"\\fcharset\d+");

        private static ConcurrentDictionary<int, RichTextBox> richTextBoxen = new ConcurrentDictionary<int, RichTextBox>();

        static Converter()
        {
            richTextBoxen.Clear();
        }

        /// <summary>
        /// One RichTextBox per managed thread, because a Windows Forms control must be used from
        /// the thread that created its handle. Callers on the same thread share one box, so every
        /// method that writes its Rtf or Text overwrites what the previous call left there.
        /// </summary>
        private static System.Windows.Forms.RichTextBox RichTextBox
        {
            get
            {
                int currentThreadId = Thread.CurrentThread.ManagedThreadId;
                RichTextBox toReturn;
                if (richTextBoxen.TryGetValue(currentThreadId, out toReturn))
                {
                    return toReturn;
                }

                toReturn = new RichTextBox();
                // CreateControl forces the window handle to exist, so Rtf and Text conversions
                // work on a box that is never shown on a form.
                toReturn.CreateControl();

                // Two calls on the same thread can both miss the lookup; GetOrAdd keeps the first
                // stored box, so later calls on that thread always get the same instance. The box
                // created here may be discarded in that case.
                toReturn = richTextBoxen.GetOrAdd(currentThreadId, toReturn);

                return toReturn;
            }
        }

        /// <summary>
        /// Gibt den String zurück, das Rtf d;ie leere Zeichenkette repräsentiert
        /// </summary>
        public static string EmptyRtf
        {
            get
            {
                // Computed lazily on first use from the current article font and colour; later
                // changes to those settings do not change the cached value.
                if (emtpyRtf == null)
                {
                    emtpyRtf = ConvertTextToRtf(string.Empty);
                }
                return emtpyRtf;
            }

        }


        /// <summary>
        /// Diese Methode sollte im Zusammenhang mit GetDefaultTextStyle(Gruppen and Groupitem)
        /// verwendet werden.
        /// Glättet eine Eigenschaft einer RTF-Zeichenkette aus, die beim Speichern in den XML-File
        /// erzeugt wird.
        /// pntext wird durch listtext ersetzt.
        /// WEITERHIN wird ein explizites Leerzeichen vor dem Bullet gesetzt
        ///
        /// </summary>
        /// <param name="RTF">RTF-Zeichenkette</param>
        /// <returns>Rtf-Zeichenkette geglättet</returns>
        public static string BulletKorrektur(string RTF)
        {
            if (string.IsNullOrEmpty(RTF))
            {
                return RTF;
            }

            // Both replacements are plain substring replaces; the second puts an escaped space
            // before every bullet-and-tab sequence, including ones already preceded by a space.
            return RTF.Replace("{\\pntext", "{\\listtext").Replace("\\'B7\\tab", "\\'20\\'B7\\tab");
        }



        /// <summary>
        /// Entfernt die Klammer ansicpg1252 in der angegebenen Zeichenkette
        /// </summary>
        /// <param name="s">Zeichenkette</param>
        /// <returns>Zeichenkette ohne Klammer</returns>
        public static string ClearRtf(string s)
        {
            if (s != null)
            {
                // könnte sich noch um andere Konversionen handeln, wie ansi,appleoc,full cpg
                // oder mac, cpg
                return s.Replace(ART_KLAMMER_LHS, string.Empty).Trim();
            }

            return s;

        }


        /// <summary>
        /// Verbindet zwei Zeichenketten im RTF-Format zu einem RTF-String
        /// </summary>
        /// <param name="RTF1">erste Zeichenkette im RTF-Format</param>
        /// <param name="RTF2">zweite Zeichenkette im RTF-Format</param>
        /// <returns>Verkettete Zeichenkette im RTF-Format</returns>
        public static string ConcatRtf(string RTF1, string RTF2)
        {
            // A null first text returns the second text unchanged, even when that one is not RTF.
            if (RTF1 == null)
            {
                return RTF2;
            }

            RichTextBox.Rtf = RTF1;

            // RTF1 is already loaded before this check, so a null RTF2 still leaves the shared box
            // holding RTF1.
            if (RTF2 == null)
            {
                return RTF1;
            }

            // Inserting at the end of the plain text appends RTF2 as a selection, so its own
            // header and font table are merged into RTF1's tables by the control.
            RichTextBox.SelectionStart = RichTextBox.Text.Length;
            try
            {
                RichTextBox.SelectedRtf = RTF2;
            }
            catch (ArgumentException)
            {
                // kann passieren, wenn RTF2 gar nicht im RTF-Format ist
                string rtf2New = ConvertTextToRtf(RTF2);
                // Fallback when RTF2 is not valid RTF: RTF1 is loaded again and the converted
                // RTF2 is inserted at its end.
                RichTextBox.Rtf = RTF1;
                RichTextBox.SelectionStart = RichTextBox.Text.Length;
                RichTextBox.SelectedRtf = rtf2New;
            }


            return RichTextBox.Rtf;
        }


        /// <summary>
        /// Uses its own new control, not the per-thread box. The font set after loading rtf1
        /// applies to the whole box; the last newline in the plain text is then removed by
        /// reassigning Text, which drops all formatting and rebuilds the RTF with the font f alone.
        /// </summary>
        public static string ConcatRtf2(string rtf1, string rtf2, System.Drawing.Font f)
        {
            var rtb = new RichTextBox() { Rtf = rtf1, Font = f };
            rtb.SelectionStart = rtb.Text.Length;
            rtb.SelectedRtf = rtf2;
            rtb.Text = rtb.Text.ReplaceLast("\n", "");

            return rtb.Rtf;
        }

        /// <summary>
        /// Verbindet zwei Zeichenketten im RTF-Format zu einem RTF-String
        /// </summary>
        /// <param name="RTF1">erste Zeichenkette im RTF-Format</param>
        /// <param name="RTF2">zweite Zeichenkette im RTF-Format</param>
        /// <param name="CursorIndex">Einfüge-Index</param>
        /// <returns>Verkettete Zeichenkette im RTF-Format</returns>
        public static string ConcatRtf(string RTF1, string RTF2, int CursorIndex)
        {
            if (RTF1 == null)
            {
                return RTF2;
            }

            RichTextBox.Rtf = RTF1;

            if (RTF2 == null)
            {
                return RTF1;

            }

            // CursorIndex is a position in the plain text of RTF1, not in the RTF string.
            RichTextBox.SelectionStart = CursorIndex;
            try
            {
                RichTextBox.SelectedRtf = RTF2;
            }
            catch (ArgumentException)
            {
                // kann passieren, wenn RTF2 gar nicht im RTF-Format ist
                string rtf2New = ConvertTextToRtf(RTF2);
                RichTextBox.Rtf = RTF1;
                RichTextBox.SelectionStart = CursorIndex;
                RichTextBox.SelectedRtf = rtf2New;
            }


            return RichTextBox.Rtf;
        }



        /// <summary>
        /// Wandelt eine im XML-Dokument (vom Bookmodul) gespeicherte Zeichenkette
        /// in eine für NHunspell verwendbare Zeichenkette um. Das bedeute eine Zeichenkette im RTF-Format
        /// wird in normalen Text umgewandelt.
        /// </summary>
        /// <param name="RTF">Zeichenkette im RTF-Format</param>
        /// <returns>Zeichenkette dekodiert</returns>
        public static string ConvertRtfToText(string RTF)
        {

            if (string.IsNullOrEmpty(RTF))
            {
                return "";
            }

            // Non-RTF input is returned as is, so the line-ending normalisation below is applied
            // only to converted RTF.
            if (!IsRichText(RTF))
            {
                return RTF;
            }

            string ergebnis;
            // From a thread other than the one that owns the box, both the write and the read go
            // through the invoke helper so they run on the owning thread.
            if (RichTextBox.InvokeRequired)
            {
                WindowsControlLibrary.Base.Helper.InvokeHelper.SetPropertyThreadSafe(RichTextBox, nameof(RichTextBox.Rtf), RTF);
                ergebnis = (string)WindowsControlLibrary.Base.Helper.InvokeHelper.GetPropertyThreadSafe(RichTextBox, nameof(RichTextBox.Text));
            }
            else
            {
                // IsRichText above checks case-insensitively, but this check is case-sensitive; an
                // uppercase header is returned as the raw string.
                if (RTF.StartsWith("{\\rtf", StringComparison.Ordinal))
                {
                    RichTextBox.Rtf = RTF;
                    ergebnis = RichTextBox.Text;
                }
                else
                {
                    ergebnis = RTF;
                }
            }

            // The RichTextBox uses lone "\n" line breaks; stripping "\r" first prevents "\r\r\n"
            // when the input already had "\r\n".
            return ergebnis.Replace("\r", "").Replace("\n", "\r\n");
        }

        /// <summary>
        /// Wandelt eine normale Zeichenkette in eine Zeichenkette im RTF-Format um
        /// </summary>
        /// <param name="Text">normale Zeichenkette</param>
        /// <returns>RTF-Zeichenkette</returns>
        public static string ConvertTextToRtf(string Text)
        {
            string rtfResult = null;
            // Only the invoked path sets the article font and colour; on the own thread the box
            // keeps whatever font and colour the previous call on that thread left.
            if (RichTextBox.InvokeRequired)
            {
                WindowsControlLibrary.Base.Helper.InvokeHelper.SetPropertyThreadSafe(RichTextBox, nameof(RichTextBox.ForeColor), FenvitoEinrichtung.SchriftartVoreinstellungen.ArtikelTexte.SchriftFarbe);
                WindowsControlLibrary.Base.Helper.InvokeHelper.SetPropertyThreadSafe(RichTextBox, nameof(RichTextBox.Font), FenvitoEinrichtung.SchriftartVoreinstellungen.ArtikelTexte.Font);
                WindowsControlLibrary.Base.Helper.InvokeHelper.SetPropertyThreadSafe(RichTextBox, nameof(RichTextBox.Text), Text);

                rtfResult = (string)WindowsControlLibrary.Base.Helper.InvokeHelper.GetPropertyThreadSafe(RichTextBox, nameof(RichTextBox.Rtf));
            }
            else
            {
                RichTextBox.Text = Text;
                rtfResult = RichTextBox.Rtf;
            }

            return rtfResult;
        }


        /// <summary>
        /// Wandelt eine normale Zeichenkette in eine Zeichenkette im RTF-Format um
        /// </summary>
        /// <param name="Text">normale Zeichenkette</param>
        /// <param name="FontVorgabe"></param>
        /// <returns>RTF-Zeichenkette</returns>
        public static string ConvertTextToRtf(string Text, FenvitoEinrichtung.SchriftartVoreinstellungen FontVorgabe)
        {
            string rtfResult = null;
            if (RichTextBox.InvokeRequired)
            {
                WindowsControlLibrary.Base.Helper.InvokeHelper.SetPropertyThreadSafe(RichTextBox, nameof(RichTextBox.ForeColor), FontVorgabe.SchriftFarbe);
                WindowsControlLibrary.Base.Helper.InvokeHelper.SetPropertyThreadSafe(RichTextBox, nameof(RichTextBox.Font), FontVorgabe.Font);
                WindowsControlLibrary.Base.Helper.InvokeHelper.SetPropertyThreadSafe(RichTextBox, nameof(RichTextBox.Text), Text);

                rtfResult = (string)WindowsControlLibrary.Base.Helper.InvokeHelper.GetPropertyThreadSafe(RichTextBox, nameof(RichTextBox.Rtf));
            }
            else
            {
                // Clear first so the font and colour are set on an empty box and apply to the
                // whole new text.
                RichTextBox.Clear();
                RichTextBox.ForeColor = FontVorgabe.SchriftFarbe;
                RichTextBox.Font = FontVorgabe.Font;
                RichTextBox.Text = Text;
                rtfResult = RichTextBox.Rtf;
            }

            return rtfResult;
        }


        public static string ConvertTextToRtfNoMarkup(string Text)
        {
            string markUp = "Jk347sM30L4jd2394s32v";
            var rtfMarkedUp = ConvertTextToRtf(markUp + Text + markUp);
            int startIndex = rtfMarkedUp.IndexOf(markUp);
            int endIndex = rtfMarkedUp.LastIndexOf(markUp);
            // The RTF produced for markUp + Text + markUp keeps the header, font and colour tables
            // and closing group outside the two marker copies, so the slice between the first and
            // last marker is only the body fragment for Text. Example: with a 21-character marker
            // found at 100 and 130, the result is the 9 characters from 121 to 129. The marker has
            // no characters that RTF escapes, so it appears verbatim; if Text itself contains it,
            // the slice stops at its last occurrence instead.
            return rtfMarkedUp.Substring(startIndex + markUp.Length, endIndex - startIndex - markUp.Length);
        }



        /// <summary>
        /// Wandelt eine unbekannte Zeichenkette in eine im RTF-Format um
        /// </summary>
        /// <param name="Text">unbekannte Zeichenkette</param>
        /// <returns>rtf-Zeichenkette</returns>
        public static string ConvertToRtfIfNot(string Text)
        {
            if (string.IsNullOrEmpty(Text))
            {
                return "";
            }

            // The article font and colour are set before ConvertTextToRtf so the same-thread path
            // of that method, which sets neither, still produces RTF in the article font.
            if (RichTextBox.InvokeRequired)
            {
                WindowsControlLibrary.Base.Helper.InvokeHelper.SetPropertyThreadSafe(RichTextBox, nameof(RichTextBox.ForeColor), FenvitoEinrichtung.SchriftartVoreinstellungen.ArtikelTexte.SchriftFarbe);
                WindowsControlLibrary.Base.Helper.InvokeHelper.SetPropertyThreadSafe(RichTextBox, nameof(RichTextBox.Font), FenvitoEinrichtung.SchriftartVoreinstellungen.ArtikelTexte.Font);
            }
            else
            {
                RichTextBox.ForeColor = FenvitoEinrichtung.SchriftartVoreinstellungen.ArtikelTexte.SchriftFarbe;
                RichTextBox.Font = FenvitoEinrichtung.SchriftartVoreinstellungen.ArtikelTexte.Font;
            }
            // Text cannot be null here because empty input already returned; RTF input is returned
            // unchanged.
            return Text == null ? ConvertTextToRtf(string.Empty) : IsRichText(Text) ? Text : ConvertTextToRtf(Text);
        }

        /// <summary>
        /// Wandelt eine Zeichenkette, die im RTF-Format war, in eine gewöhnliche Zeichenkette um
        /// </summary>
        /// <param name="RTF">RTF-Zeichenkette</param>
        /// <returns>Unbekannte Zeichenkette</returns>
        public static string ConvertToTextIfNot(string RTF)
        {
            if (string.IsNullOrEmpty(RTF))
            {
                return "";
            }

            return !IsRichText(RTF) ? RTF : ConvertRtfToText(RTF);
        }

        /// <summary>
        /// Prüft, ob die angegebene Zeichenkette im RTF-Format ist
        /// </summary>
        /// <param name="s">Zeichenkette</param>
        /// <returns>true, wenn die Zeichenkette im RTF-Format ist</returns>
        public static bool IsRichText(string s)
        {
            // Only the opening "{\rtf" prefix is checked, case-insensitively; leading whitespace
            // makes the text count as plain.
            return s != null && s.ToLower(CultureInfo.InvariantCulture).StartsWith("{\\rtf");
        }

        /// <summary>
        /// Schlägt die erste Zeichenkette zurzeit des RTF-Textes nach.
        /// </summary>
        /// <param name="Text">Zeichenkette</param>
        /// <returns>Zeichenkette</returns>
        public static string VorschauText(string Text)
        {
            if (string.IsNullOrEmpty(Text))
            {
                return "";
            }
            var normalText = IsRichText(Text) ? ConvertRtfToText(Text) : Text;
            if (normalText == null)
            {
                return "";
            }
            // A single space is shown with the down-arrow marker, as if it had further content.
            if (normalText == " ")
            {
                return "▼ ";
            }

            int counter = 0;
            // Splitting on both characters yields empty entries for "\r\n"; blank and
            // whitespace-only lines are skipped below.
            var splittedStrings = normalText.Split(new[] { '\r', '\n' });
            string rückgabe = "";
            foreach (var line in splittedStrings)
            {
                if (line.Trim() != "")
                {
                    counter++;

                    if (counter == 1)
                    {
                        rückgabe = line;
                    }
                    else
                    {
                        // A second non-empty line marks the preview with a leading down arrow, and
                        // only the first line is shown. Example: "A\r\n\r\nB" gives "▼ A".
                        rückgabe = "▼ " + rückgabe;
                        break;
                    }
                }
            }


            return rückgabe;

        }

        /// <summary>
        /// Ersetz den Font in den Text, auf den in der Variable ArtikelTextSchriftArt verweist
        /// Soll verwendet werden, wenn eine Zeichenkerte in Fremdmodulen erzeugt wird
        /// </summary>
        /// <param name="Text">Text (Konventionsbehaftet)</param>
        /// <returns>Angepaßter Zeichenkette, im RTF-FOrmat</returns>
        public static string ConvertToRTFIfNotundSetSchriftartAlsArtikelTexte(string Text)
        {
            if (string.IsNullOrEmpty(Text))
            {
                return "";
            }

            StringBuilder sb = new StringBuilder();
            var rd = ConvertToRtfIfNot(Text);
            var fonttableIndex = rd.IndexOf(@"{\fonttbl{");
            if (fonttableIndex != -1)
            {
                // RTF font sizes are in half-points, so a 10.5 pt font becomes 21.
                var fontSize = (int)Math.Round(FenvitoEinrichtung.SchriftartVoreinstellungen.ArtikelTexte.Font.SizeInPoints * 2);
                string[] fontInfo = new string[]
                {
                    FenvitoEinrichtung.SchriftartVoreinstellungen.ArtikelTexte.Font.Name.ToString(),
                    fontSize.ToString(),
                    FenvitoEinrichtung.SchriftartVoreinstellungen.ArtikelTexte.Font.Style.ToString()
                };
                List<GKlammer> AllKLPairs = new List<GKlammer>();
                KlammerSearcher kls = new KlammerSearcher();

                AllKLPairs = kls.findAllKlammernPairs(fonttableIndex, rd);
                // If no brace pairs are found the StringBuilder stays empty and an empty string is
                // returned, not rd.
                if (AllKLPairs != null && AllKLPairs.Count >= 1)
                {
                    sb = kls.PrepareFirstText(AllKLPairs, rd);
                    // The ordering of the KlammerSearcher steps builds the output left to right:
                    // text before and including the font table, the new font entry, the view
                    // setting, the size, then the remaining text.
                    sb = kls.AddFontInfo(sb, AllKLPairs.Count, fontInfo);
                    sb = kls.SetRTFAsNormalView(sb, AllKLPairs[0].RightIndex, rd);
                    sb = kls.SetTheFontSize(sb, rd, fontInfo, AllKLPairs[0].RightIndex);
                    sb = kls.FillAllOtherText(sb, rd);
                }

                return sb.ToString();
            }
            return rd;
        }


        /// <summary>
        /// Ersetz den Font in den Text, auf den in der Variable BelegTextzeileSchriftArt verweist
        /// Soll verwendet werden, wenn eine Zeichenkerte in Fremdmodulen erzeugt wird
        /// </summary>
        /// <param name="Text">Text (Konventionsbehaftet)</param>
        /// <returns>Angepaßter Zeichenkette, im RTF-FOrmat</returns>
        public static string ConvertToRTFIfNotundSetSchriftartAlsBelegTexteZeile(string Text)
        {
            if (string.IsNullOrEmpty(Text))
            {
                return "";
            }

            StringBuilder sb = new StringBuilder();
            var rd = ConvertToRtfIfNot(Text);
            var fonttableIndex = rd.IndexOf(@"{\fonttbl{");
            if (fonttableIndex != -1)
            {
                var fontSize = (int)Math.Round(FenvitoEinrichtung.SchriftartVoreinstellungen.BelegTextzeilen.Font.SizeInPoints * 2);
                string[] fontInfo = new string[]
                {
                    FenvitoEinrichtung.SchriftartVoreinstellungen.BelegTextzeilen.Font.Name.ToString(),
                    fontSize.ToString(),
                    FenvitoEinrichtung.SchriftartVoreinstellungen.BelegTextzeilen.Font.Style.ToString()
                };
                List<GKlammer> AllKLPairs = new List<GKlammer>();
                KlammerSearcher kls = new KlammerSearcher();

                AllKLPairs = kls.findAllKlammernPairs(fonttableIndex, rd);
                if (AllKLPairs != null && AllKLPairs.Count >= 1)
                {
                    sb = kls.PrepareFirstText(AllKLPairs, rd);
                    sb = kls.AddFontInfo(sb, AllKLPairs.Count, fontInfo);
                    sb = kls.SetRTFAsNormalView(sb, AllKLPairs[0].RightIndex, rd);
                    sb = kls.SetTheFontSize(sb, rd, fontInfo, AllKLPairs[0].RightIndex);
                    sb = kls.FillAllOtherText(sb, rd);
                }

                return sb.ToString();
            }
            return rd;
        }

        /// <summary>
        /// Prüft, welche der angegebenen Fonts unbekannt sind
        /// </summary>
        /// <param name="fonts">Liste der Fonts</param>
        /// <param name="LAF">Verfügbare Schriftarten</param>
        /// <returns>Objekt mit den nicht verfügbaren Schriftarten</returns>
        public static UnknownFontObjekt TextPossesUnknownFont(IEnumerable<string> fonts, ICollection<string> LAF)
        {
            UnknownFontObjekt unkn = new UnknownFontObjekt();

            unkn.UnbekannteFonts = new List<String>();

            // The list is widened with a " Greek" name for every font that does not already end in
            // "Greek", so Greek variants created by AddGreekFontVarianten count as known.
            // Comparisons are case-sensitive.
            var zw = new List<string>(LAF);
            foreach (var lafFont in LAF)
            {
                if (!lafFont.EndsWith("Greek"))
                {
                    zw.Add(lafFont + " Greek");
                }
            }

            foreach (var font in fonts)
            {
                if (!zw.Contains(font))
                {
                    unkn.UnbekannteFonts.Add(font);
                }
            }

            return unkn;
        }

        /// <summary>
        /// Prüft, ob in der angegenen Zeichenkette unbekannte Fonture verwendet werden
        /// </summary>
        /// <param name="Text">Text</param>
        /// <param name="LAF">Verfügbare Schriftarten</param>
        /// <returns>true, wenn im Text nicht verfügbare Schriftarten verwendet werden</returns>
        public static bool TextPossesUnknownFont(string Text, List<string> LAF)
        {
            Trace.WriteLine("======== Prüfe auf unbekannte Fonts");

            if (string.IsNullOrEmpty(Text))
            {
                return false;
            }

            var zw = new List<string>(LAF);
            Trace.WriteLine("======== Verfügbare Fonts: " + string.Join(", ", zw));
            foreach (var lafFont in LAF)
            {
                if (!lafFont.EndsWith("Greek"))
                {
                    zw.Add(lafFont + " Greek");
                }
            }
            Trace.WriteLine("======== Mit griechischen Varianten: " + string.Join(", ", zw));

            // GetFonttable throws FormatException for non-RTF text or text without a font table.
            string FontTable = GetFonttable(Text);
            Trace.WriteLine("======== Fonttable: " + FontTable);
            var fontsInFontTable = ExtractFontsFromFonttable(FontTable).Distinct();
            Trace.WriteLine("======== Ausgelesene Fonts aus Tabelle: " + string.Join(", ", fontsInFontTable));

            Trace.WriteLine($"======== |verfügbare Fonts| = {zw.Count}");
            Trace.WriteLine($"======== |gelesene Fonts| = {fontsInFontTable.Count()}");
            Trace.WriteLine($"======== |Schnittmenge| = {fontsInFontTable.Intersect(zw).Count()}");

            // Returns true when at least one distinct font in the table is not in the widened
            // list; an empty table counts as fully known.
            if (fontsInFontTable.Intersect(zw).Count() == fontsInFontTable.Count())
            {
                return false;
            }

            return true;


        }

        /// <summary>
        /// Ersetzt die unbekannte Schriftart in der angegebenen Zeichenkette durch Verwendung einer bekannten
        /// Schriftart, die sich im L_Systeme befindet
        /// </summary>
        /// <param name="Text">fehlerbehaftetes RTF</param>
        /// <param name="LAF">Liste der verfügbare Fonts</param>
        /// <param name="Schriftartfont">FOnt, der statt der unbekannten Schriftart verwendet werden soll</param>
        /// <returns></returns>
        public static string FixUnkownFonts(string Text, List<string> LAF, System.Drawing.Font Schriftartfont)
        {
            if (string.IsNullOrEmpty(Text))
            {
                return "";
            }

            StringBuilder sb = new StringBuilder();
            var rd = ConvertToRtfIfNot(Text);
            var fonttableIndex = rd.IndexOf(@"{\fonttbl{");
            if (fonttableIndex != -1)
            {
                var fontSize = (int)Math.Round(Schriftartfont.SizeInPoints * 2);
                string[] fontInfo = new string[]
                {
                    Schriftartfont.Name.ToString(),
                    fontSize.ToString(),
                    Schriftartfont.Style.ToString()
                };
                List<GKlammer> AllKLPairs = new List<GKlammer>();
                KlammerSearcher kls = new KlammerSearcher();

                AllKLPairs = kls.findAllKlammernPairs(fonttableIndex, rd);
                kls.ListAvailableFonts = LAF;
                kls.AddGreekFonts();
                // The font table must be read against the list including Greek variants before
                // asking whether an unknown font exists.
                kls.ExtractFontTableInfo(AllKLPairs, rd);

                if (kls.ExistAnUnkownFont())
                {
                    sb = kls.PrepareFirstText(AllKLPairs, rd);
                    sb = kls.AddFontInfoAndRepair(sb, rd, AllKLPairs, fontInfo);
                    sb = kls.SetRTFAsNormalView(sb, AllKLPairs[0].RightIndex, rd);
                    // Set after the font table is rebuilt and before the size step, so only that
                    // step runs in repair mode.
                    kls.RepairJust4FalscheFonts = true;
                    sb = kls.SetTheFontSize(sb, rd, fontInfo, AllKLPairs[0].RightIndex);
                    sb = kls.FillAllOtherText(sb, rd);
                }

                // When no unknown font exists sb is still empty and rd is returned unchanged.
                return sb.Length > 0 ? sb.ToString() : rd;
            }
            return rd;
        }

        /// <summary>
        /// Extrahiert die FOnt-Tabelle aus dem angegebenen RTF in Form einer Zeichenkette
        /// </summary>
        /// <param name="rtf">RTF-Text</param>
        /// <returns>FOnt-Tabelle als Zeichenkette</returns>
        public static string GetFonttable(string rtf)
        {
            if (!IsRichText(rtf))
            {
                throw new FormatException("Text war nicht im RTF-Format");
            }

            if (rtf.IndexOf(@"{\fonttbl") < 0)
            {
                throw new FormatException("string beinhaltet keine Font-Tabelle");
            }


            // The lazy match ends at the first "}}", which is the end of the table only when the
            // last font entry closes it; a nested group inside an entry ends the match early.
            return Regex.Match(rtf, @"\{\\fonttbl.*?\}\}").Value;
        }

        /// <summary>
        /// Extrahiert aus der FOnttabelle die verwendeten Schriftart (also Namen der Fonts mit Unterstützung)
        /// </summary>
        /// <param name="fonttable">Font-Tabelle</param>
        /// <returns>Liste von Zeichenketten</returns>
        public static List<string> ExtractFontsFromFonttable(string fonttable)
        {
            if (fonttable.IndexOf(@"{\fonttbl") < 0)
            {
                throw new FormatException("string beinhaltet keine Font-Tabelle");
            }
            List<String> rückgabe = new List<string>();
            // Each lazy match covers one innermost "{...}" entry; the first match starts with
            // "{\fonttbl{" and still yields the first font. The name is the text between the first
            // space and the first semicolon, so an entry without a space or semicolon throws or
            // yields a wrong name.
            var matchesObj = Regex.Matches(fonttable, @"\{.*?\}");
            for (int i = 0; i < matchesObj.Count; i++)
            {
                var match = matchesObj[i];
                var zw = match.Value;
                int pos1 = zw.IndexOf(" ");
                int pos2 = zw.IndexOf(";");
                var fontString = zw.Substring(pos1 + 1, pos2 - pos1 - 1);
                rückgabe.Add(fontString);
            }

            return rückgabe;

        }

        /// <summary>
        /// Extrahiert aus der FOnttabelle die verwendeten Schriftart (also Namen der Fonts mit Unterstützung)
        /// </summary>
        /// <param name="rtf">RTF-Text</param>
        /// <returns>Liste von Zeichenketten</returns>
        public static IEnumerable<string> ExtractFontsFromFonttable2(string rtf)
        {
            RichTextBox zw = new RichTextBox() { Rtf = rtf };
            HashSet<string> hs = new HashSet<string>();
            // Walks every character position, so the cost grows with text length; the result holds
            // distinct names in the fonts actually applied to text, not every table entry.
            for (int i = 0; i < zw.TextLength; i++)
            {
                zw.SelectionStart = i;
                hs.Add(zw.SelectionFont.Name);

            }

            return hs.ToList();
        }

        /// <summary>
        /// Ersetzt die Schriftart an Index X der FOnt-Tabelle durch die angegebene FOnt-Bezeichnung
        /// </summary>
        /// <param name="fonttableRTF">RTF der Font-Tabelle(ohne "fonttbl")</param>
        /// <param name="replaceIndex">Index, über den Font ersezt werden soll</param>
        /// <param name="fontFamily">Font-Familianname der zu verwendeten neuen SChriftart</param>
        /// <returns>Font-Tabelle als Zeichenkette</returns>
        public static string ReplaceFontInTableAt(string fonttableRTF, int replaceIndex, string fontFamily)
        {
            if (!fonttableRTF.StartsWith(@"{\fonttbl"))
            {
                throw new FormatException("newFonttable war keine gültige Fonttabelle");
            }

            Trace.WriteLine("======== Ersetze Font");
            // All braces are removed and entries split on ';', so the result is only correct for
            // entries without nested groups; the index is then a position in the table, not the
            // \fN number.
            var fontsInTable = fonttableRTF.Replace(@"{\fonttbl", "")
                .Replace("{", "").Replace("}", "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            Trace.WriteLine($"======== Fonts in Tabelle ({fontsInTable.Length}) : {String.Join(", ", fontsInTable)}");
            Trace.WriteLine("======== ReplaceIndex " + replaceIndex);
            if (replaceIndex < fontsInTable.Length)
            {
                var fontObject = fontsInTable[replaceIndex];
                int firstBlank = fontObject.IndexOf(" ");
                // The part before the first space holds the control words; an entry with no space
                // throws here.
                var f = fontObject.Substring(0, firstBlank);
                if (fCharsetRegex.IsMatch(f))
                {
                    // The entry is forced to charset 2, replacing any existing charset value or
                    // appending one.
                    f = Regex.Replace(f, @"\\fcharset\d+", @"\fcharset2");
                }
                else
                {
                    f += @"\fcharset2";
                }
                fontsInTable[replaceIndex] = f + " " + fontFamily;
            }

            // The table is rebuilt from the entries, so anything else inside the original table is
            // lost.
            return "{\\fonttbl{" + String.Join(";}{", fontsInTable) + ";}}";
        }


        /// <summary>
        /// Ersetzt die Font-Tabelle im richText durch eine andere Fonttabelle
        /// </summary>
        /// <param name="rtf">RTF-Zeichenfkette</param>
        /// <param name="newFonttable">Fonttabelle mit anderen Schriftarten</param>
        /// <returns>Font-Tabelle als Zeichenkette</returns>
        public static string ReplaceFonttable(string rtf, string newFonttable)
        {
            if (!IsRichText(rtf))
            {
                throw new FormatException("Text war nicht im RTF-Format");
            }

            if (!newFonttable.StartsWith(@"{\fonttbl"))
            {
                throw new FormatException("newFonttable war NULL");
            }

            // Same lazy "}}" match as GetFonttable, so only the first font table is replaced.
            return Regex.Replace(rtf, @"\{\\fonttbl.*?\}\}", newFonttable);
        }
        /// <summary>
        /// Erweitert F+Schriftarten der angegebenen Font-Tabelle um griechische Versionen
        /// </summary>
        /// <param name="fonttableRTF"></param>
        /// <returns></returns>
        public static string AddGreekFontVarianten(string fonttableRTF)
        {
            if (!fonttableRTF.StartsWith(@"{\fonttbl"))
            {
                throw new FormatException("newFonttable war NULL");
            }
            var zw = Regex.Matches(fonttableRTF.Replace(@"{\fonttbl", "").ReplaceLast("}", ""), @"{.*?}");
            var orginalCollection = new List<string>();
            var greekCollection = new List<string>();


            // The Greek copies get font numbers starting at the number of original entries,
            // assuming the originals are numbered 0 to count-1. Example: three entries f0 to f2
            // gain Greek copies f3 to f5 with charset 161 and " Greek" appended to the name.
            var counter = (int)zw.Count;

            foreach (var match in zw)
            {
                orginalCollection.Add(((Match)match).Value);
                var newString = ((Match)match).Value;
                int pos1 = newString.IndexOf(" ");
                if (newString.IndexOf(@"fcharset") < 0)
                {
                    // An entry without a charset gets charset 161 inserted right before the first
                    // space.
                    newString = newString.Insert(pos1, @"\fcharset161");
                }
                else
                {
                    newString = Regex.Replace(newString, @"\\fcharset\d+", @"\fcharset161");
                }

                newString = Regex.Replace(newString, @"\\f\d+", @"\f" + counter.ToString());
                counter++;
                int pos2 = newString.IndexOf(";");
                newString = newString.Insert(pos2, " Greek");
                greekCollection.Add(newString);
            }
            orginalCollection.AddRange(greekCollection);
            return @"{\fonttbl" + string.Join("", orginalCollection) + "}";
        }

        /// <summary>
        /// Gibt den Index in der Liste der Fonts zurück, die in der FOnttabelle angegeben sind
        /// </summary>
        /// <param name="fonttable"></param>
        /// <param name="laf"></param>
        /// <returns></returns>
        public static int GetUnknownFontIndex(string fonttable, List<string> laf)
        {
            if (fonttable.IndexOf(@"{\fonttbl") < 0)
            {
                throw new FormatException("string beinhaltet keine Font-Tabelle");
            }

            var matchesObj = Regex.Matches(fonttable, @"\{.*?\}");

            Trace.WriteLine("======== Suche unbekannter Font-Index");
            Trace.WriteLine("======== Matches in Fonttabelle:");
            for (int i = 0; i < matchesObj.Count; i++)
            {
                var match = matchesObj[i];
                var zw = match.Value;
                int pos1 = zw.IndexOf(" ");
                int pos2 = zw.IndexOf(";");
                var fontString = zw.Substring(pos1 + 1, pos2 - pos1 - 1);
                Trace.WriteLine("========     " + fontString);

                Trace.WriteLine($"======== Prüfe {fontString} in { String.Join(", ", laf)} ?");
                // Returns the index of the first table entry whose name is not in laf; unlike
                // TextPossesUnknownFont, no Greek variants are added here.
                if (!laf.Contains(fontString))
                {
                    return i;
                }

            }

            return -1;
        }


        /// <summary>
        /// Gibt den unbekannten Font aus einer Liste der möglichen Fonts, die im Text eingebaut sind
        /// zurück
        /// </summary>
        /// <param name="fonts">Liste der Fonts</param>
        /// <param name="verfügbareFonts">Liste, die alle bekannten Fonts beinhaltet</param>
        /// <returns>null, wenn alle Fonts in der zweiten Liste enthalten sind, ansonsten den ersten Font, der nicht Bestandteil enthalten ist</returns>
        public static string GetUnknownFont(IEnumerable<string> fonts, ICollection<string> verfügbareFonts)
        {
            // An empty sequence is rejected; null is returned only when all fonts are known.
            if (fonts.Count() <= 0)
            {
                throw new ArgumentException("fonts war leer");
            }

            foreach (var font in fonts)
            {
                if (!verfügbareFonts.Contains(font))
                {
                    return font;
                }
            }
            return null;
        }


        /// <summary>
        /// Extrahiert den angebenen Farbwerte - Teil im RTF-Text
        /// </summary>
        /// <param name="rtf">RTF-Text</param>
        /// <returns>Zeichenkette mit den Farbwerte</returns>
        public static string GetColortable(string rtf)
        {
            if (!IsRichText(rtf))
            {
                throw new FormatException("Text war nicht im RTF-Format");
            }

            if (rtf.IndexOf(@"{\colortbl") < 0)
            {
                throw new FormatException("string beinhaltet keine Color-Tabelle");
            }

            // The lazy match ends at the first "}", which closes the colour table.
            return Regex.Match(rtf, @"\{\\colortbl.*?\}").Value;
        }

        /// <summary>
        /// Extrahiert die verwendeten Farben aus der angeben RTF-Zeichenkette
        /// </summary>
        /// <param name="rtf">RTF-Zeichenkette</param>
        /// <returns>Liste von System.Drawing.Color</returns>
        public static List<System.Drawing.Color> GetColors(string rtf)
        {
            if (!IsRichText(rtf))
            {
                throw new FormatException("Text war nicht im RTF-Format");
            }

            if (rtf.IndexOf(@"{\colortbl") < 0)
            {
                throw new FormatException("string beinhaltet keine Color-Tabelle");
            }

            string zw = Regex.Match(rtf, @"\{\\colortbl.*?\}").Value;
            // Removing "{\colortbl;" drops the leading empty default entry. The first ";}" removed
            // is the table end, so the items are then the colour entries.
            zw = zw.Replace(" ", "").Replace(@"{\colortbl;", "").Replace(@";}", "");

            List<System.Drawing.Color> rückgabe = new List<System.Drawing.Color>();

            var colorArray = zw.Split(';');
            foreach (var item in colorArray)
            {
                // Takes the first three numbers of each entry as red, green and blue; an entry
                // with fewer than three numbers throws.
                var matchx = Regex.Matches(item, @"\d{1,3}");
                var consoleColor = Convert.ToInt32(matchx[0].Value);
                var consoleColor2 = Convert.ToInt32(matchx[1].Value);
                var consoleColor3 = Convert.ToInt32(matchx[2].Value);
                rückgabe.Add(System.Drawing.Color.FromArgb(255, consoleColor, consoleColor2, consoleColor3));

            }



            return rückgabe;
        }

        /// <summary>
        /// Wandelt eine Liste von System.Drawing.Color in eine Color-Tab. um
        /// </summary>
        /// <param name="colors"></param>
        /// <returns></returns>
        public static string ColorsToColortable(List<System.Drawing.Color> colors)
        {
            if (colors == null)
            {
                throw new NullReferenceException("colors war NULL");
            }

            if (colors.Count == 0)
            {
                // An empty list is filled in place with black, so the caller's list is changed.
                colors.Add(System.Drawing.Color.Black);
            }
            StringBuilder sb = new StringBuilder();
            // The semicolon after the keyword leaves entry 0 empty, the RTF default colour; the
            // given colours get indices 1 and up.
            sb.Append(@"{\colortbl;");
            foreach (var item in colors)
            {
                sb.AppendFormat(@"\red{0}\green{1}\blue{2};", item.R, item.G, item.B);
            }
            sb.Append(@"}");

            return sb.ToString();
        }

        /// <summary>
        /// Ersetzt die Color-Tabelle im RTF-Text durch eine andere Farbtabelle
        /// </summary>
        /// <param name="rtf">RTF-Zeichenkette</param>
        /// <param name="newColortable">Colortabelle Zeichenkette</param>
        /// <returns>Color-Tabelle als Zeichenkette</returns>
        public static string ReplaceColortable(string rtf, string newColortable)
        {
            if (!IsRichText(rtf))
            {
                throw new FormatException("Text war nicht im RTF-Format");
            }

            if (!newColortable.StartsWith(@"{\colortbl"))
            {
                throw new FormatException("newColortable war NULL");
            }

            // The unescaped "{" and "}" are read as literal braces by .NET because they do not
            // form a quantifier.
            return Regex.Replace(rtf, @"{\\colortbl.*?}", newColortable);
        }





    }

    public class GKlammer
    {
        public int LeftIndex { get; set; }
        public int RightIndex { get; set; }

        public GKlammer()
        { }

        /// <summary>
        /// A pair must not have its left index after its right index.
        /// </summary>
        public GKlammer(int lindex, int rindex)
        {
            if (lindex > rindex)
            {
                throw new ArgumentException("Wrong Index Parameter");
            }

            LeftIndex = lindex;
            RightIndex = rindex;
        }
        /// <summary>
        /// A right index of -1 marks a pair whose closing brace is not yet known.
        /// </summary>
        public GKlammer(int lindex)
        {
            LeftIndex = lindex;
            RightIndex = -1;
        }
    }
}

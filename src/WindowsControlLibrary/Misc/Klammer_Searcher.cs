/*
 * KlammerSearcher rebuilds an RTF string: it pairs the braces of the font table, reads each font's
 * name, and marks every font number whose name is not in the list of available fonts. It then
 * writes a new font table where those entries use a given font name, forces \viewkind4, and
 * rewrites the \fN and \fsN control words of the body so that marked fonts get a given size. The
 * steps share state through fields: fontTabelle, unkownFontListIndex, the two body dictionaries,
 * IndexViewKind and the output builder. Each step needs the results of the steps before it, so
 * they have to run in order. SucheToolkit is a separate static helper. It splits a user search
 * string into words, quoted phrases and negated terms and turns them into an SQL condition built
 * from LIKE or = comparisons over a list of field names.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WindowsControlLibrary.Misc;
using V0603.misc;

namespace WindowsControlLibrary.Misc {
    /// <summary>
    /// Runs as a sequence of steps that pass results through fields. ExtractFontTableInfo fills
    /// fontTabelle, and ExistAnUnkownFont reads it to fill unkownFontListIndex. That list then
    /// decides every replacement made in AddFontInfoAndRepair and SetTheFontSize. None of the
    /// methods here clears these collections, so one instance carries its entries over from one run
    /// to the next.
    /// </summary>
    public class KlammerSearcher {

        /// <summary>
        /// Output builder. PrepareFirstText appends to this field directly. The later steps take a
        /// parameter with the same name, which hides the field, so they write to whatever builder
        /// the caller passes in.
        /// </summary>
        private StringBuilder richtigeRTF = new StringBuilder();
        /// <summary>
        /// Font number to font name as read from the font table. ExtractFontTableInfo fills it,
        /// keyed by the number after "{\f" or, if that is missing, by the entry's running position.
        /// </summary>
        private Dictionary<int, int> fontIndexes = new Dictionary<int, int>();
        private Dictionary<int, string> fontTabelle = new Dictionary<int, string>();
        /// <summary>
        /// Each \fN control word found in the body after \viewkind4, mapped to N. LeftIndex is the
        /// backslash's position in the source string, and RightIndex is the first position after
        /// the last digit.
        /// </summary>
        private Dictionary<GKlammer, int> f_IndexesInBody = new Dictionary<GKlammer, int>();
        /// <summary>
        /// Same layout as the font map, but for \fsN size control words, mapped to the size number
        /// N.
        /// </summary>
        private Dictionary<GKlammer, int> fs_IndexesInBody = new Dictionary<GKlammer, int>();

        private List<GKlammer> fontSizeIndexes = new List<GKlammer>();
        /// <summary>
        /// Names of the available fonts, set through ListAvailableFonts and possibly extended by
        /// AddGreekFonts. Font names are checked against it by exact string comparison and word by
        /// word.
        /// </summary>
        private List<string> laf = new List<string>();
        /// <summary>
        /// Font numbers (fontTabelle keys) whose names are not exactly in laf. It is filled only by
        /// ExistAnUnkownFont.
        /// </summary>
        private List<int> unkownFontListIndex = new List<int>();


        private bool repairJust4FalscheFonts;

        private int lastLIndex;
        private int lastRIndex;
        private int rightKlammerCount;
        private int leftKlammerCount;
        /// <summary>
        /// Word suffix that marks a Greek variant of a font name, both in laf and in the font
        /// table.
        /// </summary>
        private const string GreekFont = "Greek";
        /// <summary>
        /// Holds two different positions. After AddFontInfoAndRepair it is the output length at the
        /// end of the new font table. SetTheFontSize then overwrites it with the source index just
        /// past "\viewkind4", and ExtractFontBodyDictAndFontSizeBodyDict starts its scan there.
        /// </summary>
        private int indexViewKind = 0;


        /// <summary>
        /// -1 means no brace has been recorded yet by Search4LeftKlammernInBetween or
        /// Search4RightKlammernInBetween.
        /// </summary>
        public KlammerSearcher() {
            lastLIndex = -1;
            lastRIndex = -1;
        }
        public bool RepairJust4FalscheFonts {
            set { repairJust4FalscheFonts = value; }
        }
        public int IndexViewKind {
            get => indexViewKind;
            set => indexViewKind = value;
        }
        public int RightKlammerCount {
            get => rightKlammerCount;
            set => rightKlammerCount = value;
        }
        public int LeftKlammerCount {
            get => leftKlammerCount;
            set => leftKlammerCount = value;
        }
        public int LastLeftIndexFounded {
            get => lastLIndex;
            set => lastLIndex = value;
        }
        public int LastRightIndexFounded {
            get => lastRIndex;
            set => lastRIndex = value;
        }
        public StringBuilder RichtigeRTF {
            get => richtigeRTF;
            set => richtigeRTF = value;
        }
        public List<GKlammer> FontSizeIndexes {
            get => fontSizeIndexes;
            set => fontSizeIndexes = value;
        }
        public Dictionary<int, string> FontTabelle => fontTabelle;
        public Dictionary<int, int> FontIndexes {
            get => fontIndexes;
            set => fontIndexes = value;
        }
        public Dictionary<GKlammer, int> FontIndexesInBody {
            get => f_IndexesInBody;
            set => f_IndexesInBody = value;
        }
        public Dictionary<GKlammer, int> FontSizeIndexesInBody {
            get => fs_IndexesInBody;
            set => fs_IndexesInBody = value;
        }
        public List<string> ListAvailableFonts {
            set => laf = value;
        }
        /// <summary>
        /// Adds a "&lt;name&gt; Greek" variant for each available font, so that Greek-suffixed
        /// names in the table can be recognised. A list with zero or one entry is left unchanged.
        /// Example: ["Arial", "Tahoma"] becomes ["Arial", "Tahoma", "Arial Greek", "Tahoma Greek"].
        /// </summary>
        public void AddGreekFonts() {
            if(laf.Count > 1) {
                // i holds the count from before the loop, so the variants appended during the loop
                // are not visited again and the loop ends after the original entries.
                for(int i = laf.Count, j = 0 ; j < i ; j++) {
                    laf.Add(laf[j] + " " + GreekFont);
                }
            }
        }
        /// <summary>
        /// Pairs braces starting at a '{' (normally the one opening the font table). lgk[0] is that
        /// outer group, and its RightIndex is set once a "}}" is reached. The entries after it are
        /// the inner groups, in source order. Counters are reset on each call. Example: for
        /// "{\fonttbl{\f0 A;}{\f1 B;}}" the result is [table, f0 group, f1 group].
        /// </summary>
        public List<GKlammer> findAllKlammernPairs(int firstLeftgKlammerIndex, string  WrongRtf) {
            List<GKlammer> lgk = new List<GKlammer>();

            int rightIndex = -1;
            // The scan for '}' stops four characters before the end of the string.
            int lastIndex = (WrongRtf.Length - 4);

            var fgkp = new GKlammer(firstLeftgKlammerIndex);
            lgk.Add(fgkp);

            bool done = false;
            RightKlammerCount = 0;
            LeftKlammerCount = 0;
            bool leftKlammerinBetween;

            // Scratch pair that only tracks the current right brace. Its initial LeftIndex of -2
            // is never used as a result.
            var gkp = new GKlammer(-2, -1);

            // Separate instance used only for its LastLeftIndexFounded. This keeps the brace
            // search from changing this object's own LastLeftIndexFounded.
            var ks = new KlammerSearcher();

            int anfang = firstLeftgKlammerIndex;

            List<int> leftKlammerIndexes = new List<int>();

            do {
                int i;  // sucht ganz links nach der naechsten RightKlammer
                // Finds the next '}' at or after anfang. That brace closes the innermost group
                // that begins before it.
                for(i = anfang ; i < lastIndex ; ++i) {
                    if(WrongRtf[i] == '}') {
                        rightIndex = i;
                        gkp.RightIndex = rightIndex;
                        RightKlammerCount++;
                        break;
                    }
                }
                //die letzte of RightKlammer if the Between First Left und LastRight
                if(WrongRtf[gkp.RightIndex + 1] == '}') {
                    done = true;
                    lgk[0].RightIndex = gkp.RightIndex + 1;

                }
                do {
                    leftKlammerinBetween = false;

                    // Looks for a '{' strictly between anfang and the found '}'. For the first
                    // entry, anfang is the table's own '{', so this finds the entry's opening
                    // brace.
                    if(ks.Search4LeftKlammernInBetween(WrongRtf, anfang, gkp.RightIndex)) {
                        // if LeftKlammer FOUNDED
                        leftKlammerIndexes.Add(ks.LastLeftIndexFounded);

                        var newGkp = new GKlammer(ks.LastLeftIndexFounded, gkp.RightIndex);
                        lgk.Add(newGkp);
                        // After recording a pair, anfang moves just past its '}', which is
                        // normally the next entry's '{'. gkp.RightIndex is set to the found left
                        // index, which lies before anfang, so the repeated search finds nothing.
                        gkp.RightIndex = gkp.RightIndex + 1;
                        anfang = gkp.RightIndex;
                        gkp.RightIndex = ks.LastLeftIndexFounded;
                        leftKlammerinBetween = true;
                        LeftKlammerCount++;
                    } else {
                        // With more than one '}' seen, anfang sits on the entry's own '{', and no
                        // '{' is found inside. The pair (anfang, '}') is recorded directly. On the
                        // first entry RightKlammerCount is 1, so this branch adds nothing there.
                        if(RightKlammerCount > 1) {
                            var newGkp = new GKlammer(anfang, gkp.RightIndex);
                            lgk.Add(newGkp);
                            gkp.RightIndex = gkp.RightIndex + 1;
                            anfang = gkp.RightIndex;
                        }
                    }
                } while(leftKlammerinBetween);

            } while(!done);
            return lgk;

        }
        /// <summary>
        /// Copies everything before the font table's '{' into RichtigeRTF and opens a fresh
        /// "{\fonttbl". A null or empty source returns the builder untouched. lgk must come from
        /// findAllKlammernPairs, since lgk[0].LeftIndex marks the table start.
        /// </summary>
        public StringBuilder PrepareFirstText(List<GKlammer> lgk, string wrtf) {
            if(string.IsNullOrEmpty(wrtf)) return RichtigeRTF;

            for(int i = 0 ; i < lgk[0].LeftIndex ; i++) {
                richtigeRTF.Append(wrtf[i]);
            }
            richtigeRTF.Append(@"{\fonttbl");

            return RichtigeRTF;
        }
        /// <summary>
        /// Writes nr - 1 table entries that all use FontInfo[0] with charset 0, numbered \f0
        /// upward. Example: nr 3 gives {\f0\fnil\fcharset0 X;}{\f1\fnil\fcharset0 X;}. nr must be
        /// at least 1, or the array size is negative.
        /// </summary>
        public StringBuilder AddFontInfo(StringBuilder richtigeRTF, int nr, string[] FontInfo) {
            StringBuilder[] sb = new StringBuilder[nr - 1];
            for(int i = 0 ; i < nr - 1 ; i++) {
                sb[i] = new StringBuilder().Append(@"\f").Append(i).Append(@"\fnil\fcharset0 ").Append(FontInfo[0]).Append(@";");
                richtigeRTF.Append("{").Append(sb[i]).Append("}");
            }
            return richtigeRTF;
        }
        /// <summary>
        /// Rebuilds the font table entry by entry. Fonts marked unknown are replaced by
        /// FontInfo[0], and all other entries are copied character by character from the source.
        /// Entry position i is compared with the font numbers in unkownFontListIndex, so this
        /// relies on the table listing \f0, \f1 ... in that order.
        /// </summary>
        public StringBuilder AddFontInfoAndRepair(StringBuilder richtigeRTF, string WRTF, List<GKlammer> lgk, string[] FontInfo) {
            int size = lgk.Count;
            StringBuilder[] sb = new StringBuilder[size - 1];
            const string GreekFont = "Greek";
            for(int i = 0 ; i < size - 1 ; i++) {
                bool test = false;
                bool greekTest = false;
                // Checks whether entry i is one of the unknown font numbers. It also notes whether
                // the original name (looked up in fontTabelle by that number) contains "Greek".
                foreach(int x in unkownFontListIndex) {
                    if(i == x) {
                        test = true;
                        if(fontTabelle[x].IndexOf(GreekFont) is not -1) {
                            greekTest = true;
                        }
                        break;
                    }
                }
                if(test) {
                    if(greekTest) {
                        // fcharset161 is the RTF Greek character set. The replacement keeps the
                        // Greek marker through AppendSpace_L, so a Greek entry stays Greek under
                        // the new font name.
                        sb[i] = new StringBuilder()
                               .Append(@"\f").Append(i).Append(@"\fnil\fprq2\fcharset161 ").Append(FontInfo[0]).AppendSpace_L(GreekFont)
                               .Append(@";");
                        richtigeRTF.Append("{").Append(sb[i]).Append("}");
                    } else {
                        sb[i] = new StringBuilder().Append(@"\f").Append(i).Append(@"\fnil\fcharset0 ").Append(FontInfo[0]).Append(@";");
                        richtigeRTF.Append("{").Append(sb[i]).Append("}");
                    }

                } else {
                    // lgk[i + 1] is used because lgk[0] is the whole table. Both ends are
                    // inclusive, so the entry's own braces are copied along with it.
                    for(int j = lgk[i + 1].LeftIndex ; j <= lgk[i + 1].RightIndex ; j++) {
                        richtigeRTF.Append((char)WRTF[j]);
                    }
                }
            }
            // Records where the new font table ends in the output. SetTheFontSize later overwrites
            // this value.
            IndexViewKind = richtigeRTF.Length;
            return richtigeRTF;
        }
        /// <summary>
        /// Copies wrtf from start up to "\viewkind" and then writes "\viewkind4", the RTF normal
        /// view. The digit that followed \viewkind in the source is not copied. If the source has
        /// no \viewkind, nothing is appended.
        /// </summary>
        public StringBuilder SetRTFAsNormalView(StringBuilder richtigeRTF, int start, string wrtf) {
            var index = wrtf.IndexOf(@"\viewkind");
            if(index is not -1) {
                for(int i = start ; i < index ; i++) {
                    richtigeRTF.Append(wrtf[i]);
                }
                richtigeRTF.Append(@"\viewkind4");
            }
            return richtigeRTF;
        }
        /// <summary>
        /// Copies the body after \viewkind4 while inserting or replacing \fs control words. Any
        /// font listed in unkownFontListIndex gets size fontInfo[1]. A known font with no size
        /// directly after it gets the previous size repeated. The outer loop walks the fonts in the
        /// body; the inner loop walks the sizes, skipping those already used by earlier fonts.
        /// Where each font ends relative to the next size word decides which of three cases
        /// applies.
        /// </summary>
        public StringBuilder SetTheFontSize(StringBuilder richtigeRTF, string wrtf, string[] fontInfo, int endIndexFontTabelle) {
            var fs = fontInfo[1];
            // 10 is the length of "\viewkind4", so init points just past it in the source.
            int init = wrtf.IndexOf(@"\viewkind4") + 10;
            IndexViewKind = init;

            ExtractFontBodyDictAndFontSizeBodyDict(richtigeRTF, wrtf, endIndexFontTabelle);

            int FontGlobalCounter = 0;
            int FontBodyCounter = 0;
            int SizeInFont = 0;

            foreach(var fontIndexByBody in FontIndexesInBody) {
                int sizeReadFontsInBody = 0;
                int fSize = 0;
                int fsIndexesInBodyCount = 0;
                foreach(var sizeIndexByBody in FontSizeIndexesInBody) {
                    // FontBodyCounter counts size entries already used by earlier fonts, and those
                    // are skipped so each size word is handled once.
                    if(sizeReadFontsInBody < FontBodyCounter) {
                        sizeReadFontsInBody++;
                        continue;
                    }
                    // The size word starts before this font word ends. The code copies up to and
                    // including the size word's backslash. If the font seen before this one is
                    // unknown, it writes "fs" plus the new size and resumes after the old digits.
                    // Otherwise it resumes at the 'f' so the original size is copied later.
                    if(fontIndexByBody.Key.RightIndex > sizeIndexByBody.Key.LeftIndex) {
                        for(int i = init ; i <= sizeIndexByBody.Key.LeftIndex ; i++)
                            richtigeRTF.Append((char)wrtf[i]);
                        // FontGlobalCounter - 1 selects the font entry before the current one,
                        // which is the font in effect where this size word appears.
                        var fIndex_val = FontIndexesInBody.ValueByElementIndex(FontGlobalCounter - 1);
                        foreach(var uff_index in unkownFontListIndex) {
                            if(fIndex_val == uff_index) {
                                richtigeRTF.Append("fs").Append(fs);
                                fSize++;
                                break;
                            }
                        }
                        init = fSize > 0 ? sizeIndexByBody.Key.RightIndex : sizeIndexByBody.Key.LeftIndex + 1;
                        fsIndexesInBodyCount++;
                    } else if(fontIndexByBody.Key.RightIndex < sizeIndexByBody.Key.LeftIndex) {
                        for(int i = init ; i <= fontIndexByBody.Key.RightIndex - 1 ; i++)
                            richtigeRTF.Append((char)wrtf[i]);

                        int sizeIndex = FontSizeIndexesInBody.ValueByElementIndex(FontBodyCounter - 1);

                        bool test = false;
                        foreach(var uff_index in unkownFontListIndex) {
                            if(fontIndexByBody.Value == uff_index) {
                                richtigeRTF.Append(@"\fs").Append(fs);
                                test = true;
                                break;
                            }
                        }
                        if(!test)
                            richtigeRTF.Append(@"\fs").Append(sizeIndex);
                        init = fontIndexByBody.Key.RightIndex;
                        SizeInFont++;
                        break;
                    } else {
                        for(int i = init ; i <= fontIndexByBody.Key.LeftIndex ; i++) {
                            richtigeRTF.Append((char)wrtf[i]);
                        }
                        bool flag = false;
                        foreach(var fuf in unkownFontListIndex) {
                            if(fontIndexByBody.Value == fuf) {
                                richtigeRTF.Append("f").Append(fontIndexByBody.Value).Append(@"\fs").Append(fs);
                                flag = true;
                                break;
                            }
                        }
                        if(!flag) {
                            for(int i = fontIndexByBody.Key.LeftIndex + 1 ; i <= sizeIndexByBody.Key.RightIndex ; i++)
                                richtigeRTF.Append((char)wrtf[i]);
                        }
                        // The replaced case resumes at the first character after the old digits.
                        // The copied case already appended that character, so it resumes one
                        // position later.
                        init = flag ? sizeIndexByBody.Key.RightIndex : sizeIndexByBody.Key.RightIndex + 1;
                        FontBodyCounter++;
                        // Advances past this font's size word and also past any size words the
                        // first case handled for this font. Those words must not be matched again
                        // by the next font.
                        FontBodyCounter += fsIndexesInBodyCount;
                        break;
                    }
                }
                FontGlobalCounter++;
            }
            return richtigeRTF;
        }
        /// <summary>
        /// Scans the source from IndexViewKind for every "\f". It records \fN words in
        /// FontIndexesInBody and \fsN words in FontSizeIndexesInBody. Other control words starting
        /// with \f but not followed by a digit or by "s" plus a digit are skipped.
        /// </summary>
        private void ExtractFontBodyDictAndFontSizeBodyDict(StringBuilder richtigeRTF, string wrtf, int endIndexFontTabelle) {
            int init = IndexViewKind;
            const string pattern = @"\\f";
            // Match positions are relative to this substring, so init is added to turn them back
            // into positions in wrtf.
            var wrtfsubString = wrtf.CloneBetweenIndexes(init, wrtf.Length - 1);
            foreach(var m in Regex.Matches(wrtfsubString, pattern)) {
                // n is the character right after "\f". A digit there means a font word.
                int n = ((Match)m).Index + 2;
                if(Char.IsDigit(wrtfsubString[n])) {
                    int fleft = ((Match)m).Index + init;
                    int fNumber = 0;
                    while(Char.IsDigit(wrtfsubString[n])) {
                        fNumber = fNumber * 10 + (wrtfsubString[n] - '0');
                        n++;
                    }
                    // RightIndex is the position of the first non-digit after the number. Example:
                    // "\f12 " at offset p gives the pair (p, p + 4) with value 12.
                    GKlammer fgk = new GKlammer(fleft, init + n);
                    FontIndexesInBody.Add(fgk, fNumber);
                } else {
                    // A non-digit after "\f" may still be "\fs" followed by a digit, which is a
                    // size word.
                    if(Object.Equals(wrtfsubString[((Match)m).Index], '\\') &&
                      Object.Equals(wrtfsubString[((Match)m).Index + 1], 'f') &&
                      Object.Equals(wrtfsubString[((Match)m).Index + 2], 's') &&
                      Char.IsDigit(wrtfsubString[((Match)m).Index + 3])) {
                        int fgkLeft = ((Match)m).Index + init;
                        // n moves from the 's' to the first digit of the size.
                        n++;
                        int fsSize = 0;
                        while(Char.IsDigit(wrtfsubString[n])) {
                            fsSize = fsSize * 10 + (wrtfsubString[n] - '0');
                            n++;
                        }
                        var fs_gk = new GKlammer(fgkLeft, init + n);
                        FontSizeIndexesInBody.Add(fs_gk, fsSize);
                    }
                }
            }
        }
        /// <summary>
        /// Appends the remaining source after the last recorded size word. A trailing "\n" or
        /// "\r\n" at the very end of wrtf is left out.
        /// </summary>
        public StringBuilder FillAllOtherText(StringBuilder richtigeRTF, string wrtf) {
            // The start point is taken from the last entry of FontSizeIndexesInBody by position.
            // This step therefore comes after SetTheFontSize has filled that dictionary.
            var res = FontSizeIndexesInBody.KeyByElementIndex(FontSizeIndexesInBody.Count > 0 ? FontSizeIndexesInBody.Count - 1 : 0).RightIndex;
            int lastIndex = wrtf.Length - 1;
            if(wrtf[wrtf.Length - 1].Equals('\n')) {
                lastIndex--;
                if(wrtf[wrtf.Length - 2].Equals('\r')) {
                    lastIndex--;
                }
            }
            for(int i = res + 1 ; i <= lastIndex ; i++) {
                richtigeRTF.Append((char)wrtf[i]);
            }
            return richtigeRTF;
        }

        /// <summary>
        /// Reads decimal digits starting two characters after init and stops at the first
        /// non-digit. Example: init pointing at the backslash of "{\f12\fnil" yields 12. An empty
        /// or whitespace string returns -1.
        /// </summary>
        public int extractNumberFromString(string s, int init) {
            if(s.IsEmptyOrWhitespace()) return -1;
            int res = 0;
            for(int i = init + 2 ; Char.IsNumber(s[i]) ; i++) {
                res = res * 10 + (s[i] - '0');
            }
            return res;
        }

        /// <summary>
        /// Returns the first '{' strictly between init and rightLimit (both excluded) and stores
        /// its index in LastLeftIndexFounded. When false is returned, the stored index is left
        /// unchanged.
        /// </summary>
        public bool Search4LeftKlammernInBetween(string wrtf, int init, int rightLimit) {
            for(int i = init + 1 ; i < rightLimit ; i++) {
                if(wrtf[i] == '{') {
                    LastLeftIndexFounded = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Mirror of the '{' search for '}', storing the index in LastRightIndexFounded.
        /// </summary>
        public bool Search4RightKlammernInBetween(string wrtf, int init, int rightLimit) {
            for(int i = init + 1 ; i < rightLimit ; i++) {
                if(wrtf[i] == '}') {
                    LastRightIndexFounded = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads font names from the pairs found by findAllKlammernPairs. Only groups whose '}'
        /// directly follows a ';' are treated as font entries, which leaves out the outer table
        /// group. The name is built from the end backwards, one word at a time, while
        /// CouldBeValidFont says the words gathered so far could be the end of a longer available
        /// font name.
        /// </summary>
        public void ExtractFontTableInfo(List<GKlammer> lgk, string wrtf) {
            int index = 0;
            foreach(var v in lgk) {
                if(wrtf[v.RightIndex - 1].Equals(';')) {
                    StringBuilder sb = new StringBuilder();
                    // Starts before the ';' and walks left toward the entry's '{'. sb collects the
                    // characters back to front, and the InvertOrder result is what gets tested and
                    // stored. If no whitespace is met, no name is stored for that entry.
                    for(int j = v.RightIndex - 2 ; j > v.LeftIndex ; j--) {
                        if(Char.IsWhiteSpace(wrtf[j])) {
                            var isAFonst = new StringBuilder().InvertOrder(sb).ToString();
                            if(CouldBeValidFont(isAFonst)) {
                                sb.Append(wrtf[j]);
                            } else {
                                // Uses the font number after "{\f" when present. Otherwise it uses
                                // the count of names stored so far.
                                var fKey = wrtf[v.LeftIndex + 2].Equals('f') && Char.IsDigit(wrtf[v.LeftIndex + 3]) ? extractNumberFromString(wrtf, v.LeftIndex + 1) : index;
                                foreach(var kvp in fontTabelle) {
                                    if(kvp.Key.Equals(fKey)) {
                                        // A font number that appears twice in the table aborts
                                        // parsing with ArgumentException.
                                        throw new ArgumentException();
                                    }
                                }
                                fontTabelle.Add(fKey, sb.Length > 0 ? new StringBuilder().InvertOrder(sb).ToString() : "");
                                index++;
                                break;
                            }

                        } else {
                            sb.Append(wrtf[j]);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Collects the fontTabelle keys whose names are not exactly in the available list. It
        /// returns true when at least one such key is in unkownFontListIndex.
        /// </summary>
        public bool ExistAnUnkownFont() {
            foreach(var kvp in fontTabelle) {
                if(!IsFontValid(kvp.Value)) {
                    unkownFontListIndex.Add(kvp.Key);
                }
            }
            if(unkownFontListIndex.Count > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Exact, case-sensitive ordinal comparison against every available name.
        /// </summary>
        private bool IsFontValid(string Font) {
            foreach(var str in laf) {
                if(string.Equals(Font, str)) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Tells whether FontName, the trailing words of a table entry read so far, should be
        /// extended by one more word to the left. It returns false once FontName exactly equals a
        /// multi-word available name, so reading stops there. Example with laf ["Times New Roman"]:
        /// "Roman" true, "New Roman" true, "Times New Roman" false. A lone "Arial" with laf
        /// ["Arial"] is false, so one-word names stop after one word.
        /// </summary>
        private bool CouldBeValidFont(string FontName) {
            bool result = false;
            bool isGF = false;
            foreach(var LafEntry in laf) {
                var currentFont = LafEntry.RemoveSpecialCharacters().Split(' ');

                var neu_fn = FontName.RemoveSpecialCharacters().Split(' ');


                // A name ending in "Greek" is compared only with available names that also end in
                // "Greek".
                if(string.Equals(neu_fn[neu_fn.Length - 1], GreekFont)) {
                    isGF = true;
                    if(!string.Equals(currentFont[currentFont.Length - 1], GreekFont)) {
                        continue;
                    }
                }
                if(currentFont.Length is not 0) {
                    if(isGF) {
                        if(neu_fn.Length is 1)
                            return true;
                        var nn = new StringBuilder();
                        for(int i = 0 ; i < neu_fn.Length - 1 ; i++) {
                            nn.Append(neu_fn[i]).AppendSpace();
                        }
                        // Drops the trailing "Greek" and checks the rest the same way. Example:
                        // "Times New Roman Greek" is decided as "Times New Roman". A bare "Greek"
                        // returns true, so reading goes on.
                        return CouldBeValidFont(nn.TrimEnd().ToString());
                    }
                    if(currentFont.Length > 1 && neu_fn.Length > 1) {
                        // With equal word counts, an exact match ends the extension (false). Any
                        // other entry of that length is skipped.
                        if(currentFont.Length == neu_fn.Length) {
                            if(string.Equals(LafEntry, FontName)) {
                                return false;
                            } else {
                                continue;
                            }
                        }

                        int x = neu_fn.Length;
                        var found = false;
                        // Checks that every word of FontName, from the last backwards, appears
                        // somewhere in the available name. x reaches 0 only when all words were
                        // found.
                        foreach(var s1 in neu_fn.Reverse()) {
                            foreach(var s2 in currentFont.Reverse()) {
                                if(string.Equals(s1, s2)) {
                                    found = true;
                                    --x;
                                    break;
                                }
                            }
                            if(!found) break;
                        }
                        if(found && x == 0) {
                            return true;
                        } else { continue; }

                    } else if(neu_fn.Length <= 1) {
                        // A single-word FontName continues only if it equals the last word of a
                        // multi-word available name. Example: "Roman" matches "Times New Roman".
                        foreach(var ch in currentFont.Reverse()) {
                            if(!string.Equals(FontName, ch)) {
                                break;
                            }
                            return currentFont.Length > 1 ? true : false;
                        }

                    }
                }
            }
            return result;
        }
    }


    /// <summary>
    /// Static helper that builds SQL WHERE conditions from a user search string and a set of column
    /// names. It cannot be instantiated.
    /// </summary>
    public sealed class SucheToolkit {


        public const int SuchTimerTimout = 1000;
        /// <summary>
        /// Condition that is always true. It is returned when the search string holds nothing but
        /// spaces, '*' and '?', or yields no words.
        /// </summary>
        private const string DefaultReturn = "(1=1)";



        /// <summary>
        /// no ctories.
        /// </summary>
        private SucheToolkit() {
        }


        /// <summary>
        /// With Exakt the comparison is anchored at the start: LIKE 'val%'. Otherwise, if val has
        /// no '_' after another non-backslash character (the converted '?'), it matches anywhere:
        /// LIKE '%val%'. With such a '_' it is anchored at the end: LIKE '%val'. Apart from the
        /// last case, '%' characters are removed from val.
        /// </summary>
        private static string GetCompString(string Field, string Val, bool Exakt) {
            if(Exakt) return Field + " LIKE '" + Val.Replace("%", "") + "%'";
            if(!Regex.IsMatch(Val, @"[^\\]_")) {
                return Field + " LIKE '%" + Val.Replace("%", "") + "%'";
            }
            return Field + " LIKE '%" + Val + "'";
        }
        /// <summary>
        /// Word prefixed with '+': a LIKE with the word as written and '+' characters removed, with
        /// no added wildcards. Exakt2 is not read.
        /// </summary>
        private static string GetCompString2(string Field2, string Val2, bool Exakt2) {
            return Field2 + " LIKE '" + Val2.Replace("+", "") + "'";
        }
        public static string GetSuchString(string[] Suchfelder, string Suchzeichenfolge) {
            return GetSuchString(Suchfelder, Suchzeichenfolge, true);
        }
        /// <summary>
        /// Joins the words. With UndVerknüpfung each word becomes "(...)" and the words are joined
        /// by AND. Without it each word is wrapped in spaces and the words are joined by OR. Within
        /// one word, each field's comparison is joined by " OR ".
        /// </summary>
        private static string GetSuchString(string[] Suchfelder, List<string> Suchwörter, bool UndVerknüpfung) {
            string r = "";
            foreach(string w in Suchwörter) {
                if(UndVerknüpfung) r += "("; else r += " ";
                foreach(string f in Suchfelder) {
                    if(w[0] == '+')
                        r += GetCompString2(f, w.Substring(1), true);
                    else {
                        r += GetCompString(f, w, false);
                        // Also searches the transcribed spelling. Example: "Müller" on Name gives
                        // "(Name LIKE '%Müller%' OR Name LIKE '%Mueller%')".
                        string wu = w.Replace("ä", "ae").Replace("ö", "oe").Replace("ü", "ue").Replace("ß", "ss");
                        if(wu != w) r += " OR " + GetCompString(f, wu, false);
                    }
                    // The last field and the last word are detected by reference, which decides
                    // where no separator follows.
                    if(!ReferenceEquals(f, Suchfelder[Suchfelder.Length - 1])) r += " OR ";
                }
                if(UndVerknüpfung) r += ")"; else r += " ";
                if(!ReferenceEquals(w, Suchwörter[Suchwörter.Count - 1])) r += UndVerknüpfung ? "AND" : "OR";
            }
            return r;
        }
        /// <summary>
        /// Main entry. The string is escaped for SQL, split into words, and each word goes either
        /// to the required list or to the excluded list. The result is "(required)AND
        /// NOT(excluded)", with each part left out when its list is empty. Undverknüpfung chooses
        /// AND or OR between required words. Excluded words are always joined by OR inside NOT.
        /// </summary>
        public static string GetSuchString(string[] Suchfelder, string Suchzeichenfolge, bool Undverknüpfung) {
            if(Suchzeichenfolge.Trim(new char[] { ' ', '*', '?' }) == "") return DefaultReturn;
            // The replacement turns each backslash into four backslashes. '_' and '%' are escaped
            // with a backslash so they match literally, and quotes are doubled for the SQL string
            // literal. This runs before '*' and '?' become '%' and '_', so only the user's
            // wildcards stay active.
            Suchzeichenfolge = Suchzeichenfolge.Replace("\\", @"\\\\").Replace("_", "\\_").Replace("%",
                "\\%").Replace("'", "''");
            List<string> sw_und = new List<string>();
            List<string> sw_nicht = new List<string>();
            for(int i = 0 ; i < Suchzeichenfolge.Length ; i++) {
                int l = 0;
                bool neg = false;
                // A leading '-' marks the next word or phrase as excluded. A '-' as the last
                // character is skipped.
                if(Suchzeichenfolge[i] == '-') {
                    if(i >= Suchzeichenfolge.Length - 1) continue;
                    neg = true;
                    i++;
                }
                // A double quote starts a phrase that runs to the next quote or to the end. The
                // closing quote is skipped by i += l plus the loop increment.
                if(Suchzeichenfolge[i] == '"') {
                    i++;
                    for(; i + l < Suchzeichenfolge.Length && Suchzeichenfolge[i + l] != '"' ; l++) { }
                } else {
                    for(; i + l < Suchzeichenfolge.Length && Suchzeichenfolge[i + l] != ' ' ; l++) { }
                    // The wildcard conversion is applied to the whole remaining string. Tokens
                    // after this one, quoted phrases included, therefore also get '*' and '?'
                    // converted.
                    Suchzeichenfolge = Suchzeichenfolge.Replace('*', '%').Replace('?', '_');
                }
                string tmp = Suchzeichenfolge.Substring(i, l);
                if(tmp.Length != 0) {
                    if(neg) sw_nicht.Add(tmp);
                    else sw_und.Add(tmp);
                }
                // Jumps past the token. The loop's ++ then skips the delimiter. Consecutive spaces
                // produce empty tokens, which are dropped.
                i += l;
            }
            if(sw_und.Count == 0 && sw_nicht.Count == 0) return DefaultReturn;
            string toReturn = "";
            // Brackets are added only when both lists are present. Example: "abc -xyz" gives
            // "((...abc...))AND NOT( ... )".
            if(sw_nicht.Count != 0 && sw_und.Count != 0) toReturn += "(";
            toReturn += GetSuchString(Suchfelder, sw_und, Undverknüpfung);
            if(sw_nicht.Count != 0 && sw_und.Count != 0) toReturn += ")AND";
            if(sw_nicht.Count != 0) toReturn += " NOT(" + GetSuchString(Suchfelder, sw_nicht, false) + ")";
            return toReturn;
        }

        public static StringBuilder GetSuchStringBuilder(List<StringBuilder> SuchFelder, string Suchzeichenfolge) {
            return GetSuchStringBuilder(SuchFelder, Suchzeichenfolge, true);
        }

        /// <summary>
        /// A tab count of zero or less falls back to the variant without tabs.
        /// </summary>
        public static StringBuilder GetSuchStringBuilderMitTabs(int NRTABS, List<StringBuilder> SuchFelder, string Suchzeichenfolge) {
            if(NRTABS <= 0) return GetSuchStringBuilder(SuchFelder, Suchzeichenfolge, true);
            return GetSuchStringBuilder(NRTABS, SuchFelder, Suchzeichenfolge, true);
        }
        /// <summary>
        /// Same tokenising as GetSuchString, on StringBuilders. Only the required part uses the
        /// tab-aware joining. The NOT part is built by the variant without tabs.
        /// </summary>
        public static StringBuilder GetSuchStringBuilder(int NR_TABS, List<StringBuilder> SF, string SE, bool Undverknüpfung) {
            if(SE.Trim(new char[] { ' ', '*', '?' }) == "") return new StringBuilder().Append(DefaultReturn);
            SE = SE.Replace("\\", @"\\\\").Replace("_", "\\_").Replace("%",
                "\\%").Replace("'", "''");
            var sw_und = new List<StringBuilder>();
            var sw_nicht = new List<StringBuilder>();
            for(int i = 0 ; i < SE.Length ; i++) {
                int l = 0;
                bool neg = false;
                if(SE[i] == '-') {
                    if(i >= SE.Length - 1) continue;
                    neg = true;
                    i++;
                }
                if(SE[i] == '"') {
                    i++;
                    for(; i + l < SE.Length && SE[i + l] != '"' ; l++) { }
                } else {
                    for(; i + l < SE.Length && SE[i + l] != ' ' ; l++) { }
                    SE = SE.Replace('*', '%').Replace('?', '_');
                }
                StringBuilder tmp = new StringBuilder().Append(SE.Substring(i, l));
                if(tmp.Length > 0) {
                    if(neg) sw_nicht.Add(tmp);
                    else sw_und.Add(tmp);
                }
                i += l;
            }
            if(sw_und.Count == 0 && sw_nicht.Count == 0)
                return new StringBuilder().Append(DefaultReturn);
            var toReturn = new StringBuilder();
            if(sw_nicht.Count != 0 && sw_und.Count != 0) toReturn.Append("(");
            toReturn.Append(GetSuchStringBuilder(NR_TABS, SF, sw_und, Undverknüpfung));
            if(sw_nicht.Count != 0 && sw_und.Count != 0) toReturn.Append(")AND");
            if(sw_nicht.Count != 0) toReturn.Append(" NOT(").Append(GetSuchStringBuilder(SF, sw_nicht, false)).Append(")");
            return toReturn;
        }
        /// <summary>
        /// Appends the comparison of sw against field sf followed by a space. A copy with ä, ö, ü
        /// and ß transcribed is then compared with sw, and the builder comparison decides whether
        /// the variant is also appended with " OR ".
        /// </summary>
        private static void AppendWordAndMakeUmlautVariantIfNecessary(StringBuilder ssb, StringBuilder sf, StringBuilder sw, bool exact) {
            ssb.Append(GetCompStringBuilder(sf.ToString(), sw, exact)).AppendSpace();
            var suchwortunamliert = new StringBuilder().Clone(sw);

            suchwortunamliert.Replace("ä", "ae").Replace("ö", "oe").Replace("ü", "ue").Replace("ß", "ss");
            if(suchwortunamliert != sw) ssb.Append(" OR ").Append(GetCompStringBuilder(sf.ToString(), suchwortunamliert, exact));
        }
        /// <summary>
        /// StringBuilder version of GetSuchString with the same escaping, tokenising and
        /// composition. Non-'+' words are compared through GetCompStringBuilder, so their wildcard
        /// rules differ from GetCompString.
        /// </summary>
        public static StringBuilder GetSuchStringBuilder(List<StringBuilder> SF, string SE, bool Undverknüpfung) {
            if(SE.Trim(new char[] { ' ', '*', '?' }) == "")
                return new StringBuilder().Append(DefaultReturn);
            SE = SE.Replace("\\", @"\\\\").Replace("_", "\\_")
                .Replace("%", "\\%").Replace("'", "''");
            var sw_und = new List<StringBuilder>();
            var sw_nicht = new List<StringBuilder>();
            for(int i = 0 ; i < SE.Length ; i++) {
                int l = 0;
                bool neg = false;
                if(SE[i] == '-') {
                    if(i >= SE.Length - 1) continue;
                    neg = true;
                    i++;
                }
                if(SE[i] == '"') {
                    i++;
                    for(; i + l < SE.Length && SE[i + l] != '"' ; l++) { }
                } else {
                    for(; i + l < SE.Length && SE[i + l] != ' ' ; l++) { }
                    SE = SE.Replace('*', '%').Replace('?', '_');
                }
                StringBuilder tmp = new StringBuilder().Append(SE.Substring(i, l));
                if(tmp.Length != 0) {
                    if(neg) sw_nicht.Add(tmp);
                    else sw_und.Add(tmp);
                }
                i += l;
            }
            if(sw_und.Count == 0 && sw_nicht.Count == 0)
                return new StringBuilder().Append(DefaultReturn);
            var toReturn = new StringBuilder();
            if(sw_nicht.Count != 0 && sw_und.Count != 0) toReturn.Append("(");
            toReturn.Append(GetSuchStringBuilder(SF, sw_und, Undverknüpfung));
            if(sw_nicht.Count != 0 && sw_und.Count != 0) toReturn.Append(")AND");
            if(sw_nicht.Count != 0) toReturn.Append(" NOT(").Append(GetSuchStringBuilder(SF, sw_nicht, false)).Append(")");
            return toReturn;
        }
        /// <summary>
        /// Same joining as the variant without tabs. The opening "(" goes through AppendSpace_R,
        /// and the " OR " between fields goes through AppendQueryLineMitTabs with NR_TABS.
        /// </summary>
        private static StringBuilder GetSuchStringBuilder(int NR_TABS, List<StringBuilder> SF, List<StringBuilder> SW, bool UndVerknüpfung) {
            StringBuilder result = new StringBuilder();

            foreach(var w in SW) {
                if(UndVerknüpfung) result.AppendSpace_R("(");
                else result.AppendSpace();
                foreach(var f in SF) {
                    if(w[0] == '+')
                        result.Append(GetCompStringBuilder(f.ToString(), w.SubString(1), true));
                    else
                        AppendWordAndMakeUmlautVariantIfNecessary(result, f, w, false);
                    if(!ReferenceEquals(f, SF[SF.Count - 1]))
                        result.AppendQueryLineMitTabs(NR_TABS, " OR ");
                }
                if(UndVerknüpfung) result.Append(")");
                else result.AppendSpace();
                if(!ReferenceEquals(w, SW[SW.Count - 1])) result.Append(UndVerknüpfung ? "AND" : "OR");
            }
            return result;
        }
        /// <summary>
        /// Joins required words with AND inside brackets, or excluded words with OR between spaces.
        /// Each word is compared against every field, and the fields are separated by " OR ".
        /// </summary>
        private static StringBuilder GetSuchStringBuilder(List<StringBuilder> SF, List<StringBuilder> SW, bool UndVerknüpfung) {
            StringBuilder result = new StringBuilder();

            foreach(var w in SW) {
                if(UndVerknüpfung) result.Append("(");
                else result.Append(" ");

                foreach(var f in SF) {
                    if(w[0] == '+')
                        result.Append(GetCompStringBuilder(f.ToString(), w.SubString(1), true));
                    else
                        AppendWordAndMakeUmlautVariantIfNecessary(result, f, w, false);

                    if(!ReferenceEquals(f, SF[SF.Count - 1]))
                        result.Append(" OR ");
                }

                if(UndVerknüpfung) result.Append(")");
                else result.Append(" ");

                if(!ReferenceEquals(w, SW[SW.Count - 1]))
                    result.Append(UndVerknüpfung ? "AND" : "OR");
            }
            return result;
        }
        /// <summary>
        /// Exakt ('+' words) produces Field='val' with no wildcards. Otherwise, a word without an
        /// unescaped '%' or '_' matches anywhere: LIKE '%val%'. A word with one is used as written:
        /// LIKE 'val'.
        /// </summary>
        private static StringBuilder GetCompStringBuilder(string Field, StringBuilder Val, bool Exakt) {
            var result = new StringBuilder().Append(Field);
            if(Exakt) return result.Append("='").Append(Val).Append("'");
            // Each pattern needs a character before the wildcard that is not a backslash, so an
            // escaped "\%" does not count. Example: "ab%" counts as a wildcard word, while a
            // wildcard in the first position is not detected and still gets wrapped in '%'.
            if(!Regex.IsMatch(Val.ToString(), @"[^\\]%") && !Regex.IsMatch(Val.ToString(), @"[^\\]_")) {
                return result.Append(" LIKE '%").Append(Val).Append("%'");
            }
            return result.Append(" LIKE '").Append(Val).Append("'");
        }
    }
}

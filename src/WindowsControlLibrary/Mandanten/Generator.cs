/*
 * Runs SQL script files against a database connection by scanning them character by character,
 * splitting statements at semicolons outside quotes and comments, and executing each statement as
 * soon as it is complete. Start_Create first checks that the schema named by the $DATABASE1$
 * variable does not exist yet, while Start_Update skips that check. Both hand their file lists to
 * Parser, which runs the scripts in order through Parser2; after a negative result it runs the
 * cleanup scripts and keeps the original error code. Parser2 collects text in sb and passes it
 * through Add_Phrase into sbSQL or sbJSON; Add_Phrase also handles $...$ directives such as
 * variable substitution, script exit and JSON blocks. JSON blocks are deserialized into
 * strukkyL1/strukkyL2 objects by JSON_Processor and merged into a table by JSON_DbUpdate. The
 * shared field sql_err carries the outcome between all these methods, errors appear in
 * Abort/Retry/Ignore dialogs, and line counts drive the Progress event.
 */
using DatabaseLibrary;
using DatabaseLibrary.JSON;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using UpdateLibrary;

namespace WindowsControlLibrary.Mandanten
    {
    /// <summary>
    /// Parsing state lives in instance fields that Parser2, Add_Phrase, JSON_Processor and
    /// OnProgress share instead of in parameters, so call order matters: Parser2 resets the buffers
    /// when it starts, and Add_Phrase depends on the flags Parser2 leaves behind.
    /// </summary>
    public class Generator
        {
        /// <summary>
        /// Holds the return value of the last nonquery call; statements that start with SELECT
        /// leave it unchanged.
        /// </summary>
        public int res;
        /// <summary>
        /// Outcome code shared by all steps: 0 success, 1 after $EXIT_SCRIPT$, -1 script or SQL
        /// error or user abort, -2 missing $DATABASE1$, -3 schema already exists, -4 unsupported
        /// database type, -6 script file not found. Negative values stop Parser and start the
        /// cleanup scripts.
        /// </summary>
        public int sql_err;
        /// <summary>
        /// Lines read so far. Parser2 increments it without resetting it, so it keeps counting
        /// across files; it feeds both the progress percentage and the line number shown in error
        /// dialogs.
        /// </summary>
        public int line_count;
        /// <summary>
        /// Expected total line count, used as the 100% mark in OnProgress; zero turns the
        /// percentage off.
        /// </summary>
        public int max_lines = 61000;
        /// <summary>
        /// Static, so shared by all instances; set when the user picks Abort in an error dialog.
        /// Nothing in this class reads it.
        /// </summary>
        public static bool Abort = false;
        private DB_Connection dbConn;
        /// <summary>
        /// Variable names mapped to replacement text, set by Start_Create/Start_Update. While
        /// $VAR_ON$ is active, Add_Phrase replaces each key it finds in a fragment; CheckDB reads
        /// the $DATABASE1$ entry.
        /// </summary>
        private SortedList<string, string> prv_sl;
        /// <summary>
        /// Collects the current fragment (code up to a quote or semicolon, or one whole quoted
        /// literal) before Add_Phrase moves it on.
        /// </summary>
        private StringBuilder sb = new StringBuilder(100);
        /// <summary>
        /// Accumulates the flushed fragments of one statement until a semicolon ends it and Parser2
        /// executes it.
        /// </summary>
        private StringBuilder sbSQL = new StringBuilder(100);
        //---------------------------
        private bool bText = false;
        /// <summary>
        /// Toggled by $VAR_ON$/$VAR_OFF$; while it is set, Add_Phrase substitutes prv_sl variables.
        /// Parser2 does not reset it, so it carries over to later files.
        /// </summary>
        private bool bVarScan = false;
        /// <summary>
        /// Quote character that opened the current literal, so the other kind of quote inside the
        /// literal is kept as plain content.
        /// </summary>
        private char txtChr;
        /// <summary>
        /// Text of the current JSON block, handed to JSON_Processor once a $JSON_NEXT$ or
        /// $JSON_END$ line is read.
        /// </summary>
        private StringBuilder sbJSON = new StringBuilder(1000);
        /// <summary>
        /// Set by a JSON begin directive and cleared by $JSON_OFF$ or an end line; while it is set,
        /// text goes to sbJSON instead of sbSQL.
        /// </summary>
        private bool bJSONScan = false;
        //---------------------------
        private int last_percent = 0;
        /// <summary>
        /// Number passed with each file's Parsing event; a $DLL_n$ directive sets it to the digit n
        /// for the files that follow.
        /// </summary>
        private int parser_cnt;

        /// <summary>
        /// Raised by Parser with 0 before the first file, with parser_cnt before each file, and
        /// with 6 after all files succeed.
        /// </summary>
        public event ParserEventHandler Parsing;
        /// <summary>
        /// Raised by OnProgress, either with the EventArgs passed in or, for line progress, with
        /// null arguments.
        /// </summary>
        public event EventHandler Progress;


        //============================================PUBLIC=================================================
        public Generator(DB_Connection dbConnection)
            {
            // Runs the role permission check for code "43" with CRW access on the logged-in user;
            // when no user is set, no check is made.
            if (User.Current != null)
                User.Current.RolePermissionEx("43", RoleAccess.CRW);

            sql_err = 0;
            dbConn = dbConnection;
            }

        /// <summary>
        /// Returns sql_err. A negative CheckDB code comes back without any script having run;
        /// otherwise the result of Parser is returned. Resetting last_percent to 2 makes the first
        /// line-progress event wait until 3%, and parser_cnt restarts at 0 for the first Parsing
        /// event.
        /// </summary>
        public int Start_Create(SortedList<string, string> sl, string[] cleanup_files, string[] files)
            {
            sql_err = 0;
            prv_sl = sl;
            last_percent = 2;
            parser_cnt = 0;

            // CheckDB sets a negative sql_err when $DATABASE1$ is missing, the schema already
            // exists or the database type is not MySQL; scripts run only if it leaves 0.
            CheckDB();

            if (sql_err == 0)
                {
                // Afterwards sql_err holds either the first negative code or the last file's
                // result; 1 means that file ended with $EXIT_SCRIPT$, which counts as success.
                Parser(cleanup_files, files);
                switch (sql_err)
                    {
                    case 0:
                    case 1:
                        break;
                    default:
                        switch (dbConn.getDB_Type) { }
                        break;
                    }

                // The scripts may have switched the database, so the connection is switched back
                // to the current user's database (there is none when no one is logged in).
                if (User.Current != null)
                    dbConn.nonquery("USE `" + User.Current.Datenbankverbindung.Database + "`");
                }

            return sql_err;
            }

        /// <summary>
        /// Same flow as Start_Create without CheckDB, so the scripts run against whatever database
        /// the connection and the scripts themselves select.
        /// </summary>
        public int Start_Update(SortedList<string, string> sl, string[] cleanup_files, string[] files)
            {
            sql_err = 0;
            prv_sl = sl;
            last_percent = 2;
            parser_cnt = 0;

            Parser(cleanup_files, files);
            // Switches back to the logged-in user's database only when its name contains
            // "update_db" and the connection's server is one of a fixed list of hosts; a failing
            // USE is swallowed.
            if (User.Current != null && User.Current.Datenbankverbindung.Database.Contains("update_db"))
                if (dbConn.Server == "127.0.0.1" || dbConn.Server == "localhost" || dbConn.Server == "172.16.2.57" || dbConn.Server == "172.16.2.73")
                    try
                        {
                        dbConn.EnableExceptions();
                        dbConn.nonquery("USE `" + User.Current.Datenbankverbindung.Database + "`");
                        }
                    catch { }
            return sql_err;
            }


        //============================================PRIVATE=================================================
        private DialogResult ShowMessageBox(string msg, string filename)
            {
            // Raises Progress with real EventArgs first, so a listener receives a non-null event
            // before the modal dialog opens.
            OnProgress(new EventArgs());
            // Keeps only the first 1000 characters; for example, a 1500-character message loses
            // its last 500.
            string txt = (msg.Length > 1000 ? msg.Remove(1000, msg.Length - 1000) : msg);
            // $JSON$ is a marker rather than a file name: JSON errors have no line, so only the
            // source kind is appended. With null, nothing is appended.
            if (filename != null && filename == "$JSON$")
                txt += "\r\n\r\nQuelle: JSON-Datei";
            else if (filename != null)
                txt += "\r\n\r\nDatei: " + filename + "\r\nZeile: " + line_count.ToString();

            // The caller decides what Abort, Retry and Ignore mean; only Parser2's statement
            // execution and JSON_Processor act on the result.
            return MessageBox.Show(txt, Sprachtools.S_Fehler, MessageBoxButtons.AbortRetryIgnore);
            }

        /// <summary>
        /// Moves sb into sbSQL, or into sbJSON while a JSON block is open, and clears sb. When
        /// bScan is set and sb holds more than two characters, it first handles the $...$
        /// directives in the text. It returns true only for $EXIT_SCRIPT$, which tells Parser2 to
        /// stop the file. Parser2 calls it with scanning at each opening quote and at each
        /// semicolon, and without scanning at each closing quote, so directives and variables
        /// inside quoted literals stay untouched.
        /// </summary>
        private bool Add_Phrase(bool bScan)
            {
            // Position in s where a JSON begin directive was removed; $JSON_OFF$ cuts the text
            // from there up to its own position.
            int jsonBegin = -1;     //-1: kein JSON-Beginn gefunden

            if (sb.Length > 0)
                {
                if (bScan && sb.Length > 2)
                    {
                    string s = sb.ToString();
                    int z;
                    int j;
                    string d = null;
                    bool bOther = false;    //sonstige '$...$'-Anweisung gefunden
                    //------------------
                    while ((z = s.IndexOf('$')) > -1  && z < s.Length - 1 && (j = s.IndexOf('$', z + 1) - z) > 1)
                        {
                        int a = z;
                        int pl = j + 1;
                        // d is the whole token, including both '$' signs.
                        d = s.Substring(a, pl);
                        switch (d)
                            {
                            case "$VAR_ON$":
                                // Replace removes every copy of the token in the fragment, not
                                // just the one found.
                                s = s.Replace(d, "");
                                bVarScan = true;
                                break;
                            case "$VAR_OFF$":
                                s = s.Replace(d, "");
                                bVarScan = false;
                                break;
                            case "$JSON_BEGIN$":
                            case "$JSON_BGN$":
                            case "$JSON_ON$":
                                bJSONScan = true;
                                // Remove takes out only this occurrence, at position a.
                                s = s.Remove(a, pl);
                                jsonBegin = z;
                                break;
                            case "$JSON_OFF$":
                                bJSONScan = false;
                                s = s.Remove(a, pl);
                                // The text between the begin position and this directive's
                                // position is cut out of s as well.
                                int len = a - jsonBegin;
                                string json = s.Substring(jsonBegin, len).Trim();
                                s = s.Remove(jsonBegin, len);
                                break;
                            default:
                                // Any other token, such as a script variable, $EXIT_SCRIPT$ or
                                // $DLL_n$, stops the scan and is handled below.
                                bOther = true;
                                break;
                            }
                        if (bOther)
                            break;
                        }
                    if (bOther)
                        {
                        // Ending the script sets sql_err to 1, which is not negative: Parser2
                        // stops the current file, and Parser goes on to the next file.
                        if (d == "$EXIT_SCRIPT$")
                            {
                            sql_err = 1;
                            return true;
                            }
                        // $DLL_n$ with a single character n: that character is parsed as the new
                        // parser_cnt, and the fragment is dropped instead of being executed. For
                        // example, "$DLL_3$" sets parser_cnt to 3.
                        if (d.StartsWith("$DLL_") && s[s.IndexOf("$DLL_") + 6] == '$')
                            {
                            parser_cnt = int.Parse(s[s.IndexOf("$DLL_") + 5].ToString());
                            sb.Length = 0;
                            return false;
                            }
                        // Substitution runs only when an unknown token was found and $VAR_ON$ is
                        // active; each key of prv_sl is replaced everywhere in the fragment. For
                        // example, with $DATABASE1$ mapped to mand2, "CREATE DATABASE
                        // `$DATABASE1$`" becomes "CREATE DATABASE `mand2`".
                        if (bVarScan)
                            {
                            foreach (string var in prv_sl.Keys)
                                if (s.IndexOf(var) > -1)
                                    s = s.Replace(var, prv_sl[var]);
                            }
                        }
                    // The buffer is chosen by the flag as it stands after the scan, so a begin
                    // directive in this fragment already sends the remaining text to sbJSON.
                    if (bJSONScan)
                        sbJSON.Append(s);
                    else
                        sbSQL.Append(s);
                    sb.Length = 0;
                    return false;
                    }       // (bScan && sb.Length > 2)
                // Unscanned fragments and scanned ones of one or two characters take this path.
                // They go to sbSQL only outside a JSON block and are discarded inside one; sb is
                // cleared either way.
                if (!bJSONScan)
                    sbSQL.Append(sb);
                sb.Length = 0;
                }           // (sb.Length > 0)
            return false;
            }

        /// <summary>
        /// Deserializes sbJSON as one strukkyL1, merges it into its table with JSON_DbUpdate, and
        /// returns 0. On failure it shows the error with the InnoDB foreign key section and the
        /// connection's command strings, then returns sql_err: -1 after Abort, otherwise unchanged.
        /// </summary>
        private int JSON_Processor()
            {
            try
                {
                strukkyL1 sL1 = ZJson.DeserializeObject<strukkyL1>(sbJSON.ToString().Trim());
                JSON_DbUpdate(sL1);
                return 0;
                }
            catch (Exception ex)
                {
                Trace.WriteLine(ex.Message);
                string txt = ("Aktueller Zeitstempel: " + DateTime.Now.ToString() + "\r\r" + ex.Message + "\r\r**********************************\r\r" + InnoDB_Status(dbConn) + "\r\rHinweis: Der vollständige InnoDB-Status wurde im TEMP-Ordner gespeichert.");
                // cmdList may be null; when it is present, each entry is listed on its own line
                // with a trailing semicolon.
                List<string> cmdList = dbConn.GetCommandStrings();
                if (cmdList != null)
                    {
                    txt += "\r\n\r\nSQL-Log:\r\n";
                    foreach (string str in cmdList)
                        txt += "\r\n" + str + ";";
                    }
                // $JSON$ makes the dialog name a JSON source instead of a file and line. Retry and
                // Ignore both just return, so the object is not processed again.
                if (ShowMessageBox(txt, "$JSON$") == DialogResult.Abort)
                    {
                    Abort = true;
                    sql_err = -1;
                    }
                }

            return sql_err;
            }

        //---charakterorientiert!!!----
        private int Parser2(string filename)
            {
            // Reads one script file with code page 1252 and walks each line character by
            // character, tracking block comments, quoted literals and escapes, until a semicolon
            // outside them ends a statement. The statement is then flushed through Add_Phrase and
            // executed, and the rest of the line after the semicolon is parsed next. Returns
            // sql_err: 0 at end of file, 1 after $EXIT_SCRIPT$, and -1 on a syntax problem or user
            // abort.
            bool beginnKom = false;         // Kommentar (/* .. */)
            bool endKlammer = false;        // ';'gefunden (Ende der SQL-Anweisung lt. SQL-Syntax)
            // Set by $IGNORE_1_EXCEPTION$ and cleared after the next statement's first execution
            // attempt, so it covers exactly one statement.
            bool ignore_exception = false;
            bool eof = false;               // Dateiende erreicht
            char z;
            // Last character appended as code. It is used to collapse runs of spaces and to decide
            // whether a new line needs a separating space; it is reset to '\0' after literals and
            // escapes so that a following space is kept.
            char z_prev = '\0';

            // The two quote characters that open literals. Backticks are not included, so
            // backticked identifiers are parsed as plain code and get variable substitution.
            string io = @"'" + '\"';
            string editZeile = "";          //Datenpuffer für Überhang
            string phrase = "";             //SQL-Phrase bei ";" gefunden

            StreamReader sr = null;
            sql_err = 0;

            // Per-file buffers and flags are reset here; bVarScan and line_count are not, so they
            // carry over from earlier files.
            sb.Length = 0;
            sbSQL.Length = 0;
            sbJSON.Length = 0;
            bJSONScan = false;
            bText = false;

            //-----------------------
            try
                {
                sr = new StreamReader(filename, Encoding.GetEncoding(1252));
                editZeile = sr.ReadLine();
                eof = editZeile == null;
                if (!eof)
                    {
                    ++line_count;
                    OnProgress(null);
                    }

                // Loops once per line until end of file or any non-zero sql_err. editZeile may
                // also hold the rest of a line after a semicolon, which is parsed before the next
                // line is read.
                while (!eof && sql_err == 0)
                    {
                    // rest counts the characters from position n to the end of the line inclusive,
                    // so rest > 1 means a next character exists. For example, in "ab;" rest is 1
                    // at n = 2.
                    int rest = editZeile.Length + 1;

                    for (int n = 0; n < editZeile.Length; n++)  //'die Zeile analysieren
                        {
                        rest -= 1;
                        z = editZeile[n];        //aktuelles Zeichen

                        // A backslash and the character after it are copied as a pair, so an
                        // escaped quote or semicolon neither opens nor closes a literal nor ends a
                        // statement. A backslash as the last character of a line is reported as an
                        // error.
                        if (z == '\\')           //Escape-Sequenz bearbeiten
                            {
                            if (rest <= 1)
                                {
                                string msg = "Fehlerhafte Escape-Sequenz: ";
                                msg += sbSQL.ToString() + sb.ToString() + z.ToString();
                                ShowMessageBox(msg, filename);
                                sql_err = -1;

                                break;      //nächste Zeile
                                }
                            // Inside a block comment the pair is skipped entirely.
                            if (!beginnKom)
                                {
                                sb.Append(z);
                                sb.Append(editZeile[n + 1]);
                                }

                            z_prev = '\0';
                            --rest;
                            ++n;
                            continue;
                            }
                        //---------------------------------------------------------
                        if (!bText && z == '/')                  //KOMMENTAR
                            {
                            // Inside a block comment, a slash ends the comment only when the
                            // character before it on the same line is '*'.
                            if (beginnKom)                    //im Kommentar'/*'(ignorieren)
                                {
                                if (n > 0 && editZeile[n - 1] == '*')
                                    {
                                    beginnKom = false;      //Kommentar-Ende

                                    z_prev = '\0';           //Einzelzeichen speichern
                                    continue;
                                    }
                                }
                            else
                                {
                                //---Kommentar--START---
                                if (rest > 1 && editZeile[n + 1] == '*')
                                    {
                                    if (rest > 2 && editZeile[n + 2] == '!')
                                        {
                                        sb.Append("/*!");       //Kommentar-Marker '/*!' in den Anweisungsstring aufnehmen
                                        beginnKom = false;
                                        rest -= 2;
                                        n += 2;
                                        continue;   //nächstes Zeichen
                                        }
                                    beginnKom = true;
                                    --rest;
                                    ++n;
                                    continue;       //nächstes Zeichen
                                    }
                                }
                            }
                        //---JSON---------------------------------------------------
                        if (bJSONScan)
                            {
                            // While a JSON block is open, every character, quotes and semicolons
                            // included, is collected into sbJSON unparsed.
                            sbJSON.Append(z);
                            continue;
                            }
                        //---------------------------------------------------------
                        if (beginnKom)                    //im /* .. */ ....
                            {
                            if (bJSONScan)
                                sbJSON.Append(z);
                            continue;     //nichts speichern !!!!!!!!!!!!!!!!!!!!!!
                            }
                        //---------------------------------------------------------
                        else if (io.IndexOf(z) > -1)        //STRING - StringBeginn
                            {
                            // Inside a literal: a doubled quote character is kept as a pair, the
                            // other kind of quote is content, and the opening kind of quote ends
                            // the literal.
                            if (bText)
                                {
                                // Any doubled quote character, such as '' or "", is copied as an
                                // escaped pair and does not end the literal.
                                if (rest > 1 && editZeile[n + 1] == z)
                                    {
                                    sb.Append(z);
                                    sb.Append(z);
                                    --rest;
                                    ++n;
                                    }
                                else if (z != txtChr)
                                    sb.Append(z);     //enthaltenes Hochkomma
                                else
                                    {
                                    if (txtChr == z)
                                        {
                                        bText = false;             //StringING - StringEnde
                                        txtChr = '\0';
                                        }
                                    // The whole literal, quotes included, is flushed without
                                    // scanning, so $...$ text inside it stays as written.
                                    sb.Append(z);
                                    if (!bText)              //Ende des Strings erreicht
                                        Add_Phrase(false);
                                    }
                                }
                            else
                                {
                                // Opening quote: the code before it is flushed with scanning
                                // first, which may end the script or open a JSON block.
                                txtChr = z;
                                if (Add_Phrase(true))
                                    break;                           //das war '$EXIT_SCRIPT$'

                                // A JSON begin directive right before the quote switches to block
                                // mode. The rest of the line and each following line go to sbJSON
                                // until a line that, once trimmed, reads $JSON_NEXT$/$JSON_NXT$ or
                                // $JSON_END$/$JSON_OFF$. A next line processes the collected
                                // object and starts a new one; an end line processes it and leaves
                                // block mode.
                                if (bJSONScan)
                                    {
                                    sbJSON.Append(z);
                                    sbJSON.Append(editZeile.Substring(n + 1));
                                    while (true)          //alle Zeilen bis '$JSON_END$' einlesen
                                        {
                                        editZeile = sr.ReadLine();
                                        eof = editZeile == null;
                                        if (eof)
                                            break;
                                        ++line_count;
                                        OnProgress(null);
                                        string txt = editZeile.Trim();
                                        if (txt == "$JSON_NEXT$" || txt == "$JSON_NXT$")
                                            {
                                            // JSON_Processor returns non-zero only after Abort;
                                            // reading of the block then stops, and the check on
                                            // sql_err after the line loop ends the file.
                                            if (JSON_Processor() != 0)
                                                break;
                                            sbJSON.Length = 0;
                                            sbSQL.Length = 0;
                                            sb.Length = 0;
                                            editZeile = "";
                                            }
                                        else if (txt == "$JSON_END$" || txt == "$JSON_OFF$")
                                            {
                                            bJSONScan = false;
                                            // The end line's result is not checked here; after an
                                            // Abort, the sql_err check after the line loop stops
                                            // the file.
                                            JSON_Processor();
                                            sbJSON.Length = 0;
                                            sbSQL.Length = 0;
                                            sb.Length = 0;
                                            // With editZeile and the buffers empty, the main loop
                                            // reads the next line as if nothing were pending.
                                            editZeile = "";
                                            break;
                                            }
                                        else
                                            sbJSON.Append(editZeile);
                                        }
                                    break;          //Zeile abgeschlossen
                                    }
                                // Otherwise the quote starts a literal.
                                sb.Append(z);
                                bText = true;           //String-Anfang
                                }
                            z_prev = '\0';
                            }
                        //---STRING---------
                        else if (bText)
                            {
                            // Literal content is copied verbatim, including spaces and text that
                            // looks like a comment.
                            sb.Append(z);
                            z_prev = '\0';
                            }
                        //---NICHT im Text!!!-------
                        else                                //STATEMENT schreiben
                            {
                            //---Zeilen-Kommentare--mitten in der Zeile??????-----s.a. '/*'!!!
                            if (z == '#' || (z == '-' && (rest == 2 && editZeile[n + 1] == '-' || rest >= 3 && (editZeile.Substring(n, 3) == "---" || editZeile.Substring(n, 3) == "-- "))))
                                {     //immer noch besser als "Kommentar endlos bis Ende der Datei?!?!?!?
                                // A '#', or a '--' that is either the last two characters of the
                                // line or followed by '-' or a space, drops the rest of the line.
                                // For example, "x = 1 -- note" keeps "x = 1 ", while "a--b" stays
                                // code.
                                phrase = "";
                                break;
                                }
                            //---sonstiger Code---------
                            if (z == ';' && !bText)              //SQL-Ende?!
                                {
                                // The text after the semicolon is kept in phrase and parsed once
                                // the statement has run; an empty remainder becomes "".
                                phrase = (n + 1 < editZeile.Length) ? editZeile.Substring(n + 1) : "";
                                endKlammer = true;
                                z_prev = z;
                                break;
                                }
                            // A space is appended only when the previous code character was not a
                            // space, so runs of blanks shrink to one: "a    b" becomes "a b".
                            if (z != ' ' || z_prev != ' ')  //BlenkAnzahl reduzieren
                                    {
                                sb.Append(z);
                                z_prev = z;
                                }
                            }
                        }   //for-next

                    if (sql_err != 0)
                        break;

                    // No semicolon on this line: the statement continues on the next line, joined
                    // with a space unless the line ended right after ';'. A literal may run past
                    // the end of a line only when it starts with '{\\rtf; such text is joined with
                    // \r\n, and any other open literal is an error.
                    if (!endKlammer && !bJSONScan)
                        {
                        // | binds tighter than &&, so this reads phrase == "" && (!bText |
                        // beginnKom): no open literal, or inside a block comment.
                        if (phrase == "" && (!bText) | beginnKom)           //Normalfall - NIX GEFUNDEN
                            {
                            editZeile = sr.ReadLine();
                            eof = editZeile == null;
                            if (!eof)
                                {
                                if (z_prev != ';')
                                    editZeile = " " + editZeile;
                                ++line_count;
                                OnProgress(null);
                                }
                            }
                        else if (sb.ToString().StartsWith("'{\\\\rtf"))       //strCODE - workaround
                            {
                            editZeile = sr.ReadLine();
                            eof = editZeile == null;
                            if (!eof)
                                {
                                if (z_prev != ';')
                                    editZeile = "\r\n" + editZeile;
                                ++line_count;
                                OnProgress(null);
                                }
                            }
                        else
                            {
                            sr.Close();
                            string msg = ("Zeilenumbruch in einem String: " + sbSQL.ToString() + sb.ToString());
                            ShowMessageBox(msg, filename);
                            sql_err = -1;
                            return sql_err;      //Kommentar-END NICHT gefunden
                            }
                        }
                    else
                        {
                        // Once a statement is complete, a literal or block comment still open at
                        // this point is reported and ends the file.
                        if (!bJSONScan && (bText) | beginnKom)  //Abbruch - String oder Kommentar nicht abgeschlossen
                            {
                            sr.Close();
                            string msg = (beginnKom ? "Kommentar (/*..*/) unvollständig: " : "Zeilenumbruch in einem String");
                            msg += sbSQL.ToString() + sbJSON.ToString() + sb.ToString();
                            ShowMessageBox(msg, filename);
                            sql_err = -1;
                            return sql_err;      //kein String- shit happend
                            }
                        // Flushes the last fragment with scanning; true means $EXIT_SCRIPT$ was
                        // found, and the file stops with sql_err 1.
                        if (Add_Phrase(true))       //Passende phrase gefunden??!!
                            break;

                        // The statement is taken from sbSQL, and both buffers are emptied before
                        // it runs, so collection of the next statement starts fresh.
                        string sql = sbSQL.ToString().Trim();
                        endKlammer = false;         //auch die erkannten '$...$' usw. nicht mitnehmen
                        sbSQL.Length = 0;
                        sb.Length = 0;              //das Zusammengebastelte verwenden

                        // An empty statement, such as a lone ';' or one that held only directives,
                        // runs nothing.
                        if (sql != "")
                            {
                            //------------------------------------------------IGNORE-----
                            if (sql.Contains("$IGNORE_1_EXCEPTION$"))
                                {
                                // The directive is removed by dropping as many leading characters
                                // as it has. If nothing is left, the flag carries over to the next
                                // statement, which is parsed from the rest of the line.
                                ignore_exception = true;
                                sql = sql.Substring("$IGNORE_1_EXCEPTION$".Length).TrimStart(' ');  //removing directive

                                if (sql.Trim() == "")
                                    {
                                    editZeile = phrase;
                                    phrase = "";
                                    continue;     // - next line
                                    }
                                }
                            //-----------------------------------------------IGNORE-END-----

                            DialogResult dlg;
                            // Runs the statement again for as long as the user chooses Retry;
                            // success or Ignore moves on. Statements whose first six characters
                            // read SELECT in any letter case go through getResultReader; all
                            // others go through nonquery.
                            do
                                {
                                dlg = DialogResult.Ignore;
                                try
                                    {
                                    dbConn.EnableExceptions();
                                    if (sql.Length > 5 && sql.Substring(0, 6).ToUpper() == "SELECT")
                                        dbConn.getResultReader(sql);
                                    else
                                        res = dbConn.nonquery(sql);
                                    }
                                catch (Exception exq)
                                    {
                                    // An ignored exception leaves dlg at Ignore, so the statement
                                    // is neither reported nor retried.
                                    if (!ignore_exception)
                                        {
                                        // The dialog shows the failing SQL and the foreign key
                                        // part of the InnoDB status; InnoDB_Status also writes the
                                        // full status to the temp folder.
                                        string txt = ("Aktueller Zeitstempel: " + DateTime.Now.ToString() + "\r\r" + exq.Message + "\r\r" + sql + "\r\r**********************************\r\r" + InnoDB_Status(dbConn) + "\r\rHinweis: Der vollständige InnoDB-Status wurde im TEMP-Ordner gespeichert.");
                                        dlg = ShowMessageBox(txt, filename);
                                        if (dlg == DialogResult.Abort)
                                            {
                                            // Abort ends the file at once with -1; the finally
                                            // blocks still run, and the outer one closes the
                                            // reader.
                                            Abort = true;
                                            sql_err = -1;
                                            return sql_err;
                                            }
                                        }
                                    }
                                finally
                                    {
                                    // Cleared after every attempt, so the directive never covers
                                    // more than one execution.
                                    ignore_exception = false;
                                    }
                                } while (dlg == DialogResult.Retry);

                            sb.Length = 0;              //neu sammeln
                            if (phrase != "")             //Anweisung wurde abgearbeitet ---Rest!(;)b
                                {                       //von ";" bis Ende der Zeile mitgeben
                                // The remainder after the semicolon becomes the next input without
                                // a new line being read, so several statements on one line run in
                                // order.
                                editZeile = phrase;
                                phrase = "";       //einmal verwenden
                                continue;
                                }
                            }
                        // Same for an empty statement: the rest of the line is parsed before the
                        // next line is read.
                        if (phrase != "" && !bText && !beginnKom)
                            {
                            editZeile = phrase;
                            phrase = "";
                            continue;
                            }
                        // Otherwise the next line is read; it gets a leading space unless the last
                        // code character was a space.
                        if (phrase == "" && (!bText) | beginnKom)   //Normalfall - Ende noch nicht in dieser Zeile
                            {
                            editZeile = sr.ReadLine();
                            eof = editZeile == null;
                            if (!eof)
                                {
                                if (z_prev != ' ')
                                    editZeile = " " + editZeile;
                                ++line_count;           //Zeilennummer für Debug
                                OnProgress(null);       //OnProgress-Ereignis
                                }
                            }
                        else                        //kam hier rein beim letzten '$JSON_ON$'
                            {                       //aber bJSON hat '$JSON_OFF$' schon übernommen
                            if (!bJSONScan)              //Abbruch - String oder Kommentar nicht abgeschlossen
                                {
                                string msg = (beginnKom ? "Kommentar (/*..*/) unvollständig: " : "Zeilenumbruch in einem String");
                                msg += phrase;
                                ShowMessageBox(msg, filename);
                                sql_err = -1;
                                break;
                                }
                            }

                        editZeile = phrase + editZeile;      //Weiterverarbeitung Rest von ";" bis EOL - !!wichtig

                        }   //!endKlammer!!!
                    }       //while()
                }
            finally
                {
                // Closes the reader on every exit, including when an exception leaves Parser2.
                Trace.WriteLine("The end of the stream has been reached.");
                if (sr != null)
                    sr.Close();
                }

            return sql_err;
            }

        //------------------------------------------------------------------------------
        private static string InnoDB_Status(DB_Connection dbc)
            {
            // Returns the part of SHOW ENGINE INNODB STATUS from the LATEST FOREIGN KEY ERROR line
            // up to the TRANSACTIONS line, minus the last 14 characters collected, or "" when
            // there is no such section. The full status text is written to Innodb_Status.txt in
            // the temp folder, replacing an earlier copy. A failure is shown in a message box, and
            // the text gathered so far is returned.
            var txtBuilder = new StringBuilder(5000);
            try
                {
                string streamText = "";
                using (var dr = dbc.getResultReaderEx("SHOW ENGINE INNODB STATUS"))            // SHOW ENGINE INNODB STATUS
                    {
                    while (dr.Read())
                        {
                        // Only the Status column of the first row is read.
                        streamText = dr.GetString("Status");
                        break;
                        }
                    }
                using (StringReader sr = new StringReader(streamText))
                    {
                    string line;
                    bool foundFirstSection = false;
                    // Read and throw away all the lines up until you reach the expected text
                    while ((line = sr.ReadLine()) != null)
                        {
                        if (line == "LATEST FOREIGN KEY ERROR")
                            foundFirstSection = true;
                        else if (line == "TRANSACTIONS")
                            {
                            // The 14-character cut applies only when more than 14 characters were
                            // collected.
                            if (foundFirstSection && txtBuilder.Length > 14)
                                txtBuilder.Length = txtBuilder.Length - 14;
                            break;
                            }
                        if (foundFirstSection)
                            {
                            txtBuilder.Append(line);
                            txtBuilder.Append("\r\n");
                            }
                        }
                    }
                using (StreamWriter sw = new StreamWriter(Path.GetTempPath() + "Innodb_Status.txt"))
                    {
                    sw.Write(streamText);
                    sw.Close();
                    }
                }
            catch (Exception exgp)
                {
                MessageBox.Show(FenvitoBaseForm4.MainWindow, Sprachtools.Translate("Fehler bei 'InnoDB_Status'\r{0}", exgp.Message));
                }

            // Trailing spaces and line breaks are trimmed from the result.
            return txtBuilder.ToString().TrimEnd(' ', '\r', '\n');
            }

        /// <summary> Prüfen ob Datebank mit diesem Namen bereits vorhanden ist, um Exception abzufangen</summary>
        private void CheckDB()
            { 
            //Name auslesen
            string new_DB = "";
            // sql_err stays 0 only when $DATABASE1$ has a non-empty value, the connection is MySQL
            // and no schema matches the name; otherwise -2, -3 or -4 is set and a dialog is shown.
            if (prv_sl.Count > 0 && prv_sl.ContainsKey("$DATABASE1$"))
                new_DB = prv_sl["$DATABASE1$"].ToString();

            if (new_DB == "")
                {
                sql_err = -2;
                ShowMessageBox("Die Variable $DATABASE1$ wurde nicht deklariert.", null);
                }
            else if (dbConn.getDB_Type == DB_TYPE.MySQL)
                {
                //prüfen ob ein gleichlautendes Schema schon vorhanden ist
                string db_name = new_DB.ToLower().Replace("\\", "\\\\").Replace("'", "''");
                // The name is lower-cased, and backslashes and single quotes are doubled, before
                // it goes into the LIKE pattern; any non-null answer counts as an existing schema.
                // For example, my'db becomes my''db.
                if (dbConn.gettext("SHOW DATABASES LIKE '" + db_name + "'") != null)
                    {
                    sql_err = -3;
                    ShowMessageBox("Es existiert bereits eine Datenbank unter diesem Namen.", null);
                    }
                }
            else
                {
                sql_err = -4;
                ShowMessageBox("Dieser Datenbanktyp wird noch nicht unterstützt.", null);
                }
            }

        //============================================PARSER=================================================
        //------- Initial-DB-Script soll per Parser eingespielt werden!-------------------------------
        private void OnParsing(ParserEventArgs e)
            {
            // Raises Parsing only when a handler is attached.
            if (Parsing != null)
                Parsing(this, e);
            }

        /// <summary>
        /// Runs each script file in order through Parser2 and stops at the first missing file (-6)
        /// or negative result. On success it signals 6 through Parsing. On failure it runs the
        /// cleanup files in order, stopping at the first missing one or non-zero result, and then
        /// restores the first error code, so the caller sees the original failure and not the
        /// cleanup's outcome.
        /// </summary>
        private void Parser(string[] cleanup_files, string[] files)
            {
            OnParsing(new ParserEventArgs(0));
            for (int i = 0; i < files.Length; i++)
                {
                string ls_file = files[i];
                if (!File.Exists(ls_file))
                    {
                    this.sql_err = -6;
                    ShowMessageBox("Die Datei " + ls_file + "konnte nicht gefunden werden.", null);
                    break;
                    }
                OnParsing(new ParserEventArgs(parser_cnt));
                // sql_err takes each file's result, so after a run without errors it holds the
                // last file's code, 0 or 1.
                sql_err = Parser2(ls_file);
                if (sql_err < 0)
                    break;
                }
            if (sql_err >= 0)
                {
                OnParsing(new ParserEventArgs(6));
                return;
                }

            //---Fehler: Aufräum-Scripts ausführen---
            int last_err = sql_err;
            // Cleanup scripts run with the same variables and with flags such as bVarScan as they
            // stand; a failing cleanup script stops the rest.
            for (int i = 0; i < cleanup_files.Length; i++)
                {
                string ls_file = cleanup_files[i];
                if (!File.Exists(ls_file))
                    {
                    this.sql_err = -6;
                    ShowMessageBox("Die Datei " + ls_file + "konnte nicht gefunden werden.", null);
                    break;
                    }
                if (Parser2(ls_file) != 0)
                    break;
                }
            sql_err = last_err;     //Fehlercode bleibt erhalten
            }

        //======================================================
        public virtual void OnProgress(EventArgs e)
            {
            // Without a Progress handler, nothing is computed or traced.
            if (Progress == null)
                return;

            if (e != null)
                Progress(null, e);
            else
                {
                //---Zur Anzeige des Fortschritts---
                if (max_lines != 0)
                    {
                    int percent = (line_count * 100) / max_lines;
                    // A jump of several percent still raises only one event and advances
                    // last_percent by 2, so later calls catch up step by step; above 100% nothing
                    // is raised.
                    if (percent > last_percent && percent <= 100)       //in 2%-Schritten
                        {
                        last_percent += 2;
                        Progress(null, e);
                        }
                    Trace.WriteLine(line_count.ToString() + " / " + max_lines.ToString() + " / " + percent.ToString() + " / " + last_percent.ToString(), "Progress B");
                    }
                }
            }



        /// <summary>
        /// Three extra columns passed to the data table in JSON_DbUpdate and found there by name: a
        /// per-row status number, the parsed reference JSON and the parsed update JSON.
        /// </summary>
        private static DatabaseLibrary.ColumnDescriptor[] a_cd = new DatabaseLibrary.ColumnDescriptor[]
        { new DatabaseLibrary.ColumnDescriptor("-Status-"),
          new DatabaseLibrary.ColumnDescriptor("-JSON_Ref-"),
          new DatabaseLibrary.ColumnDescriptor("-JSON_Upd-") };

        /// <summary>
        /// Loads the target table with the update, key, reference and aux columns and matches each
        /// strukkyL2 entry to a row whose reference JSON has the same ISOcode.GER text under
        /// A.strCmp. The entry's update JSON is merged into that row's updField key by key;
        /// unmatched entries become new rows when A.newRows is set. All changes are written at the
        /// end by one Update call.
        /// </summary>
        public void JSON_DbUpdate(strukkyL1 A)
            {
            // Uses the instance connection, or a new local connection when dbConn is null.
            DatabaseLibrary.DB_Connection a = dbConn ?? new DatabaseLibrary.DB_Connection("mand1", "localhost", 3306, "root", "");
            // Turns on the connection's command queue; JSON_Processor lists the connection's
            // GetCommandStrings in its error text.
            a.EnableCmdQueue(true);

            // The SortedList keeps each column name once, even when several lists repeat it, and
            // orders the names; updField is added first unconditionally.
            SortedList<string, object> all_fields = new SortedList<string, object>() { { A.updField, null } };

            foreach (string field in A.uniKeys)
                if (!all_fields.ContainsKey(field))
                    all_fields.Add(field, null);

            foreach (string field in A.refFields)
                if (!all_fields.ContainsKey(field))
                    all_fields.Add(field, null);

            foreach (string field in A.auxFields)
                if (!all_fields.ContainsKey(field))
                    all_fields.Add(field, null);

            string s_fields = DatabaseLibrary.DbTools.Tuple2String(all_fields.Keys);

            // The Tuple2String result loses its first and last characters and its single quotes
            // turn into backticks to form the column list; a result of four characters or fewer
            // selects * instead.
            string s_where = "*";
            if (s_fields.Length > 4)
                {
                s_fields = s_fields.Substring(1, s_fields.Length - 2).Replace('\'', '`');
                s_where = s_fields;
                }

            // uniKeys are passed as the table's key columns.
            DatabaseLibrary.FenvitoDataTable dbc = new DatabaseLibrary.FenvitoDataTable(
                a, A.tablename, "SELECT " + s_where + " FROM " + A.tablename,
                a_cd,
                A.uniKeys.ToArray());

            dbc.AutoInc = A.autoInc;
            int iStatus = dbc.GetOrdinal("-Status-");
            int iJSONRef = dbc.GetOrdinal("-JSON_Ref-");
            int iJSONUpd = dbc.GetOrdinal("-JSON_Upd-");

            var iso = ISOcode.GER;

            //copy JSON_Ref from given field
            dbc.First();
            // Each loaded row gets its reference JSON from the first refFields column and its
            // current update JSON from updField, parsed once before matching starts.
            while (!dbc.EOF)
                {
                dbc[iJSONRef] = new ZJson(iso, dbc.GetString(A.refFields[0]));
                dbc[iJSONUpd] = new ZJson(iso, dbc.GetString(A.updField));
                dbc.Next();
                }

            // Next value for @NextAvailID@ columns; the database is asked once per call, and later
            // new rows count up from there.
            int? nextID = null;                //contains next AN or PK
            strukkyL1 a2 = A;
                                  //foreach level 2 rows
            foreach (strukkyL2 sL2 in A.strL2)
                {
                // Each entry is matched by the ISOcode.GER text of its first refValues element.
                ZJson jSrcRef = new ZJson(iso, sL2.refValues[0]);       //Ref
                string jSrcName = jSrcRef.GetString(iso);             //Ref(Name)
                int count;
                do
                    {
                    bool bFound = false;
                    count = 0;
                    // The scan restarts at the first row for every entry.
                    dbc.First();                    //reset for next search
                    while (!dbc.EOF && !bFound)
                        {
                        int iDBStatus = dbc.GetInt32(iStatus);
                        ZJson jDbRef = dbc.GetValue(iJSONRef) as ZJson;
                        // Rows without a reference JSON get status 1 and are skipped.
                        if (jDbRef == null || jDbRef.IsEmpty)
                            {
                            dbc[iStatus] = 1;       //new entry
                            ++count;        //row changed!
                            dbc.Next();
                            continue;
                            }
                        // Compares with A.strCmp, which is ordinal and case-insensitive unless the
                        // JSON sets another value; for example, "Haus" matches "HAUS".
                        if (string.Compare(jDbRef.GetString(iso), jSrcName, a2.strCmp) == 0)
                            {
                            jSrcRef = new ZJson(iso, sL2.updValue);     //new Values
                            ZJson jDbUpd = dbc.GetValue(iJSONUpd) as ZJson;
                            bFound = true;
                            //HighLander "there can be only one"!!
                            int iKey = 0;
                            int iSame = 0;
                            // For each key of the entry's update JSON: the ger key is skipped when
                            // updField is itself one of the reference fields; equal values are
                            // left alone; a differing value is written when the row's value is
                            // empty or the entry allows overwrite, and the whole JSON is then
                            // stored back into updField.
                            foreach (string key in jSrcRef.Keys)
                                {
                                ++iKey;
                                if (key == "ger" && a2.refFields.Contains(a2.updField))
                                    {
                                    ++iSame;
                                    continue;
                                    }
                                string sSrc = jSrcRef.GetString(key);
                                string sDb = jDbUpd.GetString(key);
                                if (sSrc == sDb)
                                    {
                                    ++iSame;
                                    continue;
                                    }
                                if (string.IsNullOrEmpty(sDb) || sL2.overwrite)
                                    {
                                    jDbUpd.SetString(key, sSrc);
                                    dbc[a2.updField] = jDbUpd.JSON;
                                    dbc[iStatus] = 3;       //name changed
                                    ++iSame;
                                    }
                                }       //foreach key
                            // Status ends as 1 for each matched row, replacing any 3 set above.
                            dbc[iStatus] = 1;       //status = OK
                            }
                        if (bFound)             //now it is relevant!
                            break;
                        dbc.Next();
                        }       //while (!EOF)

                    // An unmatched entry adds a row only when A.newRows is set; otherwise it is
                    // dropped.
                    if (!bFound && a2.newRows)      //now add new row					
                        {
                        // The new row gets status 2 and the entry's update JSON text in both
                        // -JSON_Upd- and updField. Aux columns are filled from auxValues by
                        // position, so auxValues needs at least as many items as auxFields.
                        dbc.AddRow();
                        dbc[iStatus] = 2;           //added!
                        dbc[iJSONUpd] = sL2.updValue;
                        dbc[a2.updField] = sL2.updValue;
                        for (int i = 0; i < A.auxFields.Count; i++)
                            {
                            string val = sL2.auxValues[i];
                            // For the first @NextAvailID@ in this call, the value comes from
                            // NextAvailableID; after that the value counts up. For example, if it
                            // returns 40, three new rows get 40, 41 and 42. @AI@ stores DBNull,
                            // and any other value is stored as given.
                            if (val == "@NextAvailID@")
                                {
                                if (nextID == null)
                                    nextID = a.NextAvailableID(a2.tablename, a2.auxFields[i]);      //Abfrage der Datenbank - einziges mal
                                else
                                    nextID = nextID.Value + 1;                                      //die Datenbank wird nicht mehr abgefragt!!
                                dbc[A.auxFields[i]] = nextID.Value;
                                }
                            else if (val == "@AI@")
                                {
                                dbc[A.auxFields[i]] = DBNull.Value;
                                }
                            else
                                dbc[A.auxFields[i]] = val;
                            }
                        }
                    } while (count < 0);
                }
            // Changes made to the data table above are written back in this single call, after all
            // entries have been processed.
            dbc.Update();
            }
        }       //class
    //---------------------------------------------------------------*
    public class strukkyL1
        {
        /// <summary>
        /// Column whose JSON text is merged and written; it is always part of the selected columns.
        /// </summary>
        public string updField;     //'word_localizations'
        public string tablename;
        /// <summary>
        /// Copied to the data table's AutoInc before rows are read.
        /// </summary>
        public bool autoInc = true;
        /// <summary>
        /// When false, entries without a matching row are skipped instead of inserted.
        /// </summary>
        public bool newRows = true;
        /// <summary>
        /// Passed as the data table's key columns and always selected.
        /// </summary>
        public List<string> uniKeys = new List<string>();   //'word_id'
        /// <summary>
        /// Only the first entry is read as the reference JSON for matching, but all of them are
        /// selected.
        /// </summary>
        public List<string> refFields = new List<string>(); //'Bezeichnung'
        /// <summary>
        /// Filled only for new rows, from strukkyL2.auxValues at the same index.
        /// </summary>
        public List<string> auxFields = new List<string>();
        public List<strukkyL2> strL2 = new List<strukkyL2>();
        /// <summary>
        /// Comparison used when matching reference texts.
        /// </summary>
        public StringComparison strCmp = StringComparison.OrdinalIgnoreCase;
        }
    public class strukkyL2
        {
        /// <summary>
        /// JSON text merged into a matched row's updField, or stored whole in a new row.
        /// </summary>
        public string updValue;
        /// <summary>
        /// When false, a matched row keeps its existing non-empty values.
        /// </summary>
        public bool overwrite = true;
        /// <summary>
        /// Only the first element is used, as JSON whose ISOcode.GER text identifies the row.
        /// </summary>
        public List<string> refValues = new List<string>();     //ger - Name
        public List<string> auxValues = new List<string>();
        }
    }

/*
 * Represents one language record of the mandantensprache table and supplies its translated strings
 * and its date and time formats. The record is loaded through the base class using SelectQuery and
 * LoadFields, and saved through GetSaveFields. The key-to-text table is loaded from the database
 * on first use into an in-memory dictionary, and SetSprachString and Upsert_SprachString change
 * only that dictionary. GetSprachString looks keys up in it and keeps the caller's leading and
 * trailing spaces. The static helpers pick a language ID through a chain of fallbacks, or fetch a
 * machine translation page from Google Translate and cut the translated text out of its HTML.
 */
using DatabaseLibrary;
using DatabaseLibrary.Base;
using DatabaseLibrary.Dal;
using DatabaseLibrary.JSON;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using WindowsControlLibrary.Base;
using Fenvito.Base;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Dal;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.FenvitoEinrichtung;
using Fenvito.Dal.Schema;

namespace WindowsControlLibrary.Globalization
{
    /// <summary>
    /// Verwaltung von lokalisierten (übersetzten) Zeichenfolgen im Programm. Pro Sprache wird eine solche Instanz benötigt. So wird der Text anhand der derzeitgen Benutzersprache zurückgegeben.
    /// </summary>
    public class Sprache : FenvitoLockableDatenklasse
    {
        #region Private Fields
        /// <summary>
        /// Gives the name of the Iso6392b column that LoadFields reads. A C# field initializer runs
        /// before the base constructor, so this is already set when the record is loaded.
        /// </summary>
        private SpracheTable st = Tables.Sprache;
        private ISOcode isocode;
        /// <summary>
        /// Multilingual JSON holder keyed to the current user's language code, so Bezeichnung reads
        /// and writes that language's entry. It is initialized before the base constructor runs, so
        /// LoadFields can fill it.
        /// </summary>
        private ZJson zjBezeichnung = new ZJson(User.Current.ISO639_2B);
        /// <summary>
        /// Second holder keyed to German. Only BezeichnungDeutsch uses it, to read the German entry
        /// out of the same JSON.
        /// </summary>
        private ZJson zjBezeichnungDeutsch = new ZJson(ISOcode.GER);
        private MandantenspracheTable mst = Tables.Mandantensprache;
        /// <summary>
        /// Null until DictStrings is first read. After that it holds every key and text of this
        /// language, including edits made only in memory.
        /// </summary>
        private ZDictionary<string, string> _dictStrings;
        /// <summary>
        /// Culture used by ToShortDateString and ToShortTimeString. Each constructor sets it once.
        /// </summary>
        private CultureInfo ci;
        /// <summary>
        /// Primary key of the base language in the sprache table. GetSaveFields saves it as
        /// SprachID.
        /// </summary>
        private int basisSprachID;
        /// <summary>
        /// Starts empty so that ISO639_2B_Ready is false until a code is set. Its initializer runs
        /// before the base constructor, so a value set during loading is kept.
        /// </summary>
        private string iso639_2B = "";
        /// <summary>
        /// Null until LoadFields or the setter fills it. The CSVkürzel getter falls back to the
        /// current user's language while it is empty.
        /// </summary>
        private string csvkürzel;
        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Erstellt eine neue Sprache
        /// </summary>
        public Sprache()
        {
            // A new language takes the base language from the current user's profile and a
            // translated default name.
            basisSprachID = User.Current.Profile.MandSprachID;
            Bezeichnung = Sprachtools.Translate("Neue Sprache");
            // An unsaved language has no CSV abbreviation yet, so the culture comes from the
            // user's culture name with an empty abbreviation.
            ci = DbTools.GetCurrentCulture(User.Current.CultureName, "");
        }

        /// <summary>
        /// Instanzieren einer lokalisierten Zeichenfolge.
        /// </summary>
        /// <param name="sprachID">Primärschlüssel der Mandantensprache</param>
        public Sprache(int sprachID) :
            base(sprachID)
        {
            // Uses iso639_2B and csvkürzel as they stand once the base constructor has returned.
            // If loading did not set them, the culture is looked up with an empty code and a null
            // abbreviation.
            ci = DbTools.GetCurrentCulture(iso639_2B, csvkürzel);
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Holt und setzt die ISOCode für die Sprache.
        /// </summary>
        /// <value>Der ISOCode für die Sprache</value>
        /// <exception cref="ArgumentNullException">Nicht initialsiierter Wert für ISOCode</exception>
        public ISOcode ISOcode
        {
            get
            {
                return isocode;
            }
            set
            {
                // ReferenceEquals bypasses any == operator that ISOcode may overload, so only a
                // real null reference is rejected.
                if (ReferenceEquals(value, null))
                    throw new ArgumentNullException();
                isocode = value;
            }
        }

        private ZDictionary<string, string> DictStrings
        {
            get
            {
                // Loads the strings lazily, so that creating a language does not read its whole
                // string table.
                if (_dictStrings == null)
                {
                    SprachstringTable sst = Tables.Sprachstring;
                    StringkeyTable skt = Tables.Stringkey;
                    DB_Connection dbc = User.Current.Datenbankverbindung;
                    // The count query uses the same join and filter as the data query below. Its
                    // result is used only to size the dictionary in advance.
                    SelectQuery q = new SelectQuery()
                        .Select(dbc.Functions.Count())
                        .From(sst, skt)
                        .Where(skt.StringKeyID == sst.StringKeyID & sst.MandantenspracheID == ID);
                    // Convert.ToInt32 parses the text result of the count. A language without
                    // strings gives a capacity of 0, and the dictionary then simply stays empty.
                    int anzahl = Convert.ToInt32(dbc.gettext(q.QueryString));
                    _dictStrings = new ZDictionary<string, string>(anzahl);
                    q = new SelectQuery()
                        .Select(skt.aKey, sst.aText)
                        .From(sst, skt)
                        .Where(skt.StringKeyID == sst.StringKeyID & sst.MandantenspracheID == ID);
                    // Every row joins a key from stringkey with this language's text from
                    // sprachstring, where MandantenspracheID equals this record's ID.
                    using (IDataReaderEx RD = dbc.getResultReaderEx(q.QueryString))
                        while (RD.Read())
                            _dictStrings.Add(RD.GetString(skt.aKey.Alias), RD.GetString(sst.aText.Alias));
                }
                return _dictStrings;
            }
        }

        /// <summary>
        /// Meldet, ob die ISO-Werte für die Ergänzung für die Zustände um Sprachansagen bereit sind
        /// </summary>
        public bool ISO639_2B_Ready
        {
            get
            {
                // True only for the listed three-letter codes. Any other code, including an empty
                // one, gives false.
                return (iso639_2B == "ger" || iso639_2B == "eng" || iso639_2B == "spa" || iso639_2B == "fre" || iso639_2B == "esp");
            }
        }

        /// <summary>
        /// Holt oder setzt die ID der Basissprache. Unterstützt mehrere Sprachprofile.
        /// </summary>
        public int BasisSprachID
        {
            get
            {
                return basisSprachID;
            }
            set
            {
                // Rejects values that DatensatzToolkit does not accept as an ID, before the field
                // is changed.
                if (!DatensatzToolkit.IsValidID(value))
                    throw new ArgumentException(Sprachtools.Translate("BasisSprachID muss eine gültige SprachID sein"));
                basisSprachID = value;
            }
        }

        /// <summary>
        /// Holt oder setzt die Bezeichnung (z. B.: "Deutsch" oder "Italienisch") für die Sprache
        /// </summary>
        public string Bezeichnung
        {
            get
            {
                return zjBezeichnung.GetString();
            }

            set
            {
                // Whitespace-only names count as empty and are rejected, so the stored JSON entry
                // for the user's language is never blank through this setter.
                if (value == null || value.Trim() == "")
                    throw new ArgumentException(Sprachtools.Translate("Bezeichnung darf nicht null oder leer sein"));
                zjBezeichnung.SetString(value);
            }
        }

        /// <summary>
        /// Holt die Bezeichnung (z. B.: "Deutsch") für die Sprache in der deutschen Sprache.
        /// </summary>
        public string BezeichnungDeutsch
        {
            get
            {
                // Copies the whole JSON into the German-keyed holder, so the German entry is read
                // from the same stored name data.
                zjBezeichnungDeutsch.JSON = zjBezeichnung.JSON;
                return zjBezeichnungDeutsch.GetString();
            }
        }

        /// <summary>
        /// Holt oder setz das CSV-Kürzel der Sprache. Wird benötigt, um Dezimaltrennzeichen in Text, der aus CSV-Dokumenten kommt, aufzudröseln.
        /// </summary>
        public string CSVkürzel
        {
            get
            {
                // The reference check keeps the current user's own language from asking itself,
                // which would recurse without end. The value found is cached in the field, so
                // later reads return it directly.
                if (string.IsNullOrEmpty(csvkürzel) && !ReferenceEquals(User.Current.Sprache, this))
                {
                    csvkürzel = User.Current.Sprache.CSVkürzel;
                }
                return csvkürzel;
            }
            set
            {
                csvkürzel = value;
            }
        }

        /// <summary>
        /// Holt oder setzt die ISO639_2B Sprachbezeichnung für die Zustandsansagen (Ansage von Stationsnamen bei aktiven Türen)
        ///
        /// Zulässige Parameter: "ger", "eng", "spa", "fre", "esp"
        /// </summary>
        public string ISO639_2B
        {
            get
            {
                if (iso639_2B == "esp")
                    return "spa";
                else
                    return iso639_2B;
            }
            set
            {
                // For "ger" the shared ISOcode.GER instance is stored. SprachListeTabelle compares
                // against it by reference, so only this path makes that comparison true.
                if (value == "ger")
                {
                    isocode = ISOcode.GER;
                    iso639_2B = value;
                }
                else
                {
                    // "esp" is stored as "spa". Setting "esp" therefore ends with ISO639_2B and
                    // the ISOcode both built from "spa".
                    if (value == "esp")
                        value = "spa";
                    isocode = new ISOcode(value);
                    iso639_2B = value;
                }
            }
        }

        /// <summary>
        /// Der Select-Query
        /// </summary>
        protected override string SelectQuery
        {
            get
            {
                Table t = EntityParameter.Tabelle;
                // Reads the row of the entity table whose primary key equals ID. The LEFT JOIN
                // keeps the row when no sprache entry matches, and then the ISO column read by
                // LoadFields is empty.
                return "SELECT * FROM " + t.TableName + " LEFT JOIN sprache ON sprache.glSprachID=mandantensprache.SprachID WHERE " + t.PrimaryKey.ColumnName + "=" + ID.ToString();
            }
        }

        /// <summary>
        /// Holt den Namen der Tabelle, in der die Sprachbezeichnungen in diese Sprache übersetzt vorliegen (für Deutsch "sprache", sonst eine temporäre Tabelle).
        /// </summary>
        public string SprachListeTabelle
        {
            get
            {
                string sprach_id;
                try
                {
                    // German uses the sprache table itself. This branch is taken only when the
                    // ISOcode is the shared GER instance from the ISO639_2B setter.
                    if (ReferenceEquals(this.isocode, ISOcode.GER))
                    {
                        sprach_id = "sprache";
                    }
                    else if (!tmpTableDict.TryGetValue(this.ID, out sprach_id))
                    {
                        // This local table object, with alias "s", only supplies the table and
                        // column names for the LIKE pattern below. It shadows the field st.
                        SpracheTable st = new SpracheTable("s");
                        // GUID format "N" gives 32 hex digits without hyphens, so the table name
                        // is a plain identifier that is unique for each call.
                        sprach_id = "TEMP_" + Guid.NewGuid().ToString("N");
                        this.Db.nonquery("DROP TEMPORARY TABLE IF EXISTS " + sprach_id);
                        // For each string key tied to a source path that matches the pattern, the
                        // name is taken in this language. When that text is null or empty, the
                        // text of MandantenspracheID 1 is used instead. The row is matched to
                        // sprache by comparing aSprache with the ID-1 text, which gives
                        // glSprachID, the translated name and ISO639_2B.
                        this.Db.nonquery("CREATE TEMPORARY TABLE " + sprach_id + " SELECT " +
                            "sp.glSprachID," +
                            "IF((ISNULL(spst2.aText) OR spst2.aText='')," +
                            "spst1.aText," +
                            "spst2.aText)" +
                            " AS aSprache, " +
                            "sp.ISO639_2B " +
                            "FROM stringkeysourcefiles sksf " +
                            "JOIN sprachstringfile ssf ON ssf.FileID=sksf.FileID " +
                            "JOIN stringkey sk ON ssf.StringKeyID=sk.StringKeyID " +
                            "JOIN sprachstring spst1 ON sk.StringKeyID=spst1.StringKeyID AND spst1.MandantenspracheID=1 " +
                            "LEFT JOIN sprachstring spst2 ON sk.StringKeyID=spst2.StringKeyID AND spst2.MandantenspracheID=" + ID.ToString() + " " +
                            "JOIN sprache sp ON sp.aSprache=spst1.aText " +
                            "WHERE sksf.Filepath LIKE" + DbTools.ValueToDBValue("datenbank%" + st.TableName + "%" + st.aSprache.ColumnName)
                            );
                        // Copies the sprache row with glSprachID 0 unchanged, so that entry is
                        // also in the list.
                        this.Db.nonquery("INSERT INTO " + sprach_id + " SELECT glSprachID, aSprache,ISO639_2B FROM sprache WHERE glSprachID=0");
                        // Caches the temporary table name for this ID in the static dictionary, so
                        // the table is built only once per language ID.
                        tmpTableDict.Add(ID, sprach_id);
                    }
                }
                catch
                {
                    // Any failure in building the table makes the property return the untranslated
                    // sprache table.
                    sprach_id = "sprache";
                }
                return sprach_id;
            }
        }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        /// Legt die Entitätsparameter (Tabelle, Bezeichnung, Geschlecht) für die Sprache fest.
        /// </summary>
        protected override void CreateEntityParameter(WindowsControlLibrary.Base.Helper.EntityParams Parms)
        {
            // SelectQuery builds its FROM and key column from this table, so the language record
            // is read from mandantensprache.
            Parms.Tabelle = Tables.Mandantensprache;
            Parms.EntityBezeichnung = "Sprache";
            Parms.EntityGeschlecht = WindowsControlLibrary.Base.Helper.Geschlecht.Weiblich;
        }
        #endregion Protected Methods

        #region Public Methods

        /// <summary>
        /// Holt den MASTERSTRING für einen angegebenen Key.
        /// </summary>
        /// <param name="Key">Der Key (z. B.: "AUSGANG_ANZEIGE")</param>
        /// <returns>Der MASTERSTRING (z. B.: "Das Betreten der Türanlage ist verboten")</returns>
        public string GetMasterStringFromKey(string Key)
        {
            // Uses the key exactly as given, with none of the conversion, escape handling or
            // fallback that GetSprachString applies.
            return DictStrings[Key];
        }
        /// <summary>
        /// Liefert die zu speichernden Felder der Sprache (Basissprache und Bezeichnung).
        /// </summary>
        protected override Parameter[] GetSaveFields()
        {
            //Felder der Sprachen-Tabelle speichern.
            Parameter[] RetParms =
            {
                new Parameter(mst.SprachID,this.basisSprachID),
                new Parameter(mst.aBezeichnung,zjBezeichnung.JSON)
            };
            // Only the base language ID and the name JSON are saved. The ISO code, the CSV
            // abbreviation and the in-memory strings are not part of the saved fields.
            return RetParms;
        }

        /// <summary>
        /// Zeichenfolge der Sprache für das Schlüsselwort
        /// </summary>
        /// <param name="Key">Schlüsselwort</param>
        /// <returns>Zeichenfolge</returns>
        public string GetSprachString(string Key, Domain D)
        {
            string absTxt, post, vor, sprache, masterstring;
            int vorlen, postlen;
            if (Key == null)
                return "";
            // For the Mandantensprache with ID 1, for blank keys, and for keys wrapped in angle
            // brackets such as "<leer>", the key itself is returned without any lookup.
            if (ID == 1 || Key.Trim() == "" || (Key[0] == '<' && Key[Key.Length - 1] == '>'))
                return Key;
            // Counts only leading and trailing space characters. For "  Name " the count is 2 in
            // front and 1 at the end.
            vor = Key.TrimStart(' ');
            vorlen = Key.Length - vor.Length;
            post = Key.TrimEnd(' ');
            postlen = Key.Length - post.Length;
            // The key is converted through KeyKonvertieren_V3 with domain D. Real tab characters
            // are turned into the literal "\t", because stored keys and texts hold escape
            // sequences.
            masterstring = DictStrings[Sprachtools.KeyKonvertieren_V3(Key, D).Replace("\t", "\\t")];
            // A null text becomes an empty string, which the final check turns back into the
            // original key.
            if (masterstring == null)
                sprache = "";
            else
                sprache = masterstring.Replace("\\n", "\n").Replace("\\r", "\r").Replace("\\t", "\t");
            // Restores the key's own leading spaces. If "  Name " translates to "Nom", this step
            // gives "  Nom".
            if (vorlen > 0)
            {
                sprache = sprache.TrimStart(' ');
                sprache = sprache.PadLeft(sprache.Length + vorlen);
            }
            // Does the same at the end, so the trace above ends as "  Nom ", with the key's space
            // count kept on both sides.
            if (postlen > 0)
            {
                sprache = sprache.TrimEnd(' ');
                sprache = sprache.PadRight(sprache.Length + postlen);
            }
            // When no usable translation exists, the caller gets the key back instead of blank
            // text.
            if (sprache.Trim() == "")
                return Key;
            else
                return sprache;
        }
        public string GetSprachString(string Key, params object[] Variablen)
        {
            // Uses Domain.Frei. Braces in the translated text are format placeholders, so
            // unbalanced braces make string.Format throw a FormatException.
            return string.Format(GetSprachString(Key, Domain.Frei), Variablen);
        }

        /// <summary>
        /// Format, um eine Zeichenfolge mit Werten zu formatieren.
        /// </summary>
        /// <param name="Key">Zeichenfolge</param>
        /// <param name="Variablen">Formatierungsvorlage</param>
        /// <returns>Formatierte Zeichenfolge</returns>
        public string GetSprachString(string Key, Domain D, params object[] Variablen)
        {
            return string.Format(GetSprachString(Key, D), Variablen);
        }

        /// <summary>
        /// Lädt die Felder in die .NET-Arbeitsbereich.
        /// </summary>
        /// <param name="RD">Reader des SELECTs im Base-Konstruktor.</param>
        protected override void LoadFields(IDataReaderEx RD)
        {
            // mst and st come from field initializers, which C# runs before the base constructor,
            // so they are set here even when loading happens during construction.
            basisSprachID = RD.GetInt32(mst.SprachID.ColumnName);
            zjBezeichnung.JSON = RD.GetString(mst.aBezeichnung.ColumnName);
            csvkürzel = RD.GetNullsafeString("aCultureName");
            try
            {
                // Goes through the ISO639_2B setter, so isocode is set too and "esp" is normalized
                // to "spa".
                ISO639_2B = RD.GetString(st.Iso6392b.ColumnName);
            }
            catch
            {
                // If reading the ISO column throws, for example because the LEFT JOIN found no
                // sprache row, the language is treated as German with CSV abbreviation "de".
                ISO639_2B = "ger";
                csvkürzel = "de";
            }
        }

        /// <summary>
        /// Setzt den Text innerhalb einer Zeichenfolge und legt diesen im Speicher ab.
        /// </summary>
        /// <param name="Key">Zeichenfolge</param>
        /// <param name="Value">Text</param>
        /// <returns>Meldet, ob der Text im Speicher abgelegt wurde.</returns>
        public bool SetSprachString(string Key, string Value)
        {
            bool ausgabe;
            // Reading DictStrings first makes sure the dictionary is loaded, so the write to
            // _dictStrings below never meets null. Unknown keys are not added and give false.
            if (DictStrings.ContainsKey(Key))
            {
                _dictStrings[Key] = Value;
                ausgabe = true;
            }
            else
                ausgabe = false;
            return ausgabe;
        }

        /// <summary>
        /// Das Datum im Kulturformat der Zeichenfolge ausgeben
        /// </summary>
        /// <param name="DT">Datum</param>
        /// <returns>Datum in der Zeichenfolge</returns>
        public string ToShortDateString(DateTime DT)
        {
            // Formats with this language's culture, both its short date pattern and its
            // culture-specific symbols, and not with the thread's culture.
            return DT.ToString(ci.DateTimeFormat.ShortDatePattern, ci);
        }
        /// <summary>
        /// Die Uhrzeit im Kulturformat des Datums ausgeben
        /// </summary>
        /// <param name="DT">Uhrzeit</param>
        /// <returns>Uhrzeit in der Zeichenfolge</returns>
        public string ToShortTimeString(DateTime DT)
        {
            return DT.ToString(ci.DateTimeFormat.ShortTimePattern, ci);
        }

        /// <summary>
        /// Ersetzt entweder einen vorhandenen Stringkey, oder fügt diesen hinzu.
        /// </summary>
        /// <param name="Key">Namen des zu ersetztenden Stringkeys.</param>
        /// <param name="Value">Der neue Wert des Stringkey-Objektes.</param>
        /// <returns>true, wenn der Stringkey neu hinzugefügt wurde, false, wenn er ersetzt wurde.</returns>
        public bool Upsert_SprachString(string Key, string Value)
        {
            bool ergebnis;
            // Unlike SetSprachString, a missing key is added. The return value is true only when a
            // new key was added.
            if (DictStrings.ContainsKey(Key))
            {
                _dictStrings[Key] = Value;
                ergebnis = false;
            }
            else
            {
                DictStrings.Add(Key, Value);
                ergebnis = true;
            }
            return ergebnis;
        }

        /// <summary>
        /// Prüfung vor dem Speichern; für Sprachen ist keine Prüfung nötig.
        /// </summary>
        protected override void ValidateBeforeSave()
        {
        }
        #endregion Public Methods

        #region Übersetzungstools basierend auf Google Web Translator

        /// <summary>
        /// liest HTML-Code einer Internetseite aus und speichert diesen als String linesSeite
        /// </summary>
        /// <param name="URL">die URL der Internetseite</param>
        private static string getHTML(string URL)
        {
            // Starts from UTF-8 and switches to the response's declared charset when there is one.
            Encoding enc;
            HttpWebRequest webrequest = (HttpWebRequest)WebRequest.Create(URL);
            HttpWebResponse webresponse = (HttpWebResponse)webrequest.GetResponse();
            enc = Encoding.UTF8;
            try
            {
                if (webresponse != null)
                {
                    if (!string.IsNullOrEmpty(webresponse.CharacterSet))
                        enc = Encoding.GetEncoding(webresponse.CharacterSet);
                }
            }
            catch (ArgumentException)
            {
            }
            var readStream = new StreamReader(webresponse.GetResponseStream(), enc);
            string linesSeite = readStream.ReadToEnd();
            // The reader and the response are closed by hand here, so they are closed only when
            // the read succeeds.
            readStream.Close();
            webresponse.Close();
            return linesSeite;
        }

        /// <summary>
        /// gibt den ISO-kode für die angegebene Sprache zu Google zurück
        /// </summary>
        /// <param name="Sprache">die deutsche Bezeichnung für eine Sprache</param>
        public static string SpracheFuerGoogleUebersetzer(string Sprache)
        {
            // The name is first mapped to the key of the string whose text equals it, and then
            // upper-cased. For example, if a sprachstring with text "French" has the key
            // "Französisch", the switch sees "FRANZÖSISCH" and returns "fr".
            switch (SprachnameAufDe(Sprache).ToUpper())
            {
                #region Alle Sprachen mit Sätzen von rechts nach links
                // The codes used here are the language codes the translation site expects, so they
                // do not all follow ISO 639-1.
                case "ARABISCH": Sprache = "ar"; break;
                case "HEBRÄISCH": Sprache = "iw"; break;
                case "KURDISCH": Sprache = "ku"; break;
                case "PASCHTU": Sprache = "ps"; break;
                case "PERSISCH": Sprache = "fa"; break;
                case "SINDHI": Sprache = "sd"; break;
                case "URDU": Sprache = "ur"; break;
                #endregion Alle Sprachen mit Sätzen von rechts nach links

                #region Alle anderen Sprachen
                case "AFRIKAANS": Sprache = "af"; break;
                case "ALBANISCH": Sprache = "sq"; break;
                case "AMHARISCH": Sprache = "am"; break;
                case "ARMENISCH": Sprache = "hy"; break;
                case "ASERBAIDSCHANISCH (AZERI)": Sprache = "az"; break;
                case "BASKISCH": Sprache = "eu"; break;
                case "BENGALISCH": Sprache = "bn"; break;
                case "BIRMANISCH": Sprache = "my"; break;
                case "BOSNISCH": Sprache = "bs"; break;
                case "BULGARISCH": Sprache = "bg"; break;
                case "CEBUANO": Sprache = "ceb"; break;
                case "CHICHEWA": Sprache = "ny"; break;
                case "CHINESISCH": Sprache = "zh-TW"; break;
                case "DÄNISCH": Sprache = "da"; break;
                case "DEUTSCH": Sprache = "de"; break;
                case "ENGLISCH": Sprache = "en"; break;
                case "ESPERANTO": Sprache = "eo"; break;
                case "ESTNISCH": Sprache = "et"; break;
                case "FILIPINO": Sprache = "tl"; break;
                case "FINNISCH": Sprache = "fi"; break;
                case "FRANZÖSISCH": Sprache = "fr"; break;
                case "FRIESISCH": Sprache = "fy"; break;
                case "GALIZISCH": Sprache = "gl"; break;
                case "GEORGISCH": Sprache = "ka"; break;
                case "GRIECHISCH": Sprache = "el"; break;
                case "GUJARATI": Sprache = "gu"; break;
                case "HAITIANISCH": Sprache = "ht"; break;
                case "HAUSA": Sprache = "ha"; break;
                case "HAWAIISCH": Sprache = "haw"; break;
                case "HINDI": Sprache = "hi"; break;
                case "HMONG": Sprache = "hmn"; break;
                case "IGBO": Sprache = "ig"; break;
                case "INDONESISCH": Sprache = "id"; break;
                case "IRISCH": Sprache = "ga"; break;
                case "ISLÄNDISCH": Sprache = "is"; break;
                case "ITALIENISCH": Sprache = "it"; break;
                case "JAPANISCH": Sprache = "ja"; break;
                case "JAVANISCH": Sprache = "jw"; break;
                case "JIDDISCH": Sprache = "yi"; break;
                case "KANNADA": Sprache = "kn"; break;
                case "KASACHISCH": Sprache = "kk"; break;
                case "KATALANISCH": Sprache = "ca"; break;
                case "KHMER": Sprache = "km"; break;
                case "KIRGISISCH": Sprache = "ky"; break;
                case "KOREANISCH": Sprache = "ko"; break;
                case "KORSISCH": Sprache = "co"; break;
                case "KROATISCH": Sprache = "hr"; break;
                case "LAO": Sprache = "lo"; break;
                case "LATEINISCH": Sprache = "la"; break;
                case "LETTISCH": Sprache = "lv"; break;
                case "LITAUISCH": Sprache = "lt"; break;
                case "LUXEMBURGISCH": Sprache = "lb"; break;
                case "MALAGASY": Sprache = "mg"; break;
                case "MALAYALAM": Sprache = "ml"; break;
                case "MALAYSISCH": Sprache = "ms"; break;
                case "MALTESISCH": Sprache = "mt"; break;
                case "MAORI": Sprache = "mi"; break;
                case "MARATHI": Sprache = "mr"; break;
                case "MAZEDONISCH": Sprache = "mk"; break;
                case "MONGOLISCH": Sprache = "mn"; break;
                case "NEPALESISCH": Sprache = "ne"; break;
                case "NIEDERLÄNDISCH": Sprache = "nl"; break;
                case "NORWEGISCH": Sprache = "no"; break;
                case "POLNISCH": Sprache = "pl"; break;
                case "PORTUGIESISCH": Sprache = "pt"; break;
                case "PUNJABI": Sprache = "pa"; break;
                case "RUMÄNISCH": Sprache = "ro"; break;
                case "RUSSISCH": Sprache = "ru"; break;
                case "SAMOANISCH": Sprache = "sm"; break;
                case "SCHOTTISCH-GÄLISCH": Sprache = "gd"; break;
                case "SCHWEDISCH": Sprache = "sv"; break;
                case "SERBISCH": Sprache = "sr"; break;
                case "SESOTHO": Sprache = "st"; break;
                case "SHONA": Sprache = "sn"; break;
                case "SINGHALESISCH": Sprache = "si"; break;
                case "SLOWAKISCH": Sprache = "sk"; break;
                case "SLOWENISCH": Sprache = "sl"; break;
                case "SOMALI": Sprache = "so"; break;
                case "SPANISCH": Sprache = "es"; break;
                case "SUAHELI": Sprache = "sw"; break;
                case "SUNDANESISCH": Sprache = "su"; break;
                case "TADSCHIKISCH": Sprache = "tg"; break;
                case "TAMIL": Sprache = "ta"; break;
                case "TELUGU": Sprache = "te"; break;
                case "THAILÄNDISCH": Sprache = "th"; break;
                case "TSCHECHISCH": Sprache = "cs"; break;
                case "TÜRKISCH": Sprache = "tr"; break;
                case "UKRAINISCH": Sprache = "uk"; break;
                case "UNGARISCH": Sprache = "hu"; break;
                case "USBEKISCH": Sprache = "uz"; break;
                case "VIETNAMESISCH": Sprache = "vi"; break;
                case "WALISISCH": Sprache = "cy"; break;
                case "WEIßRUSSISCH": Sprache = "be"; break;
                case "XHOSA": Sprache = "xh"; break;
                case "YORUBA": Sprache = "yo"; break;
                case "ZULU": Sprache = "zu"; break;
                    #endregion Alle anderen Sprachen

                // Any name without a case, including an empty lookup result, falls back to German,
                // "de".
                default:
                    Sprache = "de";
                    break;
            }
            return Sprache;
        }

        /// <summary>
        /// Ermittelt anhand der angegebenen Parameter die optimale Ausgabesprache.
        /// </summary>
        public static int SpracheSuchen(int LandID, int SprachID, string SprachkürzelISO, FenvitoEinrichtung.FenvitoEinrichtung Einrichtung, bool Unterspracheausgeben)
        {
            // sprachid_base holds the sprache-table ID that is returned when Unterspracheausgeben
            // is true. Otherwise the mandantensprache ID in sprachid_main is returned.
            int sprachid_base = SprachID;
            int sprachid_main = 0;
            string iso = SprachkürzelISO;
            var einrichtung = Einrichtung;
            DB_Connection Db = User.Current.Datenbankverbindung;
            IList einrlist;
            if (einrichtung == null)
                einrichtung = FenvitoEinrichtung.FenvitoEinrichtung.GetEinrichtung();
            if (DatensatzToolkit.IsValidID(SprachID))
            {
                //Mastersprach-ID aus SprachID und [optional] ISO lesen
                sprachid_main = Convert.ToInt32(Db.getScalar("SELECT " +
                    Db.Functions.SQL_Cache.ExpressionString +
                    " MandantenspracheID FROM mandantensprache WHERE SprachID=" +
                    SprachID.ToString() +
                    (string.IsNullOrEmpty(iso) ? "" : " OR ISO639_2B=" + DbTools.ValueToDBValue(iso))));
                // When a sub-language is wanted, the caller's own SprachID is returned as soon as
                // a matching mandantensprache exists.
                if (Unterspracheausgeben && DatensatzToolkit.IsValidID(sprachid_main))
                    return sprachid_base;
            }
            if (sprachid_main == 0)
            {
                //MastersprachID aus LandID mit Base-SprachID und ISO abgleichen
                einrlist = Db.getSingleRow("SELECT " +
                    Db.Functions.SQL_Cache.ExpressionString +
                    " SprachID,ISO639_2B FROM land LEFT JOIN sprache ON sprache.glSprachID=land.SprachID WHERE LandID=" + LandID.ToString());
                if (einrlist != null && einrlist.Count != 0)
                {
                    sprachid_main = Convert.ToInt32(einrlist[0]);

                    iso = einrlist[1] == null ? "" : einrlist[1].ToString();
                    sprachid_base = sprachid_main;
                }
                //neue SprachIDs aus setzen
                sprachid_main = Convert.ToInt32(Db.getScalar("SELECT " +
                    Db.Functions.SQL_Cache.ExpressionString +
                    " MandantenspracheID FROM mandantensprache WHERE SprachID=" +
                    sprachid_main.ToString() +
                    (string.IsNullOrEmpty(iso) ? "" : " OR ISO639_2B=" + DbTools.ValueToDBValue(iso))));
                if (Unterspracheausgeben && DatensatzToolkit.IsValidID(sprachid_main))
                    return sprachid_base;
            }
            //IDs aus Einrichtung, Mandant
            if (sprachid_main == 0 && DatensatzToolkit.IsValidID(einrichtung.AlternativSprachID))
            {
                //Alternativsprache aus Einrichtung
                sprachid_main = einrichtung.AlternativSprachID;
                if (Unterspracheausgeben && DatensatzToolkit.IsValidID(sprachid_main))
                    return einrichtung.Alternativsprache.BasisSprachID;
            }

            // Fourth step: the client's language. Its mandantensprache ID and the sprache ID
            // joined to it replace both values when the join finds a row.
            if (sprachid_main == 0)
            {
                sprachid_main = User.Current.Mandant.SprachID;
                einrlist = Db.getSingleRow("SELECT " +
                    Db.Functions.SQL_Cache.ExpressionString +
                    " m.MandantenspracheID,s.glSprachID FROM mandantensprache m JOIN sprache s ON s.glSprachID=m.SprachID WHERE m.SprachID=" +
                    sprachid_main.ToString());
                if (einrlist != null && einrlist.Count > 0)
                {
                    sprachid_main = Convert.ToInt32(einrlist[0]);
                    sprachid_base = Convert.ToInt32(einrlist[1]);
                }
                if (Unterspracheausgeben && DatensatzToolkit.IsValidID(sprachid_main))
                    return sprachid_base;
            }
            //Sprache aus Benutzerprofil
            Sprache sprach_benutzer = User.Current.Profile.Sprache;
            // Fifth step: the language in the current user's profile, when there is one.
            if (sprachid_main == 0 && sprach_benutzer != null)
            {
                sprachid_main = sprach_benutzer.ID;
                if (Unterspracheausgeben && DatensatzToolkit.IsValidID(sprachid_main))
                    return sprach_benutzer.BasisSprachID;
            }
            // Last resort: mandantensprache ID 1, or base sprache ID 17 in sub-language mode.
            if (sprachid_main == 0)
            {
                sprachid_main = 1;
                if (Unterspracheausgeben)
                {
                    sprachid_base = 17;
                    return sprachid_base;
                }
            }
            return sprachid_main;
        }

        /// <summary>
        /// Wandelt einen auf Google-Übersetzer angepassten Sprachenamen in einen deutschen Sprachenamen um
        /// </summary>
        /// <param name="JeweiligerName">der Sprachname laut Google</param>
        /// <returns>der entsprechende deutsche Sprachenname</returns>
        public static string SprachnameAufDe(string JeweiligerName)
        {
            string szzeichenkette = "SELECT aKey FROM stringkey INNER JOIN sprachstring ON stringkey.StringKeyID=sprachstring.StringKeyID WHERE sprachstring.aText=" + DbTools.ValueToDBValue(JeweiligerName) + "";
            // Returns the first key whose translated text equals the given name. If no row
            // matches, an empty string is returned.
            return Convert.ToString(User.Current.Datenbankverbindung.getScalar(szzeichenkette));
        }

        /// <summary>
        /// liefert einen Text am Umweg über einer dritten Sprache übersetzt - relevant, da die automatische Übersetzung über Google für viele Sprachen von einer zur anderen z. T. schlechtere Ergebnisse liefert oder die direkte Übersetzung gar nicht angeboten wird
        /// </summary>
        /// <param name="Text">der ursprünglich zu übersetzende Text</param>
        /// <param name="OrigSprache">die ursprüngliche Sprache als deutschsprachiger Name</param>
        /// <param name="FRSprache">die neue Sprache als deutschsprachiger Name</param>
        /// <returns>der übersetzte Text</returns>
        public static string umwegUebersetzer(string Text, string OrigSprache, string FRSprache)
        {
            // Translates in two web requests: first from the source language to English, then from
            // English to the target. Each request goes through WebTranslateMulti with its own HTML
            // extraction.
            return WebTranslateMulti(WebTranslateMulti(Text, OrigSprache, "englisch"), "englisch", FRSprache);
        }

        /// <summary>
        /// liefert einen automatisch mit Hilfe Googles übersetzten Übersetzungsvorschlag zwecks maschineller Anfertigung einer Übersetzung
        /// </summary>
        /// <param name="Text">der zu übersetzende Text</param>
        /// <param name="OrigSprache">die Ausgangssprache als deutscher Name</param>
        /// <param name="FRSprache">die neue Sprache, auf die übersetzt werden soll, als deutscher Name </param>
        /// <returns>der übersetzte Text</returns>
        public static string WebTranslateMulti(string Text, string OrigSprache, string FRSprache)
        {
            string inputText;
            string outputText = "";
            int begin = 26;
            int ende = 26;
            // The page is fetched before the empty-text check, so even an empty Text costs one web
            // request.
            // The setting "Übersetzer URL" points the request at another address.
            string url = "https://translate.google.com/m";
            // A value under the current user's registry base path can replace the default address.
            using (Microsoft.Win32.RegistryKey rkUser = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(User.Current.RegistryBasePath))
            {
                if (rkUser != null) url = rkUser.GetValue("Übersetzer URL", url).ToString();
            }
            // Both language names are turned into site codes. The text is URL-encoded, so spaces
            // and special characters reach the query string safely.
            inputText = getHTML(url + "?hl=de&sl=" +
                SpracheFuerGoogleUebersetzer(OrigSprache) + "&tl=" + SpracheFuerGoogleUebersetzer(FRSprache) +
                "&ie=UTF-8&prev=_m&q=" + WebUtility.UrlEncode(Text));

            if (Text == "")
                outputText = "";
            else
            {
                // The target language decides which HTML markers enclose the result. Left-to-right
                // and right-to-left scripts use different div attributes and different end
                // markers.
                switch (SprachnameAufDe(FRSprache).ToUpper())
                {
                    #region Alles in einem Rutsch
                    case "AFRIKAANS":
                    case "ALBANISCH":
                    case "ASERBAIDSCHANISCH (AZERI)":
                    case "BASKISCH":
                    case "BOSNISCH":
                    case "CEBUANO":
                    case "CHICHEWA":
                    case "CHINESISCH":
                    case "DÄNISCH":
                    case "DEUTSCH":
                    case "ENGLISCH":
                    case "ESPERANTO":
                    case "ESTNISCH":
                    case "FILIPINO":
                    case "FINNISCH":
                    case "FRANZÖSISCH":
                    case "FRIESISCH":
                    case "GALIZISCH":
                    case "HAITIANISCH":
                    case "HAUSA":
                    case "HAWAIISCH":
                    case "HMONG":
                    case "IGBO":
                    case "INDONESISCH":
                    case "IRISCH":
                    case "ISLÄNDISCH":
                    case "ITALIENISCH":
                    case "JAVANISCH":
                    case "KATALANISCH":
                    case "KORSISCH":
                    case "KROATISCH":
                    case "LATEINISCH":
                    case "LETTISCH":
                    case "LITAUISCH":
                    case "LUXEMBURGISCH":
                    case "MALAGASY":
                    case "MALAYSISCH":
                    case "MALTESISCH":
                    case "MAORI":
                    case "NIEDERLÄNDISCH":
                    case "NORWEGISCH":
                    case "POLNISCH":
                    case "PORTUGIESISCH":
                    case "RUMÄNISCH":
                    case "SAMOANISCH":
                    case "SCHOTTISCH-GÄLISCH":
                    case "SCHWEDISCH":
                    case "SESOTHO":
                    case "SHONA":
                    case "SLOWAKISCH":
                    case "SLOWENISCH":
                    case "SOMALI":
                    case "SPANISCH":
                    case "SUAHELI":
                    case "SUNDANESISCH":
                    case "TSCHECHISCH":
                    case "TÜRKISCH":
                    case "UNGARISCH":
                    case "USBEKISCH":
                    case "VIETNAMESISCH":
                    case "WALISISCH":
                    case "XHOSA":
                    case "YORUBA":
                    case "ZULU":
                        // begin points at the start of the result div, whose marker is 26
                        // characters long. ende is the last position of the closing div that comes
                        // before the form.
                        begin = inputText.IndexOf("<div dir=\"ltr\" class=\"t0\">");
                        ende = inputText.LastIndexOf("</div><form action=\"/m?hl=de&amp;");
                        break;
                    #endregion Alles in einem Rutsch
                    #region Mit '<div dir="ltr" class="o1">' nach '</div>
                    case "AMHARISCH":
                    case "ARMENISCH":
                    case "BENGALISCH":
                    case "BIRMANISCH":
                    case "BULGARISCH":
                    case "GEORGISCH":
                    case "GRIECHISCH":
                    case "GUJARATI":
                    case "HINDI":
                    case "JAPANISCH":
                    case "KANNADA":
                    case "KASACHISCH":
                    case "KHMER":
                    case "KIRGISISCH":
                    case "KOREANISCH":
                    case "LAO":
                    case "MALAYALAM":
                    case "MARATHI":
                    case "MAZEDONISCH":
                    case "MONGOLISCH":
                    case "NEPALESISCH":
                    case "PUNJABI":
                    case "RUSSISCH":
                    case "SERBISCH":
                    case "SINGHALESISCH":
                    case "TADSCHIKISCH":
                    case "TAMIL":
                    case "TELUGU":
                    case "THAILÄNDISCH":
                    case "UKRAINISCH":
                    case "WEIßRUSSISCH":
                        // For these languages the result ends where the div with class "o1"
                        // begins, and not at the form.
                        begin = inputText.IndexOf("<div dir=\"ltr\" class=\"t0\">");
                        ende = inputText.LastIndexOf("</div><div dir=\"ltr\" class=\"o1\">");
                        break;
                    #endregion Mit '<div dir="ltr" class="o1">' nach '</div>
                    #region Arabisch und Jiddisch
                    case "ARABISCH":
                    case "JIDDISCH":
                        // Right-to-left languages whose result is followed by an "o1" div.
                        begin = inputText.IndexOf("<div dir=\"rtl\" class=\"t0\">");
                        ende = inputText.LastIndexOf("</div><div dir=\"rtl\" class=\"o1\">");
                        break;
                    #endregion Arabisch und Jiddisch
                    #region Hebräisch, Kurdisch, Paschtu, Persisch, Sindhi und Urdu
                    case "HEBRÄISCH":
                    case "KURDISCH":
                    case "PASCHTU":
                    case "PERSISCH":
                    case "SINDHI":
                    case "URDU":
                        // Right-to-left languages whose result is followed by the form.
                        begin = inputText.IndexOf("<div dir=\"rtl\" class=\"t0\">");
                        ende = inputText.LastIndexOf("</div><form action=\"/m?hl=de&amp;");
                        break;
                    #endregion Hebräisch, Kurdisch, Paschtu, Persisch, Sindhi und Urdu
                    default:
                        // For an unsupported target the user is told so, and the page is replaced
                        // by a fixed snippet. Tracing it, begin is 0 and ende is 27, so the text
                        // cut out is a single space.
                        System.Windows.Forms.MessageBox.Show(FenvitoBaseForm4.MainWindow, Sprachtools.Translate("Die Übersetzung auf die genannte Sprache wird von Google nicht angeboten"));
                        inputText = "<div dir=\"ltr\" class=\"t0\"> </div><form action=\"/m?hl=de&amp;";
                        begin = inputText.IndexOf("<div dir=\"ltr\" class=\"t0\">");
                        ende = inputText.LastIndexOf("</div><form action=\"/m?hl=de&amp;");
                        break;
                }
                try
                {
                    bool gefunden = false;
                    // If the expected start marker is missing, the newer result-container layout
                    // is tried. Its marker is 30 characters long, which is why 30 is added.
                    if (begin == -1)
                    {
                        begin = inputText.IndexOf("<div class=\"result-container\">");
                        if (begin > -1)
                        {
                            begin += 30;
                            ende = inputText.IndexOf("</div>", begin);
                            outputText = inputText.Substring(begin, ende - begin);
                            gefunden = true;
                        }
                    }
                    if (!gefunden)
                        outputText = inputText.Substring(begin + 26, ende - begin - 26);
                    // Decodes only the listed HTML entities. Braces are swapped for placeholder
                    // words before the first letter is upper-cased and are restored after it.
                    outputText = outputText.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&#39;", "'")
                        .Replace("&#8226;", "•").Replace("&#216;", "Ø").Replace("&#1740;", "ی").Replace("&#601;", "ə")
                        .Replace("&#7897;", "ộ").Replace("&#7909;", "ụ").Replace("{", "geschweifteklammerersatz1").Replace("}", "geschweifteklammerersatz2"); //Steuerzeichenersatz
                    // An empty extracted text has no first character, so this indexing throws and
                    // the catch below handles it.
                    outputText = outputText[0].ToString().ToUpper() + outputText.Substring(1); //erster Buchstabe in Großbuchstaben
                    outputText = outputText.Replace("geschweifteklammerersatz1", "{").Replace("geschweifteklammerersatz2", "}");
                }
                catch (Exception ex)
                {
                    // Any failure while extracting the text asks the user to type the translation,
                    // and makes the method return an empty string.
                    System.Windows.Forms.MessageBox.Show(FenvitoBaseForm4.MainWindow, Sprachtools.Translate("Geben Sie bitte eine Übersetzung für diesen Text selbst ein. Der Text enthält eine Zeichenfolge, deren automatische Übersetzung einen Programmfehler verursachen könnte."));
                    Console.WriteLine("Geben Sie bitte eine Übersetzung für diesen Text selbst ein. Der Text enthält eine Zeichenfolge, deren automatische Übersetzung einen Programmfehler verursachen könnte.", ex);
                    outputText = "";
                }
            }

            return outputText;
        }
        /// <summary>
        /// Static cache from language ID to temporary table name, filled by SprachListeTabelle and
        /// shared by all instances.
        /// </summary>
        static ZDictionary<int, string> tmpTableDict = new ZDictionary<int, string>();

        public static string overrideMandSprachTerm = "";
        public static int overrideMandSprachID = (-1);
        #endregion Übersetzungstools basierend auf Google Web Translator
    }
}

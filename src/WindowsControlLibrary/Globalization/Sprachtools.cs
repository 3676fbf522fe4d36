/*
 * Translates user-interface text through the current Sprache, which is either given explicitly,
 * set by Setze_Sprache, or taken from the logged-in user. ControlÜbersetzen and MenuÜbersetzen
 * walk control trees, menus, tool strips and tooltips and replace their captions in place. The
 * static constructor registers Translate and TranslateVar as delegates in CallaTiaSupport and
 * DatabaseLibrary.Misc, so once this class has been touched those libraries translate through it
 * too. KeyKonvertieren_V3 and GetTinyKeyDom turn a text into a database key of at most 32
 * characters plus an optional prefix. GetStringKeyID, Upsert_Key, Upsert_Value, RenameTupel and
 * DeleteTupel use that key to maintain the stringkey, sprachstring, sprachstringfile and
 * stringkeysourcefiles tables, and a static flag defers a one-time setup until the first real
 * translation.
 */
namespace WindowsControlLibrary.Globalization
{
    using DatabaseLibrary;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using WindowsControlLibrary.BaseControls;
    using WindowsControlLibrary.Benutzerverwaltung;
    using WindowsControlLibrary.Interfaces;
    using WindowsControlLibrary.Misc;

    /// <summary>
    /// Purely static: every member works on process-wide state, so a language chosen with
    /// Setze_Sprache or a FileID cached by an upsert affects every caller in the application, not
    /// just the form that set it.
    /// </summary>
    public class Sprachtools
    {
        /// <summary>
        /// Language chosen by Setze_Sprache. Every translation path that gets no explicit Sprache
        /// uses it before User.Current.Sprache, so while it is null, translation follows the
        /// logged-in user.
        /// </summary>
        private static Sprache language;
        /// <summary>
        /// Reflection handle to MenuItem's non-public MenuID property, looked up once in the static
        /// constructor. If that lookup fails it stays null, and MenuÜbersetzen then translates the
        /// current menu text without recording the original in its dictionary.
        /// </summary>
        private static PropertyInfo piMenuID;
        /// <summary>
        /// Cache from source-file path to its FileID in stringkeysourcefiles, shared by Upsert_Key
        /// and Upsert_Value so a path is normally queried once per process. Upsert_Key also stores
        /// a 0 for a path it cannot find, and later calls reuse that 0 without asking the database
        /// again; Upsert_Value stores only non-zero IDs.
        /// </summary>
        private static Dictionary<string, int> dictSKSF;
        /// <summary>
        /// Table of client languages joined with their sprache rows. It is null until the first
        /// _Translate call without arguments passes all its guards, which loads it once.
        /// </summary>
        public static FenvitoDataTable zdtMandSprachen;

        #region String-Consts
        /// <summary>
        /// Backing fields of the S_ properties further down. Each getter writes a fresh translation
        /// into its field before returning it, so a field holds the text of its most recent read
        /// and is null before the first one.
        /// </summary>
        private static string _S_Ja;
        private static string _S_Nein;
        private static string _S_OK;
        private static string _S_Frage;
        private static string _S_Fehler;
        private static string _S_Achtung;
        private static string _S_Hinweis;
        private static string _S_Warnung;
        private static string _S_Ereignis;
        private static string _S_Speichern;
        private static string _S_Verwerfen;
        private static string _S_Information;
        private static string _S_FENVITO_Sicherheit;
        private static string _S_Abbruch_durch_Benutzer;
        private static string _S_Standard;
        private static string _S_Buchungsvorgang;
        private static string _S_BuchungsPeriode;
        private static string _S_BPJahr;
        private static string _S_BPMonat;
        private static string _S_BPQuartal;
        private static string _S_BPStatus;
        private static string _S_BPAbgeschlossen;
        private static string _S_Gehaltsgruppen;
        private static string _S_GegenkontoBezeichnung;
        private static string _S_GesamtpreisohneSteuer;
        private static string _S_GeschäftsjahrVon;
        private static string _S_Geschäftsjahrbis;
        private static string _S_KennzahlenLiqidität;
        private static string _S_KennzahlenErtrag;
        private static string _S_KennzahlenUmsatz;
        private static string _S_LieferadrLand;
        private static string _S_LieferadrOrt;
        private static string _S_LieferadStraße;
        private static string _S_Pagervorwahlen;
        private static string _S_Postdokumenttyp;
        private static string _S_Hilfslager;
        private static string _S_Inventurlager;
        private static string _S_Lieferantenbeistelllager;
        private static string _S_Lieferantenkonsignationslager;
        private static string _S_Kundenbeistelllager;
        private static string _S_Kundenkonsignationslager;
        private static string _S_Manuelle_Lagerwahl;
        private static string _S_Reparaturlager;
        private static string _S_Wareneingang;
        private static string _S_Warenausgang;
        private static string _S_AbrufKKL;
        private static string _S_Anlagendeckung;
        private static string _S_AußerordentlichesErgebnis;
        private static string _S_betriebsbedingtesGesamtkapital;
        private static string _S_BetriebsergebnisnachKostensteuern;
        private static string _S_Betriebsergebnis;
        private static string _S_BetriebsfremdesErgebnis;
        private static string _S_CashFlowErmittlungvorBestandsveränderungen;
        private static string _S_CashFlowgenaueErmittlung;
        private static string _S_DynamischerVerschuldungsgrad;
        private static string _S_Eigenkapitalrentabilität;
        private static string _S_GesamteVerbindlichkeiten;
        private static string _S_Gesamtgewinn;
        private static string _S_GesamtgewinnundFremdkapitalzinsen;
        private static string _S_Gesamtkapital;
        private static string _S_Gesamtkapitalrentabilität;
        private static string _S_Kapitalumschlagshäufigkeit;
        private static string _S_KurzfristigeVerbindlichkeiten;
        private static string _S_LangfristigesFremdkapital;
        private static string _S_LeverageFaktor;
        private static string _S_LiquideMittel;
        private static string _S_Liquidität1;
        private static string _S_Liquidität2;
        private static string _S_Liquidität3;
        private static string _S_OrdentlichesErgebnisnachSteuern;
        private static string _S_OrdentlichesErgebnisvorSteuern;
        private static string _S_ReturnonInvestmentnachSteuern;
        private static string _S_ReturnonInvestmentvorSteuern;
        private static string _S_Umsatzrentabilität;
        private static string _S_Verschuldungsgrad;
        private static string _S_Wertschöpfung;
        private static string _S_WorkingCapital;
        private static string _S_Bericht_Angebotsstatus;
        private static string _S_Bericht_Anrede;
        private static string _S_Bericht_Anschrift;
        private static string _S_Bericht_Ansprechpartner;
        private static string _S_Bericht_Ansprechpartnerkategorienzuordnung;
        private static string _S_Bericht_Artikelbilder;
        private static string _S_Bericht_artikelhistoryzuordnung;
        private static string _S_Bericht_Artikelkategorienzuordnung;
        private static string _S_Bericht_Bank;
        private static string _S_Bericht_Bankverbindung;
        private static string _S_Bericht_Bankverbindungen;
        private static string _S_Bericht_Basisartikel;
        private static string _S_Bericht_Belege;
        private static string _S_Bericht_BelegeANAU;
        private static string _S_Bericht_Benutzer;
        private static string _S_Bericht_Bereiche;
        private static string _S_Bericht_Buchung;
        private static string _S_Bericht_Buchungsperiode;
        private static string _S_Bericht_Buchungsvorgang;
        private static string _S_Bericht_Eigenleistung;
        private static string _S_Bericht_Einkauffaktor;
        private static string _S_Bericht_Folgebelegpositionen;
        private static string _S_Bericht_Hauptbelegpositionen;
        private static string _S_Bericht_Historie;
        private static string _S_Bericht_Kategorien;
        private static string _S_Bericht_Geschäftsparter;
        private static string _S_Bericht_Geschäftspartnerkategorienzuordnung;
        private static string _S_Bericht_Kontaktart;
        private static string _S_Bericht_Kontakte;
        private static string _S_Bericht_KostenstelleKostenträger;
        private static string _S_Bericht_KundeneinesVertreters;
        private static string _S_Bericht_Kundenerstkontakt;
        private static string _S_Bericht_Lagerbereich;
        private static string _S_Bericht_Lagereinrichtung;
        private static string _S_Bericht_Lagereinzelobjekte;
        private static string _S_Bericht_Lagerort;
        private static string _S_Bericht_Lagerplanung;
        private static string _S_Bericht_Lagerplatz;
        private static string _S_Bericht_Lagervariante;
        private static string _S_Bericht_Land;
        private static string _S_Bericht_LetzterKundenbeleg;
        private static string _S_Bericht_LetzteKundenbelegeANAUREKontakte;
        private static string _S_Bericht_LetzterKundenkontakt;
        private static string _S_Bericht_Lieferanschriften;
        private static string _S_Bericht_Lieferantenartikelkategorienzuordnung;
        private static string _S_Bericht_Lieferantenartikelstamm;
        private static string _S_Bericht_Personal;
        private static string _S_Bericht_PPSEinheit;
        private static string _S_Bericht_PPSEinheitSprachtext;
        private static string _S_Bericht_Projekte;
        private static string _S_Bericht_Rabatte;
        private static string _S_Bericht_Sachkonto;
        private static string _S_Bericht_Sprache;
        private static string _S_Bericht_Steuerschlüssel;
        private static string _S_Bericht_SummenANAU;
        private static string _S_Bericht_SummenREGU;
        private static string _S_Bericht_Technologie;
        private static string _S_Bericht_Technologieposition;
        private static string _S_Bericht_TechnologiepositionenMaterialzuordnung;
        private static string _S_Bericht_Texte;
        private static string _S_Bericht_Textzuordnung;
        private static string _S_Bericht_Titel;
        private static string _S_Bericht_UmsätzePersonenkonto;
        private static string _S_Bericht_Varianten;
        private static string _S_Bericht_Verkaufsgebiete;
        private static string _S_Bericht_Vertreter;
        private static string _S_Bericht_Währung;
        private static string _S_Bericht_Zahlungsbedingungen;
        private static string _S_abc;
        private static string _S_AbgerufeneMenge;
        private static string _S_AnzahlallerAufträge;
        private static string _S_AnzahlderAngebote;
        private static string _S_AnzahlderAufträge;
        private static string _S_BelegpreisAN;
        private static string _S_BelegpreisAU;
        private static string _S_bestätigtzum2;
        private static string _S_Bezeichnung3;
        private static string _S_BezeichnungderPPSEinheit;
        private static string _S_ChancefürAuftrag;
        private static string _S_Datevnummer;
        private static string _S_DatumltzEinkauf;
        private static string _S_DatumltzVerkauf;
        private static string _S_DatumVersion;
        private static string _S_DatumLetzterEKP;
        private static string _S_EigeneNummer;
        private static string _S_EKFaktor;
        private static string _S_EKPgeändert;
        private static string _S_EKPManuell;
        private static string _S_EKPSchema;
        private static string _S_ErstellungsdatumAN;
        private static string _S_ErstellungsdatumAU;
        private static string _S_EVP;
        private static string _S_FaktorVkPPS;
        private static string _S_Faxsperre;
        private static string _S_Firm1;
        private static string _S_Firm2;
        private static string _S_GesamtwertAN;
        private static string _S_GesamtwertAU;
        private static string _S_Geschäftspartnernummer;
        private static string _S_GewinnUndRisikoZuschlag;
        private static string _S_IntrastatUrspungsland;
        private static string _S_IntrastatWarennummer;
        private static string _S_Kulanztage1;
        private static string _S_Kulanztage2;
        private static string _S_Kulanztage3;
        private static string _S_Lagerplanungstyp;
        private static string _S_LetzterEKP;
        private static string _S_LetztesKalkulationsschema;
        private static string _S_LetztesKalkulationsschemaEinkaufsstaffeln;
        private static string _S_LetztesKalkulationsschemaHerstellkosten;
        private static string _S_LieferantMatchcode;
        private static string _S_LieferzeitWerteinheit;
        private static string _S_LiefersperreLimit;
        private static string _S_Mailsperre;
        private static string _S_Maxbestand;
        private static string _S_Mehrwertsteuerberechnung;
        private static string _S_minBestellmenge;
        private static string _S_Minbestand;
        private static string _S_Niederlassungstyp;
        private static string _S_Postsperre;
        private static string _S_Preisliste1;
        private static string _S_Preisliste2;
        private static string _S_Preisliste3;
        private static string _S_Preisliste4;
        private static string _S_Preisliste5;
        private static string _S_Preisliste6;
        private static string _S_ProzentanteilVertreter2;
        private static string _S_Rabatttyp;
        private static string _S_Rechnungerhalten;
        private static string _S_RohertragAN;
        private static string _S_RohertragAU;
        private static string _S_Rohgewinn;
        private static string _S_spezifischerPreis;
        private static string _S_Strasse;
        private static string _S_StSchl1;
        private static string _S_StSchl2;
        private static string _S_StSchlSteuerbetrag1;
        private static string _S_StSchlSteuerbetrag2;
        private static string _S_StSchlSteuerbetrag3;
        private static string _S_StSchlEK;
        private static string _S_StSchlVK;
        private static string _S_Termindatum;
        private static string _S_VerfügtüberschreitenZulassen;
        private static string _S_VerhältnisANAU;
        private static string _S_VKzuEK;
        private static string _S_Wareerhalten;
        private static string _S_Neujahrstag;
        private static string _S_Heilige_Drei_Koenige;
        private static string _S_Frauentag;
        private static string _S_Erster_Mai;
        private static string _S_Mariae_Himmelfahrt;
        private static string _S_Tag_der_deutschen_Einheit;
        private static string _S_Allerheiligen;
        private static string _S_Reformationstag;
        private static string _S_ErsterWeihnachtsfeiertag;
        private static string _S_ZweiterWeihnachtsfeiertag;
        private static string _S_Weltkindertag;
        private static string _S_01;
        private static string _S_02;
        private static string _S_03;
        private static string _S_04;
        private static string _S_05;
        private static string _S_06;
        private static string _S_07;
        private static string _S_08;
        private static string _S_09;
        #endregion

        /// <summary>
        /// Runs once, on the first access to any Sprachtools member, so the other libraries only
        /// receive their translation delegates from that moment on. The fields are assigned here
        /// rather than at their declarations. translationPending must be true before the three
        /// Translate calls, so that, if a user with a non-base language and an open connection is
        /// already logged in, the first of them runs the one-time setup.
        /// </summary>
        static Sprachtools()
        {
            language = null;
            piMenuID = null;
            // Starts empty and is filled lazily by Upsert_Key and Upsert_Value.
            dictSKSF = new Dictionary<string, int>();
            zdtMandSprachen = null;
            // Cleared by the first _Translate call that gets past its guards; until then every
            // such call checks it.
            translationPending = true;
            // Separator that GetTinyKeyDom writes between a domain prefix and the key.
            pilcrow = '¶';
            // GetTinyKeyDom shortens keys longer than this.
            maxKeyLen = 32;
            // 32 − 9 = 23. GetTinyKeyDom keeps 23 characters and appends '|' plus eight hex digits
            // of the hash, so a shortened key is exactly 23 + 1 + 8 = 32 characters long.
            maxSubStringLen = maxKeyLen - 9;
            // Captions for key-combination prefixes. With no user logged in, _Translate returns
            // the German text exactly as given; Übersetzer sets all three again once real
            // translation starts.
            translAlt = Sprachtools.Translate("Alt+");
            translCtrl = Sprachtools.Translate("Strg+");
            translShift = Sprachtools.Translate("Umschalttaste+");

            // Gives CallaTiaSupport and DatabaseLibrary.Misc the plain, argument-taking and Var
            // entry points of this class. Text produced in those libraries then goes through the
            // same language lookup and the same language precedence as text translated here.
            CallaTiaSupport.Sprachtools.translateDelegate = new CallaTiaSupport.TranslateDelegate(Sprachtools.Translate);
            CallaTiaSupport.Sprachtools.translateParamDelegate = new CallaTiaSupport.TranslateParamDelegate(Sprachtools.Translate);
            CallaTiaSupport.Sprachtools.translateVarDelegate = new CallaTiaSupport.TranslateVarDelegate(Sprachtools.TranslateVar);
            DatabaseLibrary.Misc.Sprachtools2.translateDelegate = new DatabaseLibrary.Misc.TranslateDelegate(Sprachtools.Translate);
            DatabaseLibrary.Misc.Sprachtools2.translateParamDelegate = new DatabaseLibrary.Misc.TranslateParamDelegate(Sprachtools.Translate);
            DatabaseLibrary.Misc.Sprachtools2.translateVarDelegate = new DatabaseLibrary.Misc.TranslateVarDelegate(Sprachtools.TranslateVar);

            // Reading a non-public member by reflection can fail. Any exception leaves piMenuID
            // null, and MenuÜbersetzen then works without its MenuID cache.
            try
            {
                piMenuID = typeof(MenuItem).GetProperty("MenuID", BindingFlags.NonPublic | BindingFlags.Instance);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a key from one text without a domain prefix while keeping the text's leading and
        /// trailing spaces. It returns an empty string for null or empty input and for text that
        /// contains no two adjacent letters.
        /// </summary>
        public static string _KeyKonvertieren2(string Key)
        {
            if (string.IsNullOrEmpty(Key))
                return "";

            // Single-element array, so the loop below runs exactly once; iDx is 0 inside it and
            // the first-character rule always applies.
            string[] Keys = new string[] { Key };
            // Leading and trailing space counts are measured before anything changes, because
            // GetTinyKey trims the key and the indentation is added back at the end. For "  Name "
            // LeadIndent is 2 and TrailIndent is 1.
            string TrimKeyL = Key.TrimStart(' ');
            int LeadIndent = Key.Length - TrimKeyL.Length;
            string TrimKeyR = Key.TrimEnd(' ');
            int TrailIndent = Key.Length - TrimKeyR.Length;

            // Key is reused as the accumulator for the converted text.
            Key = "";
            int iDx = 0;
            string sKey;

            foreach (string _s in Keys)
            {
                // Lower-cases the text, then collapses dots and line breaks with two fixed passes
                // each rather than a loop. "...." becomes ".." and then ".", but five dots end as
                // two. Carriage returns become real newline characters here, whereas
                // KeyKonvertieren_V3 writes the two-character text \n instead.
                sKey = _s.ToLower().Replace("..", ".").Replace("..", ".").Replace("\r", "\n").Replace("\n\n", "\n").Replace("\n\n", "\n");
                // Commas become spaces. Runs of spaces are not collapsed in this method, so "a,
                // b" keeps three spaces between the letters.
                sKey = Regex.Replace(sKey, "[,]", " ");
                // Straight, typographic and low quotation marks and the accent characters are all
                // mapped to an apostrophe, so texts that differ only in quote style share a key.
                sKey = Regex.Replace(sKey, "[\"`´‘’‚“”„]", "'");
                // Invariant title case makes the key independent of the machine's culture.
                // Together with the earlier ToLower, "NEUE adresse" and "neue Adresse" both become
                // "Neue Adresse".
                sKey = CultureInfo.InvariantCulture.TextInfo.ToTitleCase(sKey);

                // Anzahl aller Buchstaben innerhalb eines echten Zeilenstrings ermitteln
                int allcount = 0;
                // Looks for two letters in a row. pos counts the characters read, and lastpos
                // marks the position just after the last letter, so lastpos == pos means the
                // previous character was a letter or the scan is at the start. "1ab" reaches
                // allcount 2 at 'b'. "a b" never does, because the space breaks the run and the
                // next letter resets allcount to 1.
                int pos = 0;
                int lastpos = 0;
                foreach (char ch in sKey.ToCharArray())
                {
                    if (char.IsLetter(ch))
                    {
                        if (lastpos == pos)
                        {
                            allcount++;
                            // Erste 2 Buchstaben reichen
                            if (allcount >= 2)
                                break;

                            lastpos = ++pos;
                        }
                        else
                        {
                            allcount = 1;
                            lastpos = ++pos;
                        }
                    }
                    else
                    {
                        pos++;
                    }
                }

                // Without two adjacent letters anywhere, for example "12.5" or "a-b", no key is
                // produced and the caller gets an empty string.
                if (allcount < 2)
                    return "";

                // Only the very first character is lower-cased. With leading spaces that character
                // is a space and nothing changes, but GetTinyKey lower-cases an initial A–Z after
                // it trims the text.
                if (iDx == 0)
                {
                    if (sKey.Length == 1)
                        sKey = sKey.ToLower();
                    else if (sKey.Length > 1)
                        sKey = char.ToLower(sKey[0]) + sKey.Substring(1);
                }
                Key += sKey;
                iDx++;
            }

            // The result carries no domain prefix, because GetTinyKey passes none.
            sKey = GetTinyKey(Key);

            // Restores the indentation measured at the start. Tracing "  Name ": after title case
            // it is still "  Name ", GetTinyKey trims and lowers it to "name", and the padding
            // turns it back into "  name ".
            if(LeadIndent > 0)
            {
                sKey = sKey.TrimStart(' ');
                sKey = sKey.PadLeft(sKey.Length + LeadIndent);
            }
            if (TrailIndent > 0)
            {
                sKey = sKey.TrimEnd(' ');
                sKey = sKey.PadRight(sKey.Length + TrailIndent);
            }
            return sKey;
        }
        public static string _KeyKonvertieren2_OLD(string Key)
        {
            string[] Keys = new string[] { Key };

            Key = "";
            int iDx = 0;
            string sKey;

            foreach (string _s in Keys)
            {
                sKey = _s.ToLower().Trim();

                int len0 = sKey.Length;

                sKey = Regex.Replace(sKey, "[,]", " ").Replace("\r", " ").Replace("\n", " ").Replace("\t", " ");
                int len1;
                do
                {
                    sKey = sKey.Replace("  ", " ").Replace("..", ".").Replace("\\r\\n", "\\n").Replace("\\n\\r", "\\n").Replace("\\r\\r", "\\n").Replace("\\n\\n", "\\n").Replace("\\t\\t", "\\t");
                    len1 = len0;
                    len0 = sKey.Length;
                } while (len1 > len0);
                sKey = Regex.Replace(sKey, "[\"`´‘’‚“”„]", "'");
                sKey = CultureInfo.InvariantCulture.TextInfo.ToTitleCase(sKey);

                // Anzahl aller Buchstaben innerhalb eines echten Zeilenstrings ermitteln
                int allcount = 0;
                int pos = 0;
                int lastpos = 0;
                foreach (char ch in sKey.ToCharArray())
                {
                    if (char.IsLetter(ch))
                    {
                        if (lastpos == pos)
                        {
                            allcount++;
                            // Erste 2 Buchstaben reichen
                            if (allcount >= 2)
                                break;

                            lastpos = ++pos;
                        }
                        else
                        {
                            allcount = 1;
                            lastpos = ++pos;
                        }
                    }
                    else
                    {
                        pos++;
                    }
                }

                if (allcount < 2)
                    return "";

                if (iDx == 0)
                {
                    if (sKey.Length == 1)
                        sKey = sKey.ToLower();
                    else if (sKey.Length > 1)
                        sKey = char.ToLower(sKey[0]) + sKey.Substring(1);
                }
                Key += sKey;
                iDx++;
            }

            return GetTinyKey(Key);
        }
        /// <summary>
        /// Translation with string.Format arguments. Without a user, or for an update user, it only
        /// formats Key with Variablen; otherwise it asks the chosen Sprache and falls back to plain
        /// formatting if that lookup throws. Unlike the overload without arguments, it neither
        /// checks the connection state nor runs the one-time setup, and it hands only Key and
        /// Variablen to GetSprachString.
        /// </summary>
        private static string _Translate(Sprache Sprache, Domain D, string Key, params object[] Variablen)
        {
            User usr = User.Current;
            // Placeholders are filled even with no user: Translate("{0} Zeilen", 5) yields "5
            // Zeilen".
            if (usr == null || usr.UpdateUser)
                return string.Format(Key, Variablen);

            // Language precedence: the explicit argument first, then the language set by
            // Setze_Sprache, then the user's own.
            Sprache Sprache2 = Sprache ?? language ?? usr.Sprache;
            string s2;
            // Language ID 1 needs no lookup, so the text is only formatted.
            if (Sprache2.ID == 1)
                return string.Format(Key, Variablen);

            // A failing lookup degrades to the formatted German text instead of passing the
            // exception to the caller.
            try
            {
                s2 = Sprache2.GetSprachString(Key, Variablen);
            }
            catch
            {
                s2 = string.Format(Key, Variablen);
            }
            return s2;
        }

        /// <summary>
        /// Translates a control tree with the current user's language. With no user it passes null,
        /// and the next overload returns without doing anything.
        /// </summary>
        public static void ControlÜbersetzen(Control Ctrl)
        {
            ControlÜbersetzen(Ctrl, User.Current == null ? null : User.Current.Sprache);
        }
        /// <summary>
        /// Uses a private dictionary for the original tab texts and clears it afterwards. Callers
        /// that need those originals use an overload that takes a ZDictionary.
        /// </summary>
        public static void ControlÜbersetzen(Control Ctrl, Sprache Sprache)
        {
            if (User.Current == null || Sprache == null || Sprache.ID == 1)
                return;

            ZDictionary<object, string> dictCtrlText = new ZDictionary<object, string>();
            ControlÜbersetzen(Ctrl, ref dictCtrlText, Sprache);
            dictCtrlText.Clear();
        }
        /// <summary>
        /// Same as above, but the caller's dictionary is kept and holds the untranslated TabPage
        /// texts once the walk is done.
        /// </summary>
        public static void ControlÜbersetzen(Control Ctrl, ref ZDictionary<object, string> DictCtrlText)
        {
            if (User.Current == null || User.Current.Sprache.ID == 1)
                return;

            ControlÜbersetzen(Ctrl, ref DictCtrlText, User.Current.Sprache);
        }
        /// <summary>
        /// Recursive worker. Each control is matched against one branch of the type chain below.
        /// Whatever branch matched, its context menu and its tooltips are translated next, and then
        /// every child is visited with the same dictionary and language. A missing user or
        /// language, or language ID 1, stops the walk at once.
        /// </summary>
        public static void ControlÜbersetzen(Control Ctrl, ref ZDictionary<object, string> DictCtrlText, Sprache Sprache)
        {
            if (User.Current == null || Sprache == null || Sprache.ID == 1)
                return;

            // The language's name is passed as a second argument only for the simple text controls
            // in the first branch.
            string sMandSprache = Sprache.Bezeichnung;

            ToolTip ToolTipSuche;

            // Order of the chain matters: a control that matches an earlier type is never tested
            // against the later ones, so, for example, an IGlobalization control that is also a
            // Label is handled as a Label.
            if (Ctrl is Form || Ctrl is Label || Ctrl is Button || Ctrl is CheckBox || Ctrl is GroupBox || Ctrl is RadioButton)
            {
                Ctrl.Text = Sprache.GetSprachString(Ctrl.Text, sMandSprache);
            }
            else if (Ctrl is FenvitoTextBox)
            {
                // Text boxes hold user data, so their Text is translated only when ForceTranslate
                // is set.
                if ((Ctrl as FenvitoTextBox).ForceTranslate)
                    Ctrl.Text = Sprache.GetSprachString(Ctrl.Text);
            }
            else if (Ctrl is ListView)
            {
                // A header starting with ▲ or ▼ carries a sort marker plus one more character.
                // Those two characters are kept and only the rest is translated, so "▲ Name"
                // becomes "▲ " followed by the translation of "Name". Headers of two characters or
                // fewer are translated whole.
                foreach (ColumnHeader col in (Ctrl as ListView).Columns)
                {
                    if (col.Text.Length > 2 && ((col.Text[0] == '▲') || (col.Text[0] == '▼')))
                        col.Text = col.Text.Substring(0, 2) + Sprache.GetSprachString(col.Text.Substring(2));
                    else
                        col.Text = Sprache.GetSprachString(col.Text);
                }
            }
            else if (Ctrl is DataGridView)
            {
                // Same sort-marker handling, but through TranslateVar, which takes the language
                // from Setze_Sprache or the user rather than from the Sprache argument.
                foreach (DataGridViewColumn col in (Ctrl as DataGridView).Columns)
                {
                    if (col.HeaderText.Length > 2 && ((col.HeaderText[0] == '▲') || (col.HeaderText[0] == '▼')))
                        col.HeaderText = col.HeaderText.Substring(0, 2) + TranslateVar(col.HeaderText.Substring(2));
                    else
                        col.HeaderText = TranslateVar(col.HeaderText);
                }
            }
            else if (Ctrl is IGlobalization)
            {
                (Ctrl as IGlobalization).InitializeTranslate();
            }
            else if (Ctrl is TabControl)
            {
                // A page's untranslated text is recorded only the first time that page is seen, so
                // repeated walks keep the original rather than an earlier translation.
                foreach (TabPage page in (Ctrl as TabControl).TabPages)
                {
                    if (!DictCtrlText.ContainsKey(page))
                        DictCtrlText.Add_Update(page, page.Text);
                    page.Text = Sprache.GetSprachString(page.Text);
                }
            }
            else if (Ctrl is TabPage)
            {
                // A TabPage reached on its own, for example as a child during recursion, gets the
                // same first-seen recording.
                TabPage page = Ctrl as TabPage;
                if (!DictCtrlText.ContainsKey(page))
                    DictCtrlText.Add_Update(page, page.Text);
                page.Text = Sprache.GetSprachString(page.Text);
            }
            else if (Ctrl is ToolBar)
            {
                // Old-style ToolBar: each button's text and tooltip are translated, and its
                // drop-down menu is handed to MenuÜbersetzen, which uses the user's language
                // rather than Sprache.
                foreach (ToolBarButton tbb in (Ctrl as ToolBar).Buttons)
                {
                    tbb.Text = Sprache.GetSprachString(tbb.Text);
                    tbb.ToolTipText = Sprache.GetSprachString(tbb.ToolTipText);
                    if (tbb.DropDownMenu != null)
                        MenuÜbersetzen(tbb.DropDownMenu);
                }
            }
            else if (Ctrl is ToolStrip)
            {
                // ToolStrip items are translated up to three levels deep: the strip's items, the
                // items of drop-down and split buttons, and the sub-items of menu items inside
                // those. Deeper levels are left unchanged.
                foreach (ToolStripItem tsi in (Ctrl as ToolStrip).Items)
                {
                    // Each top-level item has its own try block, so one failing item does not stop
                    // the rest of the strip.
                    try
                    {
                        tsi.Text = Sprache.GetSprachString(tsi.Text);
                        tsi.ToolTipText = Sprache.GetSprachString(tsi.ToolTipText);

                        ToolStripItemCollection tsic = null;

                        // Items without a drop-down end here; the continue skips the nested part
                        // for them.
                        if (tsi is ToolStripDropDownButton)
                            tsic = (tsi as ToolStripDropDownButton).DropDownItems;
                        else if (tsi is ToolStripSplitButton)
                            tsic = (tsi as ToolStripSplitButton).DropDownItems;
                        else
                            continue;

                        // Second level: the items of a drop-down or split button.
                        foreach (ToolStripItem tsi2 in tsic)
                        {
                            tsi2.Text = Sprache.GetSprachString(tsi2.Text);
                            tsi2.ToolTipText = Sprache.GetSprachString(tsi2.ToolTipText);

                            if (tsi2 is ToolStripMenuItem)
                            {
                                ToolStripItemCollection tsic2 = (tsi2 as ToolStripMenuItem).DropDownItems;

                                // An empty or missing sub-menu is skipped.
                                if (tsic2 == null || tsic2.Count == 0)
                                    continue;

                                // Third level; items below this one are not visited.
                                foreach (ToolStripItem tsi3 in tsic2)
                                {
                                    tsi3.Text = Sprache.GetSprachString(tsi3.Text);
                                    tsi3.ToolTipText = Sprache.GetSprachString(tsi3.ToolTipText);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }

            // Kontextmenü übersetzen
            if (Ctrl.ContextMenu != null)
                MenuÜbersetzen(Ctrl.ContextMenu);

            // Only fields named toolTip and toolTip1 on the control's class are searched. A
            // tooltip kept under any other name is not translated by this walk.
            ToolTipSuche = ToolTip_suchen(Ctrl, "toolTip");
            if (ToolTipSuche != null)
                ToolTips_übersetzten(ref ToolTipSuche);
            ToolTipSuche = ToolTip_suchen(Ctrl, "toolTip1");
            if (ToolTipSuche != null)
                ToolTips_übersetzten(ref ToolTipSuche);

            // Children are visited after the parent, with the same dictionary and language.
            foreach (Control c in Ctrl.Controls)
                ControlÜbersetzen(c, ref DictCtrlText, Sprache);
        }

        /// <summary>
        /// Entfernt (falls vorhanden) den DB-Eintrag des angegebenen Pfads und ggf den StringKey.
        /// Ein User-Key wird nur gelöscht, wenn er nicht mehrfach verwendet ist.
        /// </summary>
        public static bool DeleteTupel(string Wert, string Path, out FlagX Flags)
        {
            // Nothing is deleted unless the key exists and is linked to Path.
            List<string> paths;
            // Looks the key up by its converted text and collects every file it is linked to.
            int StringKeyID = GetStringKeyID(Wert, out paths, out Flags);
            if (StringKeyID != 0 && paths.Contains(Path))
            {
                // A user-created key (FlagX.User) whose only link is this path is removed from
                // stringkey itself. Otherwise only the sprachstringfile rows linking the key to
                // this source file are deleted, so the key stays available to its other files.
                if (paths.Count == 1 && (Flags & FlagX.User) != 0)
                    User.Current.Datenbankverbindung.DeleteMultipleRows("stringkey", "StringKeyID=" + StringKeyID);
                else
                    User.Current.Datenbankverbindung.nonquery("DELETE IGNORE FROM sprachstringfile USING sprachstringfile,stringkeysourcefiles WHERE sprachstringfile.StringKeyID=" + StringKeyID + " AND stringkeysourcefiles.Filepath=" + DbTools.ValueToDBValue(Path) + " AND sprachstringfile.FileID=stringkeysourcefiles.FileID");
            }
            Flags = FlagX.None;
            return false;
        }
        /// <summary>
        /// Gibt die eindeutige ID für einen StringKey in Kombination mit dem Pfad der Datei zurück.
        /// </summary>
        public static int GetStringKeyID(string Wert, string Path, out FlagX Flags)
        {
            // Joins stringkey through sprachstringfile to stringkeysourcefiles and keeps only the
            // row whose file path equals Path, so a key that exists but is linked only to another
            // file gives 0. Wert is converted with KeyKonvertieren_V3 first, matching how
            // Upsert_Key stores keys.
            IList idfl = User.Current.Datenbankverbindung.getSingleRow_Raw("SELECT sk.StringKeyID,sk.Version,sskf.Filepath FROM stringkey sk LEFT JOIN sprachstringfile ssf ON ssf.StringKeyID=sk.StringKeyID LEFT JOIN stringkeysourcefiles sskf ON sskf.FileID=ssf.FileID WHERE aKey=" + DbTools.ValueToDBValue(KeyKonvertieren_V3(Wert)) + " AND sskf.Filepath=" + DbTools.ValueToDBValue(Path));
            // No row found: 0 with no flags. Every caller treats 0 as "no such key".
            if (idfl == null || idfl.Count == 0)
            {
                Flags = FlagX.None;
                return 0;
            }

            // The Version column is read as FlagX flags; Upsert_Key writes FlagX.User there for
            // the keys it creates.
            Flags = (FlagX)Convert.ToInt32(idfl[1]);
            return Convert.ToInt32(idfl[0]);
        }
        /// <summary>
        /// Gibt die eindeutige ID für einen StringKey zurück.
        /// </summary>
        public static int GetStringKeyID(string Wert, out List<string> Path, out FlagX Flags)
        {
            // Created before any return, so callers always get a list, empty when the key is
            // unknown or unlinked.
            Path = new List<string>();
            DB_Connection dbc = User.Current.Datenbankverbindung;
            // Looks up the key alone, independent of file paths.
            IList idfl = dbc.getSingleRow_Raw("SELECT StringKeyID,Version FROM stringkey WHERE aKey=" + DbTools.ValueToDBValue(KeyKonvertieren_V3(Wert)));
            if (idfl == null || idfl.Count == 0)
            {
                Flags = FlagX.None;
                return 0;
            }

            Flags = (FlagX)Convert.ToInt32(idfl[1]);
            int ID = Convert.ToInt32(idfl[0]);
            // A second query collects every file path linked to the key. DeleteTupel and
            // RenameTupel test Path against this list, and DeleteTupel also counts it.
            IList pathlist = dbc.getSingleColumn_Raw("SELECT sskf.Filepath FROM sprachstringfile ssf LEFT JOIN stringkeysourcefiles sskf ON sskf.FileID=ssf.FileID WHERE ssf.StringKeyID=" + ID);
            if (pathlist != null && pathlist.Count > 0)
                foreach (object o in pathlist)
                    Path.Add(o.ToString());

            return ID;
        }

        /// <summary>
        /// Ermittelt den Hashwert (FC) zur Ableitung eines Schlüssels mit max. 32 Zeichen Länge für DB-Verwendung.
        /// </summary>
        public static string GetTinyKey(string Key)
        {
            // Same as GetTinyKeyDom without a domain prefix.
            return GetTinyKeyDom(null, Key);
        }
        /// <summary>
        /// Ermittelt den Hashwert (FC) zur Ableitung eines Schlüssels mit max. 32 Zeichen Länge für DB-Verwendung, ggf. mit Domänen-Prefix.
        /// </summary>
        public static string GetTinyKeyDom(char? DomainPrefix, string Key)
        {
            // Surrounding white space is dropped first, so " Name" and "Name" give the same key.
            string sKey = Key.Trim();
            int hashValue;
            char initialCase;

            // Only an ASCII capital A–Z is lowered; an initial umlaut such as Ä stays upper case.
            if (sKey.Length > 0 && sKey[0] >= 'A' && sKey[0] <= 'Z')
            {
                initialCase = sKey[0];
                initialCase = initialCase.ToString().ToLower()[0];
                sKey = initialCase.ToString() + sKey.Substring(1);
            }
            // Texts over 32 characters keep their first 23 characters, then '|' and the hash as
            // eight upper-case hex digits; a negative hash prints as its two's-complement value,
            // so -1 gives FFFFFFFF. Two long texts that share their first 23 characters differ
            // only in that hash, and a stored key matches only while string.GetHashCode returns
            // the same value for the same text.
            if (sKey.Length > maxKeyLen)
            {
                hashValue = sKey.GetHashCode();
                sKey = string.Format("{0}|{1:X8}", sKey.Substring(0, maxSubStringLen), hashValue);
            }
            // With a prefix the result is prefix, pilcrow, key. The pilcrow is added after
            // shortening, so a prefixed key can be up to 34 characters long.
            if (DomainPrefix != null)
                return DomainPrefix.ToString() + pilcrow + sKey;
            else
                return sKey;
        }
        /// <summary>
        /// Midstep für KeyKonvertieren_V3(string Key) mit Frei als Übergabeparameter
        /// </summary>
        internal static string KeyKonvertieren(string Key)
        {
            // Internal shortcut that converts in the Frei domain.
            return KeyKonvertieren_V3(Key, Domain.Frei);
        }
        /// <summary>
        /// Lower-Case-Anfangsbuchstabe, Überflüssige Zeichen raus, überflüssige Leerzeichen raus, Anführungszeichen in einfache Anführungszeichen wandeln, Groß-/Klein wird in Title-Case-Representation umgebaut.
        /// </summary>
        public static string KeyKonvertieren_V3(string TextEintrag)
        {
            // Converts in the Frei domain, the form that GetStringKeyID, Upsert_Key and
            // Upsert_Value use for the aKey column.
            return KeyKonvertieren_V3(TextEintrag, Domain.Frei);
        }
        /// <summary>
        /// Lower-Case-Anfangsbuchstabe, Überflüssige Zeichen raus, überflüssige Leerzeichen raus, Anführungszeichen in einfache Anführungszeichen wandeln, Groß-/Klein wird in Title-Case-Representation umgebaut.
        /// </summary>
        public static string KeyKonvertieren_V3(string TextEintrag, Domain D)
        {
            // Null or empty input gives an empty key, with no domain prefix.
            if (string.IsNullOrEmpty(TextEintrag))
                return "";

            // Only ASCII spaces are trimmed here. Tabs and line breaks at the ends are turned into
            // escape text below, and text made only of spaces returns an empty key.
            string sKey = TextEintrag.ToLower().TrimStart(' ').TrimEnd(' ');
            if (sKey == "") return sKey;
            // Commas become spaces. A newline, a carriage return and the literal text \r all
            // become the two-character text \n, and a tab becomes \t, so multi-line texts are
            // stored on one line. A CR LF pair thus becomes \n\n, which the loop below reduces to
            // a single \n.
            sKey = sKey.Replace(",", " ").Replace("\n", "\\n").Replace("\r", "\\n").Replace("\\r", "\\n").Replace("\t", "\\t");
            int len0 = sKey.Length;
            int len1;
            // Repeats the collapsing until the length stops shrinking: len1 holds the previous
            // length and len0 the new one. Three spaces need two shrinking rounds, plus a third
            // round that finds no change.
            do
            {
                sKey = sKey.Replace("  ", " ").Replace("..", ".").Replace("\\n\\n", "\\n").Replace("\\t\\t", "\\t");
                len1 = len0;
                len0 = sKey.Length;
            } while (len1 > len0);
            // All quotation marks and accent characters become an apostrophe, as in the other
            // conversions.
            sKey = Regex.Replace(sKey, "[\"`´‘’‚“”„]", "'");
            // Invariant title case after the earlier ToLower: "Gewinn und RisikoZuschlag" becomes
            // "Gewinn Und Risikozuschlag", so capitals inside words never reach the key.
            sKey = CultureInfo.InvariantCulture.TextInfo.ToTitleCase(sKey);

            // Anzahl aller Buchstaben innerhalb eines echten Zeilenstrings ermitteln
            int allcount = 0;
            // Same two-adjacent-letters scan as in _KeyKonvertieren2, except that a dot also
            // counts as a letter here.
            int pos = 0;
            int lastpos = 0;
            foreach (char ch in sKey.ToCharArray())
            {
                if (char.IsLetter(ch) || ch == '.')
                {
                    if (lastpos == pos)
                    {
                        allcount++;
                        // Erste 2 Buchstaben reichen
                        if (allcount >= 2)
                            break;

                        lastpos = ++pos;
                    }
                    else
                    {
                        allcount = 1;
                        lastpos = ++pos;
                    }
                }
                else
                {
                    pos++;
                }
            }

            // The scan only matters without a domain: with D null, a text lacking two adjacent
            // letters yields an empty key, except for the literal L/B/H. With a non-null domain
            // the scan's result is ignored and such texts still get a key.
            if (allcount < 2 && D == null && sKey != "L/B/H")
                return "";

            // Very short texts in the Frei domain are padded with underscores to 12 characters and
            // the original, unconverted text is appended, so entries of one or two characters that
            // differ only in case still get distinct keys. "OK" becomes "Ok" plus ten underscores
            // plus "OK", and after the next step "ok__________OK".
            if (D == Domain.Frei && sKey.Length <= 2)
                sKey = sKey.PadRight(12, '_') + TextEintrag;

            // The first character is lowered, whatever title case made of it.
            if (sKey.Length == 1)
                sKey = sKey.ToLower();
            else if (sKey.Length > 1)
                sKey = char.ToLower(sKey[0]) + sKey.Substring(1);

            // Adds the domain's prefix and shortens texts over 32 characters. Tracing "Neue
            // Adresse, privat": the comma becomes a space, the spaces collapse, title case gives
            // "Neue Adresse Privat", and the result is "neue Adresse Privat", 19 characters,
            // behind the prefix.
            return GetTinyKeyDom(D.Prefix, sKey);
        }

        /// <summary>
        /// Translates a menu tree with the user's language and keeps no record of the original
        /// texts.
        /// </summary>
        public static void MenuÜbersetzen(Menu menu)
        {
            MenuÜbersetzen(menu, null, false);
        }
        /// <summary>
        /// Recursive worker. Unless Override is set, nothing happens without a user or for language
        /// ID 1. DictMenu, when given, maps each item's internal MenuID to its first-seen text, so
        /// translating a menu again starts from the original text rather than from an earlier
        /// translation.
        /// </summary>
        public static void MenuÜbersetzen(Menu Menu, Dictionary<int, string> DictMenu, bool Override)
        {
            if (!Override)
                if (User.Current == null || User.Current.Sprache.ID == 1)
                    return;

            if (Menu is MenuItem)
            {
                MenuItem miMenu = (Menu as MenuItem);
                // Separators (text "-") are left alone, but their sub-items are still visited
                // below.
                if (miMenu.Text != "-")
                {
                    string ss = null;
                    if (piMenuID != null && DictMenu != null)
                    {
                        try
                        {
                            // Reads MenuID by reflection. Any failure is swallowed and ss stays
                            // null, so the current text is used instead.
                            int mitm = (int)piMenuID.GetValue(miMenu, null);
                            if (!DictMenu.TryGetValue(mitm, out ss))
                            {
                                ss = miMenu.Text;
                                DictMenu.Add(mitm, ss);
                            }
                        }
                        catch
                        {
                        }
                    }
                    if (ss == null)
                        ss = miMenu.Text;
                    // The item's Tag may carry a Domain that selects the key space; without one,
                    // Frei is used. The language is always the user's, independent of
                    // Setze_Sprache.
                    string smenu = User.Current.Sprache.GetSprachString(ss, miMenu.Tag as Domain ?? Domain.Frei);
                    // Text is assigned only when the translation differs from what the item shows.
                    if (miMenu.Text != smenu)
                        miMenu.Text = smenu;
                }
            }

            // The menu passed in is itself translated only when it is a MenuItem; a main menu or
            // context menu contributes only its items.
            foreach (MenuItem mi in Menu.MenuItems)
            {
                MenuÜbersetzen(mi, DictMenu, Override);
            }
        }

        /// <summary>
        /// Moves a key's wording from ValueOld to ValueNew for one source file. Nothing happens
        /// unless the old key exists and is linked to Path.
        /// </summary>
        public static bool RenameTupel(string ValueNew, string ValueOld, string Path, out FlagX Flags)
        {
            List<string> paths;
            // This call also sets Flags, which decides below whether the key is renamed in place.
            int StringKeyID = GetStringKeyID(ValueOld, out paths, out Flags);
            if (StringKeyID != 0 && paths.Contains(Path))
            {
                int IdNew;
                // A user-created key is renamed in place by Upsert_Key. For other keys the new
                // wording is looked up, and if it is missing it is created by Upsert_Key with an
                // empty old value. An empty old value gives an empty SKeyOld there, which normally
                // makes the new text a fresh user key linked to Path. If the new wording already
                // exists, nothing is written.
                if ((Flags & FlagX.User) != 0)
                {
                    Upsert_Key(ValueNew, ValueOld, Path, out IdNew);
                }
                else
                {
                    IdNew = GetStringKeyID(ValueNew, out paths, out Flags);
                    if (IdNew == 0)
                    {
                        Upsert_Key(ValueNew, "", Path, out IdNew);
                    }
                }
            }
            Flags = FlagX.None;
            return false;
        }

        /// <summary>
        /// Sets the language used by every translation call that gets no explicit Sprache; passing
        /// null returns to the user's language.
        /// </summary>
        public static void Setze_Sprache(Sprache Language)
        {
            language = Language;
        }

        /// <summary>
        /// Benennt einen StringKey um bzw. nimmt ihn neu auf und ordnet ihn dem Pfad der betreffenden Datei zu.
        /// Rückgabewert -1 Neuaufnahme Key | -2 Key in DB nicht gefunden | -3 Key bereits vorhanden | > 0: update erfolgreich
        /// </summary>
        public static int Upsert_Key(string KeyValueNew, string KeyValueOld, string Path, out int IdNew)
        {
            DB_Connection dbc = User.Current.Datenbankverbindung;

            // Both texts are converted the same way stored keys are, so the lookups compare
            // normalised keys: "Kunde, neu" and "kunde  neu" give the same key.
            string SKeyOld = KeyKonvertieren_V3(KeyValueOld);
            string SKeyNew = KeyKonvertieren_V3(KeyValueNew);

            // The branches below treat 0 as "no such key".
            int idOld = Convert.ToInt32(dbc.getScalar("SELECT StringKeyID FROM stringkey WHERE aKey=" + DbTools.ValueToDBValue(SKeyOld)));
            // When both texts give the same key, the old ID stands for the new one and no second
            // query runs. If that key exists, the method ends in the "already present" branch with
            // -3 after linking the key to Path.
            int idNew = SKeyOld == SKeyNew ? idOld : Convert.ToInt32(dbc.getScalar("SELECT StringKeyID FROM stringkey WHERE aKey=" + DbTools.ValueToDBValue(SKeyNew)));

            int retValue;
            if (idNew == 0) // Key nicht vorhanden
            {
                if (idOld == 0) // Key nicht gefunden, neu aufnehmen. Neue ID vergeben
                {
                    // New key with MaxPixelBreite 100000 and Version FlagX.User, the flag that
                    // RenameTupel and DeleteTupel test later. The new ID goes to IdNew.
                    IdNew = dbc.InsertValues_ID("stringkey", new Parameter("aKey", SKeyNew), new Parameter("MaxPixelBreite", 100000), new Parameter("Version", FlagX.User));
                    // Creates one sprachstring row per client language in a single statement: the
                    // row for MandantenspracheID 1 gets KeyValueNew as its text, all other rows an
                    // empty text, and every row has aTextupdate = 1.
                    dbc.nonquery("INSERT INTO sprachstring (StringKeyID,aText,MandantenspracheID,aTextupdate) SELECT " + IdNew + ",IF(MandantenspracheID=1," + DbTools.ValueToDBValue(KeyValueNew) + ",''),MandantenspracheID," + 1 + " FROM mandantensprache");
                    if (!string.IsNullOrEmpty(Path))
                    {
                        int fileID;
                        // The FileID is looked up once per path and cached, including a 0 for a
                        // path missing from stringkeysourcefiles; with a 0 no link is written.
                        if (!dictSKSF.TryGetValue(Path, out fileID))
                        {
                            fileID = Convert.ToInt32(dbc.getScalar("SELECT FileID FROM stringkeysourcefiles WHERE Filepath=" + DbTools.ValueToDBValue(Path)));
                            dictSKSF.Add(Path, fileID);
                        }
                        // INSERT IGNORE keeps a rejected row, for example a duplicate link, from
                        // raising an error.
                        if (fileID != 0)
                            dbc.nonquery("INSERT IGNORE INTO sprachstringfile (StringKeyID,FileID) VALUES(" + IdNew + "," + fileID + ")");
                    }
                    // -1 reports a newly inserted key. IdNew already holds its ID, so the
                    // assignment at the end of the method is not reached.
                    return -1;
                }

                // The old key exists and the new one does not: the old row is renamed to the new
                // key, so its translations and file links move with it. The return value is
                // whatever UpdateValues reports, and IdNew becomes the old ID.
                retValue = dbc.UpdateValues("stringkey", "StringKeyID=" + idOld, new Parameter("aKey", SKeyNew));
            }
            else // Key bereits vorhanden
            {
                // The new key exists already: -2 if the old one was not found, -3 if both exist.
                // In both cases the existing new key is linked to Path. Renaming "Kunde" to
                // "Kunden" when both keys exist gives -3, with IdNew set to the ID of "Kunde".
                retValue = idOld == 0 ? -2 : -3;
                if (!string.IsNullOrEmpty(Path))
                {
                    int fileID;
                    if (!dictSKSF.TryGetValue(Path, out fileID))
                    {
                        fileID = Convert.ToInt32(dbc.getScalar("SELECT FileID FROM stringkeysourcefiles WHERE Filepath=" + DbTools.ValueToDBValue(Path)));
                        dictSKSF.Add(Path, fileID);
                    }
                    if (fileID != 0)
                        dbc.nonquery("INSERT IGNORE INTO sprachstringfile (StringKeyID,FileID) VALUES(" + idNew + "," + fileID + ")");
                }
            }
            // Outside the insert branch IdNew is the old ID, which is 0 when the old key was not
            // found.
            IdNew = idOld;
            return retValue;
        }

        /// <summary>
        /// Aktualisiert den übersetzten Wert eines Schlüssels für die Datenbankpfade Land, Bundesland und PPS-Einheit.
        /// </summary>
        public static void Upsert_Value(DB_Connection DBConn, int StringKeyID, string KeyValue, string ValueNew, string ValueOld, string Path, int MandSprachID)
        {
            // Paths are compared in lower case with backslashes. Only datenbank\land,
            // datenbank\bundesland and datenbank\ppseinheit are handled; any other path returns at
            // once, before anything is written.
            Path = Path.ToLower();
            if (Path != "datenbank\\land" && Path != "datenbank\\bundesland" && Path != "datenbank\\ppseinheit")
                return;

            string ss = KeyKonvertieren_V3(KeyValue);
            // The new value is first stored for the current user's language through
            // Upsert_SprachString, whatever happens with the key rows below.
            User.Current.Sprache.Upsert_SprachString(ss, ValueNew);
            int fileID;
            // Unlike in Upsert_Key, only FileIDs that exist are cached here, so an unknown path is
            // queried again on the next call.
            if (!dictSKSF.TryGetValue(Path, out fileID))
            {
                fileID = Convert.ToInt32(DBConn.getScalar("SELECT FileID FROM stringkeysourcefiles WHERE Filepath=" + DbTools.ValueToDBValue(Path)));
                if (fileID != 0)
                    dictSKSF.Add(Path, fileID);
            }

            // -1 asks the method to find the key itself. A null ValueOld marks a new record, skips
            // the lookup and treats the key as absent.
            if (StringKeyID == -1)
            {
                StringKeyID = ValueOld == null ? 0 : Convert.ToInt32(DBConn.getScalar("SELECT StringKeyID FROM stringkey WHERE aKey=" + DbTools.ValueToDBValue(ss)));
            }

            // For an absent key, the key for ValueNew is reused when it exists, otherwise
            // inserted. Then it is linked to the file if the path is known.
            if (StringKeyID == 0) // Key nicht vorhanden
            {
                // Ggf Neuaufnahme
                StringKeyID = Convert.ToInt32(DBConn.getScalar("SELECT StringKeyID FROM stringkey WHERE aKey=" + DbTools.ValueToDBValue(KeyKonvertieren_V3(ValueNew))));
                // Version is 1 here, whereas Upsert_Key writes FlagX.User; DeleteTupel and
                // RenameTupel branch on that flag.
                if (StringKeyID == 0)
                    StringKeyID = DBConn.InsertValues_ID("stringkey", new Parameter("aKey", KeyKonvertieren_V3(ValueNew)), new Parameter("MaxPixelBreite", 100000), new Parameter("Version", 1));

                if (fileID != 0)
                    DBConn.InsertValues("sprachstringfile", new Parameter("StringKeyID", StringKeyID), new Parameter("FileID", fileID));
            }
            else // Key bereits vorhanden
              {
                // Loads every file link of the key. If one already points to Path, its FileID is
                // taken; otherwise a link to the cached FileID is added when one is known.
                FenvitoDataTable tbl = new FenvitoDataTable(DBConn, "SELECT ssf.FileID,sksf.Filepath FROM sprachstringfile ssf JOIN stringkeysourcefiles sksf ON ssf.FileID=sksf.FileID WHERE ssf.StringKeyID=" + StringKeyID);
                if (tbl.Locate("Filepath", Path))
                {
                    fileID = ((DataRecordEx)tbl).GetInt32("FileID");
                }
                else
                {
                    if (fileID != 0)
                        DBConn.InsertValues("sprachstringfile", new Parameter("StringKeyID", StringKeyID), new Parameter("FileID", fileID));
                }

                // The base-language row (MandantenspracheID 1) is overwritten only when the text
                // changed and the user's language has the ISO 639-2/B code ger or has no ready ISO
                // code.
                if (ValueOld != ValueNew)
                {
                    // Hochdeutsch updaten (für LIV)
                    if (User.Current.Sprache.ISO639_2B == "ger" || !User.Current.Sprache.ISO639_2B_Ready)
                        DBConn.nonquery("UPDATE sprachstring SET aText=" + DbTools.ValueToDBValue(ValueNew) + " WHERE StringKeyID=" + StringKeyID + " AND MandantenspracheID=1");
                }
                // A client language above 1 also gets the new value in its own row; 0 or 1 skip
                // this step.
                if (MandSprachID > 1)
                    DBConn.nonquery("UPDATE sprachstring SET aText=" + DbTools.ValueToDBValue(ValueNew) + " WHERE StringKeyID=" + StringKeyID + " AND MandantenspracheID=" + MandSprachID);
            }
        }

        /// <summary>
        /// One-time setup, run from _Translate. It walks the public static string fields of this
        /// class whose names start with S_ and replaces each value with its translation, then
        /// refreshes the three key-combination captions. Any exception stops it and makes it return
        /// false.
        /// </summary>
        private static bool Übersetzer()
        {
            // Without a user nothing can be translated, so the setup reports false.
            if (User.Current == null)
                return false;
            try
            {
                foreach (FieldInfo fi in typeof(Sprachtools).GetFields())
                {
                    // GetFields() without flags lists only public fields. A field is changed only
                    // if its name starts with S_ and its type is String.
                    if (fi.Name.StartsWith("S_") && fi.FieldType.Name == "String")
                        fi.SetValue(null, TranslateVar(fi.GetValue(null).ToString()));
                }

                // Recomputed here because the static constructor may have run before a user was
                // logged in, leaving the German captions.
                translAlt = Sprachtools.Translate("Alt+");
                translCtrl = Sprachtools.Translate("Strg+");
                translShift = Sprachtools.Translate("Umschalttaste+");

                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Finds a ToolTip stored in a field of the given name on the control's class, trying
        /// public fields first and then non-public ones; fields generated by the Forms designer are
        /// private by default. Returns null if the field is missing or holds something else, or if
        /// reflection fails.
        /// </summary>
        private static ToolTip ToolTip_suchen(Control Ctrl, string Name)
        {
            try
            {
                // Instance fields only: a ToolTip kept in a static field is not found.
                FieldInfo o = Ctrl.GetType().GetField(Name, BindingFlags.Instance | BindingFlags.Public);
                if (o == null)
                    o = Ctrl.GetType().GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (o != null)
                    return o.GetValue(Ctrl) as ToolTip;
            }
            catch
            {
            }
            return null;
        }
        /// <summary>
        /// Translates every tooltip text registered on a ToolTip. The controls are read from the
        /// component's private Hashtable field named tools. If that field is missing or anything
        /// else fails, the tooltips stay as they are.
        /// </summary>
        public static void ToolTips_übersetzten(ref ToolTip ToolTip)
        {
            try
            {
                Hashtable hashTable = (Hashtable)ToolTip.GetType().GetField("tools", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ToolTip);
                // The keys are copied to an array first, so SetToolTip can change the table while
                // the loop runs.
                Object[] listKeys = new Object[hashTable.Keys.Count];
                hashTable.Keys.CopyTo(listKeys, 0);

                foreach (Object c in listKeys)
                {
                    Control control = c as Control;
                    string toolTip = ToolTip.GetToolTip(control);
                    // Empty tooltips are skipped. The rest go through TranslateVar, so they use
                    // the Setze_Sprache or user language rather than the language passed to
                    // ControlÜbersetzen.
                    if (!string.IsNullOrEmpty(toolTip))
                        ToolTip.SetToolTip(control, TranslateVar(toolTip));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Translates Key in the Frei domain with the current language; this is the overload every
        /// S_ property uses.
        /// </summary>
        public static string Translate(string Key)
        {
            return _Translate(null, Domain.Frei, Key);
        }
        /// <summary>
        /// Translates with an explicit language, which takes precedence over Setze_Sprache and the
        /// user.
        /// </summary>
        public static string Translate(Sprache Sprache, string Key)
        {
            return _Translate(Sprache, Domain.Frei, Key);
        }
        /// <summary>
        /// Formats Key with Variablen and translates it, following the fallback order of the
        /// argument-taking _Translate.
        /// </summary>
        public static string Translate(string Key, params object[] Variablen)
        {
            return _Translate(null, Domain.Frei, Key, Variablen);
        }
        /// <summary>
        /// Explicit language plus format arguments.
        /// </summary>
        public static string Translate(Sprache Sprache, string Key, params object[] Variablen)
        {
            return _Translate(Sprache, Domain.Frei, Key, Variablen);
        }
        /// <summary>
        /// Translation without arguments. It returns Key unchanged when there is no user, for an
        /// update user, when the user's connection is not open, or for language ID 1.
        /// </summary>
        private static string _Translate(Sprache Sprache, Domain D, string Key)
        {
            // The connection check comes before any lookup, so texts read before the database is
            // open stay German.
            if ((User.Current == null) || User.Current.UpdateUser || User.Current.Datenbankverbindung.State != ConnectionState.Open)
                return Key;

            Sprache Sprache2 = Sprache ?? language ?? User.Current.Sprache;
            if (Sprache2.ID == 1)
                return Key;

            // The flag is cleared before Übersetzer runs. Übersetzer itself translates through
            // this method, and with the flag still set it would start the setup again and recurse.
            // The setup therefore runs once per process, on the first call that passes the guards
            // above.
            if (translationPending)
            {
                translationPending = false;
                Übersetzer();
                // Loads the client-language table into zdtMandSprachen during that same first
                // call.
                zdtMandSprachen = new FenvitoDataTable(User.Current.Datenbankverbindung, "SELECT ms.*,sp.* FROM mandantensprache ms JOIN sprache sp ON ms.SprachID=sp.glSprachID");
            }

            // D is handed to GetSprachString together with the key.
            return Sprache2.GetSprachString(Key, D);
        }
        /// <summary>
        /// TranslateDom and the TranslateVar family below behave like Translate. They differ only
        /// in whether the caller chooses the language, the domain, or both.
        /// </summary>
        public static string TranslateDom(Domain D, string Key)
        {
            return _Translate(null, D, Key);
        }
        /// <summary>
        /// Goes through the argument-taking _Translate, so it behaves like Translate with
        /// arguments.
        /// </summary>
        public static string TranslateDom(Domain D, string Key, params object[] Variablen)
        {
            return _Translate(null, D, Key, Variablen);
        }
        /// <summary>
        /// The delegate that the static constructor gives to CallaTiaSupport and
        /// DatabaseLibrary.Misc for their Var translations.
        /// </summary>
        public static string TranslateVar(string Key)
        {
            return _Translate(null, Domain.Frei, Key);
        }
        /// <summary>
        /// Same as Translate(Sprache, string).
        /// </summary>
        public static string TranslateVar(Sprache Sprache, string Key)
        {
            return _Translate(Sprache, Domain.Frei, Key);
        }
        /// <summary>
        /// Lets the caller pick the domain while the language follows Setze_Sprache or the user.
        /// </summary>
        public static string TranslateVarDom(Domain D, string Key)
        {
            return _Translate(null, D, Key);
        }
        /// <summary>
        /// Both language and domain chosen by the caller.
        /// </summary>
        public static string TranslateVarDom(Sprache Sprache, Domain D, string Key)
        {
            return _Translate(Sprache, D, Key);
        }

        #region V3-Konsts
        /// <summary>
        /// Key-length limits, shared by GetTinyKeyDom and set in the static constructor.
        /// </summary>
        static int maxKeyLen;
        static int maxSubStringLen;
        /// <summary>
        /// True until the first real translation; _Translate clears it just before running the
        /// one-time setup.
        /// </summary>
        private static bool translationPending;
        /// <summary>
        /// Translated captions for the Alt, Ctrl and Shift prefixes. They are public and writable,
        /// and are set by the static constructor and again by Übersetzer.
        /// </summary>
        public static string translAlt;
        public static string translCtrl;
        public static string translShift;
        /// <summary>
        /// Set once in the static constructor and readonly afterwards.
        /// </summary>
        public static readonly Char pilcrow;
        #endregion

        #region StringKonsts-Getset
        /// <summary>
        /// Like every S_ property below, the getter translates its fixed German text anew on each
        /// read through Translate. The result therefore follows the language active at that moment,
        /// and a first read can start the one-time setup in _Translate.
        /// </summary>
        public static string S_OK
        {
            get
            {
                // "OK" has only two characters. If it is stored through KeyKonvertieren_V3 it
                // becomes "ok__________OK": ten underscores pad "Ok" to 12 characters before the
                // original text is appended.
                _S_OK = Translate("OK");
                return Sprachtools._S_OK;
            }
            set
            {
                Sprachtools._S_OK = value;
            }
        }
        public static string S_Ja
        {
            get
            {
                // "Ja" is short as well and would be keyed as "ja__________Ja".
                _S_Ja = Translate("Ja");
                return Sprachtools._S_Ja;
            }
            set
            {
                Sprachtools._S_Ja = value;
            }
        }
        public static string S_Nein
        {
            get
            {
                // "Nein" has four characters, so no padding applies; its key text is plain "nein".
                _S_Nein = Translate("Nein");
                return Sprachtools._S_Nein;
            }
            set
            {
                Sprachtools._S_Nein = value;
            }
        }
        public static string S_Frage
        {
            get
            {
                _S_Frage = Translate("Frage");
                return Sprachtools._S_Frage;
            }
            set
            {
                Sprachtools._S_Frage = value;
            }
        }
        public static string S_Fehler
        {
            get
            {
                _S_Fehler = Translate("Fehler");
                return Sprachtools._S_Fehler;
            }
            set
            {
                Sprachtools._S_Fehler = value;
            }
        }
        public static string S_Achtung
        {
            get
            {
                _S_Achtung = Translate("Achtung");
                return Sprachtools._S_Achtung;
            }
            set
            {
                Sprachtools._S_Achtung = value;
            }
        }
        public static string S_Hinweis
        {
            get
            {
                _S_Hinweis = Translate("Hinweis");
                return Sprachtools._S_Hinweis;
            }
            set
            {
                Sprachtools._S_Hinweis = value;
            }
        }
        public static string S_Warnung
        {
            get
            {
                _S_Warnung = Translate("Warnung");
                return Sprachtools._S_Warnung;
            }
            set
            {
                Sprachtools._S_Warnung = value;
            }
        }
        public static string S_Ereignis
        {
            get
            {
                _S_Ereignis = Translate("Ereignis");
                return Sprachtools._S_Ereignis;
            }
            set
            {
                Sprachtools._S_Ereignis = value;
            }
        }
        public static string S_Speichern
        {
            get
            {
                _S_Speichern = Translate("Speichern");
                return Sprachtools._S_Speichern;
            }
            set
            {
                Sprachtools._S_Speichern = value;
            }
        }
        public static string S_Verwerfen
        {
            get
            {
                _S_Verwerfen = Translate("Verwerfen");
                return Sprachtools._S_Verwerfen;
            }
            set
            {
                Sprachtools._S_Verwerfen = value;
            }
        }
        public static string S_Information
        {
            get
            {
                _S_Information = Translate("Information");
                return Sprachtools._S_Information;
            }
            set
            {
                Sprachtools._S_Information = value;
            }
        }
        public static string S_FENVITO_Sicherheit
        {
            get
            {
                _S_FENVITO_Sicherheit = Translate("FENVITO Sicherheit");
                return Sprachtools._S_FENVITO_Sicherheit;
            }
            set
            {
                Sprachtools._S_FENVITO_Sicherheit = value;
            }
        }
        public static string S_Abbruch_durch_Benutzer
        {
            get
            {
                // Punctuation is kept in keys: "Abbruch durch Benutzer!" converts to "abbruch
                // Durch Benutzer!", 23 characters.
                _S_Abbruch_durch_Benutzer = Translate("Abbruch durch Benutzer!");
                return Sprachtools._S_Abbruch_durch_Benutzer;
            }
            set
            {
                Sprachtools._S_Abbruch_durch_Benutzer = value;
            }
        }
        public static string S_Standard
        {
            get
            {
                _S_Standard = Translate("Standard");
                return Sprachtools._S_Standard;
            }
            set
            {
                Sprachtools._S_Standard = value;
            }
        }
        public static string S_Buchungsvorgang
        {
            get
            {
                // Same text as S_Bericht_Buchungsvorgang, so both properties use one key and one
                // translation.
                _S_Buchungsvorgang = Translate("Buchungsvorgang");
                return Sprachtools._S_Buchungsvorgang;
            }
            set
            {
                Sprachtools._S_Buchungsvorgang = value;
            }
        }
        public static string S_BuchungsPeriode
        {
            get
            {
                // A parenthesised abbreviation is title-cased too: "Buchungsperiode (BP)" becomes
                // "buchungsperiode (Bp)" as a key, unrelated to the plain "Buchungsperiode" of
                // S_Bericht_Buchungsperiode.
                _S_BuchungsPeriode = Translate("Buchungsperiode (BP)");
                return Sprachtools._S_BuchungsPeriode;
            }
            set
            {
                Sprachtools._S_BuchungsPeriode = value;
            }
        }
        public static string S_BPJahr
        {
            get
            {
                // "BP Jahr" is keyed as "bp Jahr": lower-casing removes the abbreviation's
                // capitals, title case restores only its first letter, and the final step lowers
                // that letter again.
                _S_BPJahr = Translate("BP Jahr");
                return Sprachtools._S_BPJahr;
            }
            set
            {
                Sprachtools._S_BPJahr = value;
            }
        }
        public static string S_BPMonat
        {
            get
            {
                _S_BPMonat = Translate("BP Monat");
                return Sprachtools._S_BPMonat;
            }
            set
            {
                Sprachtools._S_BPMonat = value;
            }
        }
        public static string S_BPQuartal
        {
            get
            {
                _S_BPQuartal = Translate("BP Quartal");
                return Sprachtools._S_BPQuartal;
            }
            set
            {
                Sprachtools._S_BPQuartal = value;
            }
        }
        public static string S_BPStatus
        {
            get
            {
                _S_BPStatus = Translate("BP Status");
                return Sprachtools._S_BPStatus;
            }
            set
            {
                Sprachtools._S_BPStatus = value;
            }
        }
        public static string S_BPAbgeschlossen
        {
            get
            {
                _S_BPAbgeschlossen = Translate("BP abgeschlossen");
                return Sprachtools._S_BPAbgeschlossen;
            }
            set
            {
                Sprachtools._S_BPAbgeschlossen = value;
            }
        }
        public static string S_Gehaltsgruppen
        {
            get
            {
                _S_Gehaltsgruppen = Translate("Gehaltsgruppen");
                return Sprachtools._S_Gehaltsgruppen;
            }
            set
            {
                Sprachtools._S_Gehaltsgruppen = value;
            }
        }
        public static string S_GegenkontoBezeichnung
        {
            get
            {
                _S_GegenkontoBezeichnung = Translate("Gegenkonto Bezeichnung");
                return Sprachtools._S_GegenkontoBezeichnung;
            }
            set
            {
                Sprachtools._S_GegenkontoBezeichnung = value;
            }
        }
        public static string S_GesamtpreisohneSteuer
        {
            get
            {
                // "Gesamtpreis ohne Steuer" converts to "gesamtpreis Ohne Steuer", 23 characters,
                // well under the 32-character limit.
                _S_GesamtpreisohneSteuer = Translate("Gesamtpreis ohne Steuer");
                return Sprachtools._S_GesamtpreisohneSteuer;
            }
            set
            {
                Sprachtools._S_GesamtpreisohneSteuer = value;
            }
        }
        public static string S_GeschäftsjahrVon
        {
            get
            {
                _S_GeschäftsjahrVon = Translate("Geschäftsjahr von");
                return Sprachtools._S_GeschäftsjahrVon;
            }
            set
            {
                Sprachtools._S_GeschäftsjahrVon = value;
            }
        }
        public static string S_Geschäftsjahrbis
        {
            get
            {
                _S_Geschäftsjahrbis = Translate("Geschäftsjahr bis");
                return Sprachtools._S_Geschäftsjahrbis;
            }
            set
            {
                Sprachtools._S_Geschäftsjahrbis = value;
            }
        }
        public static string S_KennzahlenLiqidität
        {
            get
            {
                // "Kennzahlen der Liquidität" becomes "kennzahlen Der Liquidität", 25 characters;
                // umlauts pass through the conversion unchanged.
                _S_KennzahlenLiqidität = Translate("Kennzahlen der Liquidität");
                return Sprachtools._S_KennzahlenLiqidität;
            }
            set
            {
                Sprachtools._S_KennzahlenLiqidität = value;
            }
        }
        public static string S_KennzahlenErtrag
        {
            get
            {
                _S_KennzahlenErtrag = Translate("Kennzahlen des Ertrages");
                return Sprachtools._S_KennzahlenErtrag;
            }
            set
            {
                Sprachtools._S_KennzahlenErtrag = value;
            }
        }
        public static string S_KennzahlenUmsatz
        {
            get
            {
                _S_KennzahlenUmsatz = Translate("Kennzahlen des Umsatzes");
                return Sprachtools._S_KennzahlenUmsatz;
            }
            set
            {
                Sprachtools._S_KennzahlenUmsatz = value;
            }
        }
        public static string S_LieferadrLand
        {
            get
            {
                // The abbreviation dot survives: "Lieferadr. Land" becomes "lieferadr. Land",
                // because the collapse step only joins two consecutive dots.
                _S_LieferadrLand = Translate("Lieferadr. Land");
                return Sprachtools._S_LieferadrLand;
            }
            set
            {
                Sprachtools._S_LieferadrLand = value;
            }
        }
        public static string S_LieferadrOrt
        {
            get
            {
                _S_LieferadrOrt = Translate("Lieferadr. Ort");
                return Sprachtools._S_LieferadrOrt;
            }
            set
            {
                Sprachtools._S_LieferadrOrt = value;
            }
        }
        public static string S_LieferadStraße
        {
            get
            {
                // ß is kept as is, so the key is "lieferadr. Straße".
                _S_LieferadStraße = Translate("Lieferadr. Straße");
                return Sprachtools._S_LieferadStraße;
            }
            set
            {
                Sprachtools._S_LieferadStraße = value;
            }
        }
        public static string S_Pagervorwahlen
        {
            get
            {
                _S_Pagervorwahlen = Translate("Pagervorwahlen");
                return Sprachtools._S_Pagervorwahlen;
            }
            set
            {
                Sprachtools._S_Pagervorwahlen = value;
            }
        }
        public static string S_Postdokumenttyp
        {
            get
            {
                _S_Postdokumenttyp = Translate("Postdokumenttyp");
                return Sprachtools._S_Postdokumenttyp;
            }
            set
            {
                Sprachtools._S_Postdokumenttyp = value;
            }
        }
        public static string S_Hilfslager
        {
            get
            {
                _S_Hilfslager = Translate("Hilfslager");
                return Sprachtools._S_Hilfslager;
            }
            set
            {
                Sprachtools._S_Hilfslager = value;
            }
        }
        public static string S_Inventurlager
        {
            get
            {
                _S_Inventurlager = Translate("Inventurlager");
                return Sprachtools._S_Inventurlager;
            }
            set
            {
                Sprachtools._S_Inventurlager = value;
            }
        }
        public static string S_Lieferantenbeistelllager
        {
            get
            {
                _S_Lieferantenbeistelllager = Translate("Lieferantenbeistelllager");
                return Sprachtools._S_Lieferantenbeistelllager;
            }
            set
            {
                Sprachtools._S_Lieferantenbeistelllager = value;
            }
        }
        public static string S_Lieferantenkonsignationslager
        {
            get
            {
                // "Lieferantenkonsignationslager" has 29 characters and stays below the limit, so
                // its key is the whole word in lower case.
                _S_Lieferantenkonsignationslager = Translate("Lieferantenkonsignationslager");
                return Sprachtools._S_Lieferantenkonsignationslager;
            }
            set
            {
                Sprachtools._S_Lieferantenkonsignationslager = value;
            }
        }
        public static string S_Kundenbeistelllager
        {
            get
            {
                _S_Kundenbeistelllager = Translate("Kundenbeistelllager");
                return Sprachtools._S_Kundenbeistelllager;
            }
            set
            {
                Sprachtools._S_Kundenbeistelllager = value;
            }
        }
        public static string S_Kundenkonsignationslager
        {
            get
            {
                _S_Kundenkonsignationslager = Translate("Kundenkonsignationslager");
                return Sprachtools._S_Kundenkonsignationslager;
            }
            set
            {
                Sprachtools._S_Kundenkonsignationslager = value;
            }
        }
        public static string S_Manuelle_Lagerwahl
        {
            get
            {
                _S_Manuelle_Lagerwahl = Translate("Manuelle Lagerwahl");
                return Sprachtools._S_Manuelle_Lagerwahl;
            }
            set
            {
                Sprachtools._S_Manuelle_Lagerwahl = value;
            }
        }
        public static string S_Reparaturlager
        {
            get
            {
                _S_Reparaturlager = Translate("Reparaturlager");
                return Sprachtools._S_Reparaturlager;
            }
            set
            {
                Sprachtools._S_Reparaturlager = value;
            }
        }
        public static string S_Wareneingang
        {
            get
            {
                _S_Wareneingang = Translate("Wareneingang");
                return Sprachtools._S_Wareneingang;
            }
            set
            {
                Sprachtools._S_Wareneingang = value;
            }
        }
        public static string S_Warenausgang
        {
            get
            {
                _S_Warenausgang = Translate("Warenausgang");
                return Sprachtools._S_Warenausgang;
            }
            set
            {
                Sprachtools._S_Warenausgang = value;
            }
        }
        public static string S_AbrufKKL
        {
            get
            {
                // "AbrufKKL" is lowered and title-cased to "Abrufkkl" and then starts lower case,
                // giving "abrufkkl".
                _S_AbrufKKL = Translate("AbrufKKL");
                return Sprachtools._S_AbrufKKL;
            }
            set
            {
                Sprachtools._S_AbrufKKL = value;
            }
        }
        public static string S_Anlagendeckung
        {
            get
            {
                _S_Anlagendeckung = Translate("Anlagendeckung");
                return Sprachtools._S_Anlagendeckung;
            }
            set
            {
                Sprachtools._S_Anlagendeckung = value;
            }
        }
        public static string S_AußerordentlichesErgebnis
        {
            get
            {
                _S_AußerordentlichesErgebnis = Translate("Außerordentliches Ergebnis");
                return Sprachtools._S_AußerordentlichesErgebnis;
            }
            set
            {
                Sprachtools._S_AußerordentlichesErgebnis = value;
            }
        }
        public static string S_betriebsbedingtesGesamtkapital
        {
            get
            {
                _S_betriebsbedingtesGesamtkapital = Translate("betriebsbedingtes Gesamtkapital");
                return Sprachtools._S_betriebsbedingtesGesamtkapital;
            }
            set
            {
                Sprachtools._S_betriebsbedingtesGesamtkapital = value;
            }
        }
        public static string S_BetriebsergebnisnachKostensteuern
        {
            get
            {
                // The key comes from "Betriebsergebnis nach Kosten" alone; the property name does
                // not take part in the lookup.
                _S_BetriebsergebnisnachKostensteuern = Translate("Betriebsergebnis nach Kosten");
                return Sprachtools._S_BetriebsergebnisnachKostensteuern;
            }
            set
            {
                Sprachtools._S_BetriebsergebnisnachKostensteuern = value;
            }
        }
        public static string S_Betriebsergebnis
        {
            get
            {
                // This text is far over 32 characters. Its key keeps "betriebsergebnis Vor Zi",
                // the first 23 characters after conversion, followed by '|' and the eight-digit
                // hash.
                _S_Betriebsergebnis = Translate("Betriebsergebnis vor Zinsen, Steuern, Abschreibungen auf Sachanlagen und Abschreibungen auf immaterielle Vermögenswerte");
                return Sprachtools._S_Betriebsergebnis;
            }
            set
            {
                Sprachtools._S_Betriebsergebnis = value;
            }
        }
        public static string S_BetriebsfremdesErgebnis
        {
            get
            {
                _S_BetriebsfremdesErgebnis = Translate("Betriebsfremdes Ergebnis");
                return Sprachtools._S_BetriebsfremdesErgebnis;
            }
            set
            {
                Sprachtools._S_BetriebsfremdesErgebnis = value;
            }
        }
        public static string S_CashFlowErmittlungvorBestandsveränderungen
        {
            get
            {
                // Comma plus space collapses to one space. At 46 characters the key becomes "cash
                // Flow Ermittlung Vo" plus '|' and the hash.
                _S_CashFlowErmittlungvorBestandsveränderungen = Translate("Cash Flow, Ermittlung vor Bestandsveränderungen");
                return Sprachtools._S_CashFlowErmittlungvorBestandsveränderungen;
            }
            set
            {
                Sprachtools._S_CashFlowErmittlungvorBestandsveränderungen = value;
            }
        }
        public static string S_CashFlowgenaueErmittlung
        {
            get
            {
                // "Cash Flow, genaue Ermittlung" converts to "cash Flow Genaue Ermittlung", 27
                // characters, so it is stored without a hash.
                _S_CashFlowgenaueErmittlung = Translate("Cash Flow, genaue Ermittlung");
                return Sprachtools._S_CashFlowgenaueErmittlung;
            }
            set
            {
                Sprachtools._S_CashFlowgenaueErmittlung = value;
            }
        }
        public static string S_DynamischerVerschuldungsgrad
        {
            get
            {
                _S_DynamischerVerschuldungsgrad = Translate("Dynamischer Verschuldungsgrad");
                return Sprachtools._S_DynamischerVerschuldungsgrad;
            }
            set
            {
                Sprachtools._S_DynamischerVerschuldungsgrad = value;
            }
        }
        public static string S_Eigenkapitalrentabilität
        {
            get
            {
                _S_Eigenkapitalrentabilität = Translate("Eigenkapitalrentabilität");
                return Sprachtools._S_Eigenkapitalrentabilität;
            }
            set
            {
                Sprachtools._S_Eigenkapitalrentabilität = value;
            }
        }
        public static string S_GesamteVerbindlichkeiten
        {
            get
            {
                _S_GesamteVerbindlichkeiten = Translate("Gesamte Verbindlichkeiten");
                return Sprachtools._S_GesamteVerbindlichkeiten;
            }
            set
            {
                Sprachtools._S_GesamteVerbindlichkeiten = value;
            }
        }
        public static string S_Gesamtgewinn
        {
            get
            {
                _S_Gesamtgewinn = Translate("Gesamtgewinn");
                return Sprachtools._S_Gesamtgewinn;
            }
            set
            {
                Sprachtools._S_Gesamtgewinn = value;
            }
        }
        public static string S_GesamtgewinnundFremdkapitalzinsen
        {
            get
            {
                // Its converted key is 35 characters long, so it is cut to "gesamtgewinn Und
                // Fremdk" and hashed.
                _S_GesamtgewinnundFremdkapitalzinsen = Translate("Gesamtgewinn und Fremdkapitalzinsen");
                return Sprachtools._S_GesamtgewinnundFremdkapitalzinsen;
            }
            set
            {
                Sprachtools._S_GesamtgewinnundFremdkapitalzinsen = value;
            }
        }
        public static string S_Gesamtkapital
        {
            get
            {
                _S_Gesamtkapital = Translate("Gesamtkapital");
                return Sprachtools._S_Gesamtkapital;
            }
            set
            {
                Sprachtools._S_Gesamtkapital = value;
            }
        }
        public static string S_Gesamtkapitalrentabilität
        {
            get
            {
                _S_Gesamtkapitalrentabilität = Translate("Gesamtkapitalrentabilität");
                return Sprachtools._S_Gesamtkapitalrentabilität;
            }
            set
            {
                Sprachtools._S_Gesamtkapitalrentabilität = value;
            }
        }
        public static string S_Kapitalumschlagshäufigkeit
        {
            get
            {
                // The text reads Kapitalumschlaghäufigkeit, without the s in the property name;
                // only the text forms the key.
                _S_Kapitalumschlagshäufigkeit = Translate("Kapitalumschlaghäufigkeit");
                return Sprachtools._S_Kapitalumschlagshäufigkeit;
            }
            set
            {
                Sprachtools._S_Kapitalumschlagshäufigkeit = value;
            }
        }
        public static string S_KurzfristigeVerbindlichkeiten
        {
            get
            {
                _S_KurzfristigeVerbindlichkeiten = Translate("Kurzfristige Verbindlichkeiten");
                return Sprachtools._S_KurzfristigeVerbindlichkeiten;
            }
            set
            {
                Sprachtools._S_KurzfristigeVerbindlichkeiten = value;
            }
        }
        public static string S_LangfristigesFremdkapital
        {
            get
            {
                _S_LangfristigesFremdkapital = Translate("Langfristiges Fremdkapital");
                return Sprachtools._S_LangfristigesFremdkapital;
            }
            set
            {
                Sprachtools._S_LangfristigesFremdkapital = value;
            }
        }
        public static string S_LeverageFaktor
        {
            get
            {
                // The hyphen separates words for title case, so "Leverage-Faktor" becomes
                // "leverage-Faktor".
                _S_LeverageFaktor = Translate("Leverage-Faktor");
                return Sprachtools._S_LeverageFaktor;
            }
            set
            {
                Sprachtools._S_LeverageFaktor = value;
            }
        }
        public static string S_LiquideMittel
        {
            get
            {
                _S_LiquideMittel = Translate("Liquide Mittel");
                return Sprachtools._S_LiquideMittel;
            }
            set
            {
                Sprachtools._S_LiquideMittel = value;
            }
        }
        public static string S_Liquidität1
        {
            get
            {
                // "Liquidität 1. Grades" keeps its digit and dot as "liquidität 1. Grades"; the
                // three Liquidität texts differ only in that digit.
                _S_Liquidität1 = Translate("Liquidität 1. Grades");
                return Sprachtools._S_Liquidität1;
            }
            set
            {
                Sprachtools._S_Liquidität1 = value;
            }
        }
        public static string S_Liquidität2
        {
            get
            {
                _S_Liquidität2 = Translate("Liquidität 2. Grades");
                return Sprachtools._S_Liquidität2;
            }
            set
            {
                Sprachtools._S_Liquidität2 = value;
            }
        }
        public static string S_Liquidität3
        {
            get
            {
                _S_Liquidität3 = Translate("Liquidität 3. Grades");
                return Sprachtools._S_Liquidität3;
            }
            set
            {
                Sprachtools._S_Liquidität3 = value;
            }
        }
        public static string S_OrdentlichesErgebnisnachSteuern
        {
            get
            {
                // Both Ordentliches Ergebnis texts exceed 32 characters after conversion: this one
                // keeps "ordentliches Ergebnis N" and the one below "ordentliches Ergebnis V",
                // each followed by '|' and its hash.
                _S_OrdentlichesErgebnisnachSteuern = Translate("Ordentliches Ergebnis nach Steuern");
                return Sprachtools._S_OrdentlichesErgebnisnachSteuern;
            }
            set
            {
                Sprachtools._S_OrdentlichesErgebnisnachSteuern = value;
            }
        }
        public static string S_OrdentlichesErgebnisvorSteuern
        {
            get
            {
                _S_OrdentlichesErgebnisvorSteuern = Translate("Ordentliches Ergebnis vor Steuern");
                return Sprachtools._S_OrdentlichesErgebnisvorSteuern;
            }
            set
            {
                Sprachtools._S_OrdentlichesErgebnisvorSteuern = value;
            }
        }
        public static string S_ReturnonInvestmentnachSteuern
        {
            get
            {
                // "return On Investment Nach Steuern" has 33 characters and is cut to "return On
                // Investment Na" plus the hash.
                _S_ReturnonInvestmentnachSteuern = Translate("Return on Investment nach Steuern");
                return Sprachtools._S_ReturnonInvestmentnachSteuern;
            }
            set
            {
                Sprachtools._S_ReturnonInvestmentnachSteuern = value;
            }
        }
        public static string S_ReturnonInvestmentvorSteuern
        {
            get
            {
                // "return On Investment Vor Steuern" has exactly 32 characters, so GetTinyKeyDom
                // keeps it unshortened.
                _S_ReturnonInvestmentvorSteuern = Translate("Return on Investment vor Steuern");
                return Sprachtools._S_ReturnonInvestmentvorSteuern;
            }
            set
            {
                Sprachtools._S_ReturnonInvestmentvorSteuern = value;
            }
        }
        public static string S_Umsatzrentabilität
        {
            get
            {
                _S_Umsatzrentabilität = Translate("Umsatzrentabilität");
                return Sprachtools._S_Umsatzrentabilität;
            }
            set
            {
                Sprachtools._S_Umsatzrentabilität = value;
            }
        }
        public static string S_Verschuldungsgrad
        {
            get
            {
                _S_Verschuldungsgrad = Translate("Verschuldungsgrad");
                return Sprachtools._S_Verschuldungsgrad;
            }
            set
            {
                Sprachtools._S_Verschuldungsgrad = value;
            }
        }
        public static string S_Wertschöpfung
        {
            get
            {
                _S_Wertschöpfung = Translate("Wertschöpfung");
                return Sprachtools._S_Wertschöpfung;
            }
            set
            {
                Sprachtools._S_Wertschöpfung = value;
            }
        }
        public static string S_WorkingCapital
        {
            get
            {
                _S_WorkingCapital = Translate("Working Capital");
                return Sprachtools._S_WorkingCapital;
            }
            set
            {
                Sprachtools._S_WorkingCapital = value;
            }
        }
        public static string S_Bericht_Angebotsstatus
        {
            get
            {
                // The S_Bericht_ properties translate report captions with the same per-read
                // getter; "Angebotsstatus" is keyed as "angebotsstatus".
                _S_Bericht_Angebotsstatus = Translate("Angebotsstatus");
                return Sprachtools._S_Bericht_Angebotsstatus;
            }
            set
            {
                Sprachtools._S_Bericht_Angebotsstatus = value;
            }
        }
        public static string S_Bericht_Anrede
        {
            get
            {
                _S_Bericht_Anrede = Translate("Anrede");
                return Sprachtools._S_Bericht_Anrede;
            }
            set
            {
                Sprachtools._S_Bericht_Anrede = value;
            }
        }
        public static string S_Bericht_Anschrift
        {
            get
            {
                _S_Bericht_Anschrift = Translate("Anschrift");
                return Sprachtools._S_Bericht_Anschrift;
            }
            set
            {
                Sprachtools._S_Bericht_Anschrift = value;
            }
        }
        public static string S_Bericht_Ansprechpartner
        {
            get
            {
                _S_Bericht_Ansprechpartner = Translate("Ansprechpartner");
                return Sprachtools._S_Bericht_Ansprechpartner;
            }
            set
            {
                Sprachtools._S_Bericht_Ansprechpartner = value;
            }
        }
        public static string S_Bericht_Ansprechpartnerkategorienzuordnung
        {
            get
            {
                // One word of 34 characters: the key keeps "ansprechpartnerkategori" (23
                // characters) plus '|' and the hash.
                _S_Bericht_Ansprechpartnerkategorienzuordnung = Translate("Ansprechpartnerkategorienzuordnung");
                return Sprachtools._S_Bericht_Ansprechpartnerkategorienzuordnung;
            }
            set
            {
                Sprachtools._S_Bericht_Ansprechpartnerkategorienzuordnung = value;
            }
        }
        public static string S_Bericht_Artikelbilder
        {
            get
            {
                _S_Bericht_Artikelbilder = Translate("Artikelbilder");
                return Sprachtools._S_Bericht_Artikelbilder;
            }
            set
            {
                Sprachtools._S_Bericht_Artikelbilder = value;
            }
        }
        public static string S_Bericht_artikelhistoryzuordnung
        {
            get
            {
                // The key text is "Artikelhistoriezuordnung", 24 characters, whatever the property
                // is called.
                _S_Bericht_artikelhistoryzuordnung = Translate("Artikelhistoriezuordnung");
                return Sprachtools._S_Bericht_artikelhistoryzuordnung;
            }
            set
            {
                Sprachtools._S_Bericht_artikelhistoryzuordnung = value;
            }
        }
        public static string S_Bericht_Artikelkategorienzuordnung
        {
            get
            {
                // "Artikelkategorienzuordnung" has 26 characters and stays unshortened, unlike the
                // longer zuordnung texts around it.
                _S_Bericht_Artikelkategorienzuordnung = Translate("Artikelkategorienzuordnung");
                return Sprachtools._S_Bericht_Artikelkategorienzuordnung;
            }
            set
            {
                Sprachtools._S_Bericht_Artikelkategorienzuordnung = value;
            }
        }
        public static string S_Bericht_Bank
        {
            get
            {
                _S_Bericht_Bank = Translate("Bank");
                return Sprachtools._S_Bericht_Bank;
            }
            set
            {
                Sprachtools._S_Bericht_Bank = value;
            }
        }
        public static string S_Bericht_Bankverbindung
        {
            get
            {
                _S_Bericht_Bankverbindung = Translate("Bankverbindung");
                return Sprachtools._S_Bericht_Bankverbindung;
            }
            set
            {
                Sprachtools._S_Bericht_Bankverbindung = value;
            }
        }
        public static string S_Bericht_Bankverbindungen
        {
            get
            {
                // Singular and plural are separate texts: "Bankverbindungen" and the
                // "Bankverbindung" above get separate keys and translations.
                _S_Bericht_Bankverbindungen = Translate("Bankverbindungen");
                return Sprachtools._S_Bericht_Bankverbindungen;
            }
            set
            {
                Sprachtools._S_Bericht_Bankverbindungen = value;
            }
        }
        public static string S_Bericht_Basisartikel
        {
            get
            {
                _S_Bericht_Basisartikel = Translate("Basisartikel");
                return Sprachtools._S_Bericht_Basisartikel;
            }
            set
            {
                Sprachtools._S_Bericht_Basisartikel = value;
            }
        }
        public static string S_Bericht_Belege
        {
            get
            {
                _S_Bericht_Belege = Translate("Belege");
                return Sprachtools._S_Bericht_Belege;
            }
            set
            {
                Sprachtools._S_Bericht_Belege = value;
            }
        }
        public static string S_Bericht_BelegeANAU
        {
            get
            {
                // Bullet and arrow are kept, giving the key "• Belege An->Au"; lower-casing the
                // first character leaves the bullet unchanged.
                _S_Bericht_BelegeANAU = Translate("• Belege AN->AU");
                return Sprachtools._S_Bericht_BelegeANAU;
            }
            set
            {
                Sprachtools._S_Bericht_BelegeANAU = value;
            }
        }
        public static string S_Bericht_Benutzer
        {
            get
            {
                _S_Bericht_Benutzer = Translate("Benutzer");
                return Sprachtools._S_Bericht_Benutzer;
            }
            set
            {
                Sprachtools._S_Bericht_Benutzer = value;
            }
        }
        public static string S_Bericht_Bereiche
        {
            get
            {
                _S_Bericht_Bereiche = Translate("Bereiche");
                return Sprachtools._S_Bericht_Bereiche;
            }
            set
            {
                Sprachtools._S_Bericht_Bereiche = value;
            }
        }
        public static string S_Bericht_Buchung
        {
            get
            {
                _S_Bericht_Buchung = Translate("Buchung");
                return Sprachtools._S_Bericht_Buchung;
            }
            set
            {
                Sprachtools._S_Bericht_Buchung = value;
            }
        }
        public static string S_Bericht_Buchungsperiode
        {
            get
            {
                _S_Bericht_Buchungsperiode = Translate("Buchungsperiode");
                return Sprachtools._S_Bericht_Buchungsperiode;
            }
            set
            {
                Sprachtools._S_Bericht_Buchungsperiode = value;
            }
        }
        public static string S_Bericht_Buchungsvorgang
        {
            get
            {
                // Same text as S_Buchungsvorgang, hence the same key.
                _S_Bericht_Buchungsvorgang = Translate("Buchungsvorgang");
                return Sprachtools._S_Bericht_Buchungsvorgang;
            }
            set
            {
                Sprachtools._S_Bericht_Buchungsvorgang = value;
            }
        }
        public static string S_Bericht_Eigenleistung
        {
            get
            {
                // Here the text passed to Translate is the property's own identifier, so that
                // identifier is what gets looked up.
                _S_Bericht_Eigenleistung = Translate("S_Bericht_Eigenleistung");
                return Sprachtools._S_Bericht_Eigenleistung;
            }
            set
            {
                Sprachtools._S_Bericht_Eigenleistung = value;
            }
        }
        public static string S_Bericht_Einkauffaktor
        {
            get
            {
                // The key text is "Einkaufsfaktor", with an s the property name lacks.
                _S_Bericht_Einkauffaktor = Translate("Einkaufsfaktor");
                return Sprachtools._S_Bericht_Einkauffaktor;
            }
            set
            {
                Sprachtools._S_Bericht_Einkauffaktor = value;
            }
        }
        public static string S_Bericht_Folgebelegpositionen
        {
            get
            {
                _S_Bericht_Folgebelegpositionen = Translate("Folgebelegpositionen");
                return Sprachtools._S_Bericht_Folgebelegpositionen;
            }
            set
            {
                Sprachtools._S_Bericht_Folgebelegpositionen = value;
            }
        }
        public static string S_Bericht_Hauptbelegpositionen
        {
            get
            {
                _S_Bericht_Hauptbelegpositionen = Translate("Hauptbelegpositionen");
                return Sprachtools._S_Bericht_Hauptbelegpositionen;
            }
            set
            {
                Sprachtools._S_Bericht_Hauptbelegpositionen = value;
            }
        }
        public static string S_Bericht_Historie
        {
            get
            {
                _S_Bericht_Historie = Translate("Historie");
                return Sprachtools._S_Bericht_Historie;
            }
            set
            {
                Sprachtools._S_Bericht_Historie = value;
            }
        }
        public static string S_Bericht_Kategorien
        {
            get
            {
                _S_Bericht_Kategorien = Translate("Kategorien");
                return Sprachtools._S_Bericht_Kategorien;
            }
            set
            {
                Sprachtools._S_Bericht_Kategorien = value;
            }
        }
        public static string S_Bericht_Geschäftsparter
        {
            get
            {
                _S_Bericht_Geschäftsparter = Translate("Geschäftspartner");
                return Sprachtools._S_Bericht_Geschäftsparter;
            }
            set
            {
                Sprachtools._S_Bericht_Geschäftsparter = value;
            }
        }
        public static string S_Bericht_Geschäftspartnerkategorienzuordnung
        {
            get
            {
                // 35 characters as one word: the key is cut to "geschäftspartnerkategor" plus '|'
                // and the hash.
                _S_Bericht_Geschäftspartnerkategorienzuordnung = Translate("Geschäftspartnerkategorienzuordnung");
                return Sprachtools._S_Bericht_Geschäftspartnerkategorienzuordnung;
            }
            set
            {
                Sprachtools._S_Bericht_Geschäftspartnerkategorienzuordnung = value;
            }
        }
        public static string S_Bericht_Kontaktart
        {
            get
            {
                _S_Bericht_Kontaktart = Translate("Kontaktart");
                return Sprachtools._S_Bericht_Kontaktart;
            }
            set
            {
                Sprachtools._S_Bericht_Kontaktart = value;
            }
        }
        public static string S_Bericht_Kontakte
        {
            get
            {
                _S_Bericht_Kontakte = Translate("Kontakte");
                return Sprachtools._S_Bericht_Kontakte;
            }
            set
            {
                Sprachtools._S_Bericht_Kontakte = value;
            }
        }
        public static string S_Bericht_KostenstelleKostenträger
        {
            get
            {
                // The slash stays inside the key: "kostenstelle/Kostenträger".
                _S_Bericht_KostenstelleKostenträger = Translate("Kostenstelle/Kostenträger");
                return Sprachtools._S_Bericht_KostenstelleKostenträger;
            }
            set
            {
                Sprachtools._S_Bericht_KostenstelleKostenträger = value;
            }
        }
        public static string S_Bericht_KundeneinesVertreters
        {
            get
            {
                // The bullet is kept, and the key becomes "• Kunden Eines Vertreters"; the first
                // character is the bullet, so nothing is lowered.
                _S_Bericht_KundeneinesVertreters = Translate("• Kunden eines Vertreters");
                return Sprachtools._S_Bericht_KundeneinesVertreters;
            }
            set
            {
                Sprachtools._S_Bericht_KundeneinesVertreters = value;
            }
        }
        public static string S_Bericht_Kundenerstkontakt
        {
            get
            {
                _S_Bericht_Kundenerstkontakt = Translate("Kundenerstkontakt");
                return Sprachtools._S_Bericht_Kundenerstkontakt;
            }
            set
            {
                Sprachtools._S_Bericht_Kundenerstkontakt = value;
            }
        }
        public static string S_Bericht_Lagerbereich
        {
            get
            {
                _S_Bericht_Lagerbereich = Translate("Lagerbereich");
                return Sprachtools._S_Bericht_Lagerbereich;
            }
            set
            {
                Sprachtools._S_Bericht_Lagerbereich = value;
            }
        }
        public static string S_Bericht_Lagereinrichtung
        {
            get
            {
                _S_Bericht_Lagereinrichtung = Translate("Lagereinrichtung");
                return Sprachtools._S_Bericht_Lagereinrichtung;
            }
            set
            {
                Sprachtools._S_Bericht_Lagereinrichtung = value;
            }
        }
        public static string S_Bericht_Lagereinzelobjekte
        {
            get
            {
                _S_Bericht_Lagereinzelobjekte = Translate("Lagereinzelobjekte");
                return Sprachtools._S_Bericht_Lagereinzelobjekte;
            }
            set
            {
                Sprachtools._S_Bericht_Lagereinzelobjekte = value;
            }
        }
        public static string S_Bericht_Lagerort
        {
            get
            {
                _S_Bericht_Lagerort = Translate("Lagerort");
                return Sprachtools._S_Bericht_Lagerort;
            }
            set
            {
                Sprachtools._S_Bericht_Lagerort = value;
            }
        }
        public static string S_Bericht_Lagerplanung
        {
            get
            {
                _S_Bericht_Lagerplanung = Translate("Lagerplanung");
                return Sprachtools._S_Bericht_Lagerplanung;
            }
            set
            {
                Sprachtools._S_Bericht_Lagerplanung = value;
            }
        }
        public static string S_Bericht_Lagerplatz
        {
            get
            {
                _S_Bericht_Lagerplatz = Translate("Lagerplatz");
                return Sprachtools._S_Bericht_Lagerplatz;
            }
            set
            {
                Sprachtools._S_Bericht_Lagerplatz = value;
            }
        }
        public static string S_Bericht_Lagervariante
        {
            get
            {
                _S_Bericht_Lagervariante = Translate("Lagervariante");
                return Sprachtools._S_Bericht_Lagervariante;
            }
            set
            {
                Sprachtools._S_Bericht_Lagervariante = value;
            }
        }
        public static string S_Bericht_Land
        {
            get
            {
                _S_Bericht_Land = Translate("Land");
                return Sprachtools._S_Bericht_Land;
            }
            set
            {
                Sprachtools._S_Bericht_Land = value;
            }
        }
        public static string S_Bericht_LetzterKundenbeleg
        {
            get
            {
                _S_Bericht_LetzterKundenbeleg = Translate("• Letzter Kundenbeleg");
                return Sprachtools._S_Bericht_LetzterKundenbeleg;
            }
            set
            {
                Sprachtools._S_Bericht_LetzterKundenbeleg = value;
            }
        }
        public static string S_Bericht_LetzteKundenbelegeANAUREKontakte
        {
            get
            {
                // The comma becomes a space and the double space collapses, leaving 41 characters;
                // the key keeps "• Letzte Kundenbelege (" plus the hash.
                _S_Bericht_LetzteKundenbelegeANAUREKontakte = Translate("• Letzte Kundenbelege (AN/AU/RE), Kontakte");
                return Sprachtools._S_Bericht_LetzteKundenbelegeANAUREKontakte;
            }
            set
            {
                Sprachtools._S_Bericht_LetzteKundenbelegeANAUREKontakte = value;
            }
        }
        public static string S_Bericht_LetzterKundenkontakt
        {
            get
            {
                _S_Bericht_LetzterKundenkontakt = Translate("• Letzter Kundenkontakt");
                return Sprachtools._S_Bericht_LetzterKundenkontakt;
            }
            set
            {
                Sprachtools._S_Bericht_LetzterKundenkontakt = value;
            }
        }
        public static string S_Bericht_Lieferanschriften
        {
            get
            {
                _S_Bericht_Lieferanschriften = Translate("Lieferanschriften");
                return Sprachtools._S_Bericht_Lieferanschriften;
            }
            set
            {
                Sprachtools._S_Bericht_Lieferanschriften = value;
            }
        }
        public static string S_Bericht_Lieferantenartikelkategorienzuordnung
        {
            get
            {
                _S_Bericht_Lieferantenartikelkategorienzuordnung = Translate("Lieferantenartikelkategorienzuordnung");
                return Sprachtools._S_Bericht_Lieferantenartikelkategorienzuordnung;
            }
            set
            {
                Sprachtools._S_Bericht_Lieferantenartikelkategorienzuordnung = value;
            }
        }
        public static string S_Bericht_Lieferantenartikelstamm
        {
            get
            {
                _S_Bericht_Lieferantenartikelstamm = Translate("Lieferantenartikelstamm");
                return Sprachtools._S_Bericht_Lieferantenartikelstamm;
            }
            set
            {
                Sprachtools._S_Bericht_Lieferantenartikelstamm = value;
            }
        }
        public static string S_Bericht_Personal
        {
            get
            {
                _S_Bericht_Personal = Translate("Personal");
                return Sprachtools._S_Bericht_Personal;
            }
            set
            {
                Sprachtools._S_Bericht_Personal = value;
            }
        }
        public static string S_Bericht_PPSEinheit
        {
            get
            {
                _S_Bericht_PPSEinheit = Translate("PPSEinheit");
                return Sprachtools._S_Bericht_PPSEinheit;
            }
            set
            {
                Sprachtools._S_Bericht_PPSEinheit = value;
            }
        }
        public static string S_Bericht_PPSEinheitSprachtext
        {
            get
            {
                // "PPS-Einheit-Sprachtext" is hyphenated, while S_Bericht_PPSEinheit uses
                // "PPSEinheit", so the two map to unrelated keys.
                _S_Bericht_PPSEinheitSprachtext = Translate("PPS-Einheit-Sprachtext");
                return Sprachtools._S_Bericht_PPSEinheitSprachtext;
            }
            set
            {
                Sprachtools._S_Bericht_PPSEinheitSprachtext = value;
            }
        }
        public static string S_Bericht_Projekte
        {
            get
            {
                _S_Bericht_Projekte = Translate("Projekte");
                return Sprachtools._S_Bericht_Projekte;
            }
            set
            {
                Sprachtools._S_Bericht_Projekte = value;
            }
        }
        public static string S_Bericht_Rabatte
        {
            get
            {
                _S_Bericht_Rabatte = Translate("Rabatte");
                return Sprachtools._S_Bericht_Rabatte;
            }
            set
            {
                Sprachtools._S_Bericht_Rabatte = value;
            }
        }
        public static string S_Bericht_Sachkonto
        {
            get
            {
                _S_Bericht_Sachkonto = Translate("Sachkonto");
                return Sprachtools._S_Bericht_Sachkonto;
            }
            set
            {
                Sprachtools._S_Bericht_Sachkonto = value;
            }
        }
        public static string S_Bericht_Sprache
        {
            get
            {
                _S_Bericht_Sprache = Translate("Sprache");
                return Sprachtools._S_Bericht_Sprache;
            }
            set
            {
                Sprachtools._S_Bericht_Sprache = value;
            }
        }
        public static string S_Bericht_Steuerschlüssel
        {
            get
            {
                _S_Bericht_Steuerschlüssel = Translate("Steuerschlüssel");
                return Sprachtools._S_Bericht_Steuerschlüssel;
            }
            set
            {
                Sprachtools._S_Bericht_Steuerschlüssel = value;
            }
        }
        public static string S_Bericht_SummenANAU
        {
            get
            {
                // The ampersand stays, giving the key "• Summen An & Au".
                _S_Bericht_SummenANAU = Translate("• Summen AN & AU");
                return Sprachtools._S_Bericht_SummenANAU;
            }
            set
            {
                Sprachtools._S_Bericht_SummenANAU = value;
            }
        }
        public static string S_Bericht_SummenREGU
        {
            get
            {
                _S_Bericht_SummenREGU = Translate("• Summen RE & GU");
                return Sprachtools._S_Bericht_SummenREGU;
            }
            set
            {
                Sprachtools._S_Bericht_SummenREGU = value;
            }
        }
        public static string S_Bericht_Technologie
        {
            get
            {
                _S_Bericht_Technologie = Translate("Technologie");
                return Sprachtools._S_Bericht_Technologie;
            }
            set
            {
                Sprachtools._S_Bericht_Technologie = value;
            }
        }
        public static string S_Bericht_Technologieposition
        {
            get
            {
                _S_Bericht_Technologieposition = Translate("Technologieposition");
                return Sprachtools._S_Bericht_Technologieposition;
            }
            set
            {
                Sprachtools._S_Bericht_Technologieposition = value;
            }
        }
        public static string S_Bericht_TechnologiepositionenMaterialzuordnung
        {
            get
            {
                // 39 characters: cut to "technologiepositionen-M" plus '|' and the hash.
                _S_Bericht_TechnologiepositionenMaterialzuordnung = Translate("Technologiepositionen-Materialzuordnung");
                return Sprachtools._S_Bericht_TechnologiepositionenMaterialzuordnung;
            }
            set
            {
                Sprachtools._S_Bericht_TechnologiepositionenMaterialzuordnung = value;
            }
        }
        public static string S_Bericht_Texte
        {
            get
            {
                _S_Bericht_Texte = Translate("Texte");
                return Sprachtools._S_Bericht_Texte;
            }
            set
            {
                Sprachtools._S_Bericht_Texte = value;
            }
        }
        public static string S_Bericht_Textzuordnung
        {
            get
            {
                _S_Bericht_Textzuordnung = Translate("Textzuordnung");
                return Sprachtools._S_Bericht_Textzuordnung;
            }
            set
            {
                Sprachtools._S_Bericht_Textzuordnung = value;
            }
        }
        public static string S_Bericht_Titel
        {
            get
            {
                _S_Bericht_Titel = Translate("Titel");
                return Sprachtools._S_Bericht_Titel;
            }
            set
            {
                Sprachtools._S_Bericht_Titel = value;
            }
        }
        public static string S_Bericht_UmsätzePersonenkonto
        {
            get
            {
                // Parentheses are kept, giving "umsätze (Personenkonto)".
                _S_Bericht_UmsätzePersonenkonto = Translate("Umsätze (Personenkonto)");
                return Sprachtools._S_Bericht_UmsätzePersonenkonto;
            }
            set
            {
                Sprachtools._S_Bericht_UmsätzePersonenkonto = value;
            }
        }
        public static string S_Bericht_Varianten
        {
            get
            {
                _S_Bericht_Varianten = Translate("Varianten");
                return Sprachtools._S_Bericht_Varianten;
            }
            set
            {
                Sprachtools._S_Bericht_Varianten = value;
            }
        }
        public static string S_Bericht_Verkaufsgebiete
        {
            get
            {
                _S_Bericht_Verkaufsgebiete = Translate("Verkaufsgebiete");
                return Sprachtools._S_Bericht_Verkaufsgebiete;
            }
            set
            {
                Sprachtools._S_Bericht_Verkaufsgebiete = value;
            }
        }
        public static string S_Bericht_Vertreter
        {
            get
            {
                _S_Bericht_Vertreter = Translate("Vertreter");
                return Sprachtools._S_Bericht_Vertreter;
            }
            set
            {
                Sprachtools._S_Bericht_Vertreter = value;
            }
        }
        public static string S_Bericht_Währung
        {
            get
            {
                _S_Bericht_Währung = Translate("Währung");
                return Sprachtools._S_Bericht_Währung;
            }
            set
            {
                Sprachtools._S_Bericht_Währung = value;
            }
        }
        public static string S_Bericht_Zahlungsbedingungen
        {
            get
            {
                _S_Bericht_Zahlungsbedingungen = Translate("Zahlungsbedingungen");
                return Sprachtools._S_Bericht_Zahlungsbedingungen;
            }
            set
            {
                Sprachtools._S_Bericht_Zahlungsbedingungen = value;
            }
        }
        public static string S_abc
        {
            get
            {
                // "ABC" and "abc" give the same key "abc": lower-casing comes before title case,
                // so acronyms lose their capitals.
                _S_abc = Translate("ABC");
                return Sprachtools._S_abc;
            }
            set
            {
                Sprachtools._S_abc = value;
            }
        }
        public static string S_AbgerufeneMenge
        {
            get
            {
                _S_AbgerufeneMenge = Translate("Abgerufene Menge");
                return Sprachtools._S_AbgerufeneMenge;
            }
            set
            {
                Sprachtools._S_AbgerufeneMenge = value;
            }
        }
        public static string S_AnzahlallerAufträge
        {
            get
            {
                _S_AnzahlallerAufträge = Translate("Anzahl aller Aufträge");
                return Sprachtools._S_AnzahlallerAufträge;
            }
            set
            {
                Sprachtools._S_AnzahlallerAufträge = value;
            }
        }
        public static string S_AnzahlderAngebote
        {
            get
            {
                _S_AnzahlderAngebote = Translate("Anzahl der Angebote");
                return Sprachtools._S_AnzahlderAngebote;
            }
            set
            {
                Sprachtools._S_AnzahlderAngebote = value;
            }
        }
        public static string S_AnzahlderAufträge
        {
            get
            {
                _S_AnzahlderAufträge = Translate("Anzahl der Aufträge");
                return Sprachtools._S_AnzahlderAufträge;
            }
            set
            {
                Sprachtools._S_AnzahlderAufträge = value;
            }
        }
        public static string S_BelegpreisAN
        {
            get
            {
                _S_BelegpreisAN = Translate("Belegpreis AN");
                return Sprachtools._S_BelegpreisAN;
            }
            set
            {
                Sprachtools._S_BelegpreisAN = value;
            }
        }
        public static string S_BelegpreisAU
        {
            get
            {
                _S_BelegpreisAU = Translate("Belegpreis AU");
                return Sprachtools._S_BelegpreisAU;
            }
            set
            {
                Sprachtools._S_BelegpreisAU = value;
            }
        }
        public static string S_bestätigtzum2
        {
            get
            {
                // #2 is part of the text itself; Translate without arguments runs no
                // string.Format.
                _S_bestätigtzum2 = Translate("bestätigt zum #2");
                return Sprachtools._S_bestätigtzum2;
            }
            set
            {
                Sprachtools._S_bestätigtzum2 = value;
            }
        }
        public static string S_Bezeichnung3
        {
            get
            {
                _S_Bezeichnung3 = Translate("Bezeichnung 3");
                return Sprachtools._S_Bezeichnung3;
            }
            set
            {
                Sprachtools._S_Bezeichnung3 = value;
            }
        }
        public static string S_BezeichnungderPPSEinheit
        {
            get
            {
                _S_BezeichnungderPPSEinheit = Translate("Bezeichnung PPS-Einheit");
                return Sprachtools._S_BezeichnungderPPSEinheit;
            }
            set
            {
                Sprachtools._S_BezeichnungderPPSEinheit = value;
            }
        }
        public static string S_ChancefürAuftrag
        {
            get
            {
                _S_ChancefürAuftrag = Translate("Chance für Auftrag");
                return Sprachtools._S_ChancefürAuftrag;
            }
            set
            {
                Sprachtools._S_ChancefürAuftrag = value;
            }
        }
        public static string S_Datevnummer
        {
            get
            {
                _S_Datevnummer = Translate("Datevnummer");
                return Sprachtools._S_Datevnummer;
            }
            set
            {
                Sprachtools._S_Datevnummer = value;
            }
        }
        public static string S_DatumltzEinkauf
        {
            get
            {
                // The abbreviation keeps its dot, giving "datum Ltz. Einkauf".
                _S_DatumltzEinkauf = Translate("Datum ltz. Einkauf");
                return Sprachtools._S_DatumltzEinkauf;
            }
            set
            {
                Sprachtools._S_DatumltzEinkauf = value;
            }
        }
        public static string S_DatumltzVerkauf
        {
            get
            {
                _S_DatumltzVerkauf = Translate("Datum ltz. Verkauf");
                return Sprachtools._S_DatumltzVerkauf;
            }
            set
            {
                Sprachtools._S_DatumltzVerkauf = value;
            }
        }
        public static string S_DatumVersion
        {
            get
            {
                _S_DatumVersion = Translate("Datum Version");
                return Sprachtools._S_DatumVersion;
            }
            set
            {
                Sprachtools._S_DatumVersion = value;
            }
        }
        public static string S_DatumLetzterEKP
        {
            get
            {
                _S_DatumLetzterEKP = Translate("Datum letzter EKP");
                return Sprachtools._S_DatumLetzterEKP;
            }
            set
            {
                Sprachtools._S_DatumLetzterEKP = value;
            }
        }
        public static string S_EigeneNummer
        {
            get
            {
                _S_EigeneNummer = Translate("Eigene Nummer");
                return Sprachtools._S_EigeneNummer;
            }
            set
            {
                Sprachtools._S_EigeneNummer = value;
            }
        }
        public static string S_EKFaktor
        {
            get
            {
                // "EK-Faktor" becomes "ek-Faktor" because the hyphen starts a new word.
                _S_EKFaktor = Translate("EK-Faktor");
                return Sprachtools._S_EKFaktor;
            }
            set
            {
                Sprachtools._S_EKFaktor = value;
            }
        }
        public static string S_EKPgeändert
        {
            get
            {
                _S_EKPgeändert = Translate("EKP geändert");
                return Sprachtools._S_EKPgeändert;
            }
            set
            {
                Sprachtools._S_EKPgeändert = value;
            }
        }
        public static string S_EKPManuell
        {
            get
            {
                _S_EKPManuell = Translate("EKP-Manuell");
                return Sprachtools._S_EKPManuell;
            }
            set
            {
                Sprachtools._S_EKPManuell = value;
            }
        }
        public static string S_EKPSchema
        {
            get
            {
                _S_EKPSchema = Translate("EKP-Schema");
                return Sprachtools._S_EKPSchema;
            }
            set
            {
                Sprachtools._S_EKPSchema = value;
            }
        }
        public static string S_ErstellungsdatumAN
        {
            get
            {
                _S_ErstellungsdatumAN = Translate("Erstellungsdatum AN");
                return Sprachtools._S_ErstellungsdatumAN;
            }
            set
            {
                Sprachtools._S_ErstellungsdatumAN = value;
            }
        }
        public static string S_ErstellungsdatumAU
        {
            get
            {
                _S_ErstellungsdatumAU = Translate("Erstellungsdatum AU");
                return Sprachtools._S_ErstellungsdatumAU;
            }
            set
            {
                Sprachtools._S_ErstellungsdatumAU = value;
            }
        }
        public static string S_EVP
        {
            get
            {
                // "EVP" is three characters, so no padding applies; it is keyed as "evp".
                _S_EVP = Translate("EVP");
                return Sprachtools._S_EVP;
            }
            set
            {
                Sprachtools._S_EVP = value;
            }
        }
        public static string S_FaktorVkPPS
        {
            get
            {
                _S_FaktorVkPPS = Translate("Faktor-Vk-PPS");
                return Sprachtools._S_FaktorVkPPS;
            }
            set
            {
                Sprachtools._S_FaktorVkPPS = value;
            }
        }
        public static string S_Faxsperre
        {
            get
            {
                _S_Faxsperre = Translate("Faxsperre");
                return Sprachtools._S_Faxsperre;
            }
            set
            {
                Sprachtools._S_Faxsperre = value;
            }
        }
        public static string S_Firm1
        {
            get
            {
                // The digit stays, giving "firm1", distinct from "firm2" below.
                _S_Firm1 = Translate("Firm1");
                return Sprachtools._S_Firm1;
            }
            set
            {
                Sprachtools._S_Firm1 = value;
            }
        }
        public static string S_Firm2
        {
            get
            {
                _S_Firm2 = Translate("Firm2");
                return Sprachtools._S_Firm2;
            }
            set
            {
                Sprachtools._S_Firm2 = value;
            }
        }
        public static string S_GesamtwertAN
        {
            get
            {
                _S_GesamtwertAN = Translate("Gesamtwert AN");
                return Sprachtools._S_GesamtwertAN;
            }
            set
            {
                Sprachtools._S_GesamtwertAN = value;
            }
        }
        public static string S_GesamtwertAU
        {
            get
            {
                _S_GesamtwertAU = Translate("Gesamtwert AU");
                return Sprachtools._S_GesamtwertAU;
            }
            set
            {
                Sprachtools._S_GesamtwertAU = value;
            }
        }
        public static string S_Geschäftspartnernummer
        {
            get
            {
                _S_Geschäftspartnernummer = Translate("Geschäftspartnernummer");
                return Sprachtools._S_Geschäftspartnernummer;
            }
            set
            {
                Sprachtools._S_Geschäftspartnernummer = value;
            }
        }
        public static string S_GewinnUndRisikoZuschlag
        {
            get
            {
                // The capital Z inside the text does not reach the key: "gewinn Und
                // Risikozuschlag".
                _S_GewinnUndRisikoZuschlag = Translate("Gewinn und RisikoZuschlag");
                return Sprachtools._S_GewinnUndRisikoZuschlag;
            }
            set
            {
                Sprachtools._S_GewinnUndRisikoZuschlag = value;
            }
        }
        public static string S_IntrastatUrspungsland
        {
            get
            {
                // Any change to this literal, even of one letter, yields a different key, and
                // existing translations would no longer be found.
                _S_IntrastatUrspungsland = Translate("Intrastat Urspungsland");
                return Sprachtools._S_IntrastatUrspungsland;
            }
            set
            {
                Sprachtools._S_IntrastatUrspungsland = value;
            }
        }
        public static string S_IntrastatWarennummer
        {
            get
            {
                _S_IntrastatWarennummer = Translate("Intrastat Warennummer");
                return Sprachtools._S_IntrastatWarennummer;
            }
            set
            {
                Sprachtools._S_IntrastatWarennummer = value;
            }
        }
        public static string S_Kulanztage1
        {
            get
            {
                // The three Kulanztage texts differ only in the trailing digit, which the key
                // keeps: "kulanztage 1" to "kulanztage 3".
                _S_Kulanztage1 = Translate("Kulanztage 1");
                return Sprachtools._S_Kulanztage1;
            }
            set
            {
                Sprachtools._S_Kulanztage1 = value;
            }
        }
        public static string S_Kulanztage2
        {
            get
            {
                _S_Kulanztage2 = Translate("Kulanztage 2");
                return Sprachtools._S_Kulanztage2;
            }
            set
            {
                Sprachtools._S_Kulanztage2 = value;
            }
        }
        public static string S_Kulanztage3
        {
            get
            {
                _S_Kulanztage3 = Translate("Kulanztage 3");
                return Sprachtools._S_Kulanztage3;
            }
            set
            {
                Sprachtools._S_Kulanztage3 = value;
            }
        }
        public static string S_Lagerplanungstyp
        {
            get
            {
                _S_Lagerplanungstyp = Translate("Lagerplanungstyp");
                return Sprachtools._S_Lagerplanungstyp;
            }
            set
            {
                Sprachtools._S_Lagerplanungstyp = value;
            }
        }
        public static string S_LetzterEKP
        {
            get
            {
                _S_LetzterEKP = Translate("Letzter EKP");
                return Sprachtools._S_LetzterEKP;
            }
            set
            {
                Sprachtools._S_LetzterEKP = value;
            }
        }
        public static string S_LetztesKalkulationsschema
        {
            get
            {
                // "Letztes Kalkulationsschema" alone has 26 characters and is stored unshortened.
                _S_LetztesKalkulationsschema = Translate("Letztes Kalkulationsschema");
                return Sprachtools._S_LetztesKalkulationsschema;
            }
            set
            {
                Sprachtools._S_LetztesKalkulationsschema = value;
            }
        }
        public static string S_LetztesKalkulationsschemaEinkaufsstaffeln
        {
            get
            {
                // Both longer Kalkulationsschema texts exceed 32 characters and share the same
                // first 23, "letztes Kalkulationssch", so their stored keys differ only in the
                // hash after '|'.
                _S_LetztesKalkulationsschemaEinkaufsstaffeln = Translate("Letztes Kalkulationsschema Einkaufsstaffeln");
                return Sprachtools._S_LetztesKalkulationsschemaEinkaufsstaffeln;
            }
            set
            {
                Sprachtools._S_LetztesKalkulationsschemaEinkaufsstaffeln = value;
            }
        }
        public static string S_LetztesKalkulationsschemaHerstellkosten
        {
            get
            {
                _S_LetztesKalkulationsschemaHerstellkosten = Translate("Letztes Kalkulationsschema Herstellkosten");
                return Sprachtools._S_LetztesKalkulationsschemaHerstellkosten;
            }
            set
            {
                Sprachtools._S_LetztesKalkulationsschemaHerstellkosten = value;
            }
        }
        public static string S_LieferantMatchcode
        {
            get
            {
                _S_LieferantMatchcode = Translate("Lieferant Matchcode");
                return Sprachtools._S_LieferantMatchcode;
            }
            set
            {
                Sprachtools._S_LieferantMatchcode = value;
            }
        }
        public static string S_LieferzeitWerteinheit
        {
            get
            {
                _S_LieferzeitWerteinheit = Translate("Lieferzeit Werteinheit");
                return Sprachtools._S_LieferzeitWerteinheit;
            }
            set
            {
                Sprachtools._S_LieferzeitWerteinheit = value;
            }
        }
        public static string S_LiefersperreLimit
        {
            get
            {
                _S_LiefersperreLimit = Translate("Liefersperre Limit");
                return Sprachtools._S_LiefersperreLimit;
            }
            set
            {
                Sprachtools._S_LiefersperreLimit = value;
            }
        }
        public static string S_Mailsperre
        {
            get
            {
                _S_Mailsperre = Translate("Mailsperre");
                return Sprachtools._S_Mailsperre;
            }
            set
            {
                Sprachtools._S_Mailsperre = value;
            }
        }
        public static string S_Maxbestand
        {
            get
            {
                _S_Maxbestand = Translate("Maxbestand");
                return Sprachtools._S_Maxbestand;
            }
            set
            {
                Sprachtools._S_Maxbestand = value;
            }
        }
        public static string S_Mehrwertsteuerberechnung
        {
            get
            {
                _S_Mehrwertsteuerberechnung = Translate("Mehrwertsteuerberechnung");
                return Sprachtools._S_Mehrwertsteuerberechnung;
            }
            set
            {
                Sprachtools._S_Mehrwertsteuerberechnung = value;
            }
        }
        public static string S_minBestellmenge
        {
            get
            {
                // The abbreviation dot survives, and the key is "min. Bestellmenge".
                _S_minBestellmenge = Translate("min. Bestellmenge");
                return Sprachtools._S_minBestellmenge;
            }
            set
            {
                Sprachtools._S_minBestellmenge = value;
            }
        }
        public static string S_Minbestand
        {
            get
            {
                _S_Minbestand = Translate("Minbestand");
                return Sprachtools._S_Minbestand;
            }
            set
            {
                Sprachtools._S_Minbestand = value;
            }
        }
        public static string S_Niederlassungstyp
        {
            get
            {
                _S_Niederlassungstyp = Translate("Niederlassungstyp");
                return Sprachtools._S_Niederlassungstyp;
            }
            set
            {
                Sprachtools._S_Niederlassungstyp = value;
            }
        }
        public static string S_Postsperre
        {
            get
            {
                _S_Postsperre = Translate("Postsperre");
                return Sprachtools._S_Postsperre;
            }
            set
            {
                Sprachtools._S_Postsperre = value;
            }
        }
        public static string S_Preisliste1
        {
            get
            {
                // The six Preisliste texts differ only in the final digit: "preisliste 1" to
                // "preisliste 6".
                _S_Preisliste1 = Translate("Preisliste 1");
                return Sprachtools._S_Preisliste1;
            }
            set
            {
                Sprachtools._S_Preisliste1 = value;
            }
        }
        public static string S_Preisliste2
        {
            get
            {
                _S_Preisliste2 = Translate("Preisliste 2");
                return Sprachtools._S_Preisliste2;
            }
            set
            {
                Sprachtools._S_Preisliste2 = value;
            }
        }
        public static string S_Preisliste3
        {
            get
            {
                _S_Preisliste3 = Translate("Preisliste 3");
                return Sprachtools._S_Preisliste3;
            }
            set
            {
                Sprachtools._S_Preisliste3 = value;
            }
        }
        public static string S_Preisliste4
        {
            get
            {
                _S_Preisliste4 = Translate("Preisliste 4");
                return Sprachtools._S_Preisliste4;
            }
            set
            {
                Sprachtools._S_Preisliste4 = value;
            }
        }
        public static string S_Preisliste5
        {
            get
            {
                _S_Preisliste5 = Translate("Preisliste 5");
                return Sprachtools._S_Preisliste5;
            }
            set
            {
                Sprachtools._S_Preisliste5 = value;
            }
        }
        public static string S_Preisliste6
        {
            get
            {
                _S_Preisliste6 = Translate("Preisliste 6");
                return Sprachtools._S_Preisliste6;
            }
            set
            {
                Sprachtools._S_Preisliste6 = value;
            }
        }
        public static string S_ProzentanteilVertreter2
        {
            get
            {
                _S_ProzentanteilVertreter2 = Translate("Prozentanteil Vertreter 2");
                return Sprachtools._S_ProzentanteilVertreter2;
            }
            set
            {
                Sprachtools._S_ProzentanteilVertreter2 = value;
            }
        }
        public static string S_Rabatttyp
        {
            get
            {
                _S_Rabatttyp = Translate("Rabatttyp");
                return Sprachtools._S_Rabatttyp;
            }
            set
            {
                Sprachtools._S_Rabatttyp = value;
            }
        }
        public static string S_Rechnungerhalten
        {
            get
            {
                _S_Rechnungerhalten = Translate("Rechnung erhalten");
                return Sprachtools._S_Rechnungerhalten;
            }
            set
            {
                Sprachtools._S_Rechnungerhalten = value;
            }
        }
        public static string S_RohertragAN
        {
            get
            {
                _S_RohertragAN = Translate("Rohertrag AN");
                return Sprachtools._S_RohertragAN;
            }
            set
            {
                Sprachtools._S_RohertragAN = value;
            }
        }
        public static string S_RohertragAU
        {
            get
            {
                _S_RohertragAU = Translate("Rohertrag AU");
                return Sprachtools._S_RohertragAU;
            }
            set
            {
                Sprachtools._S_RohertragAU = value;
            }
        }
        public static string S_Rohgewinn
        {
            get
            {
                _S_Rohgewinn = Translate("Rohgewinn");
                return Sprachtools._S_Rohgewinn;
            }
            set
            {
                Sprachtools._S_Rohgewinn = value;
            }
        }
        public static string S_spezifischerPreis
        {
            get
            {
                _S_spezifischerPreis = Translate("spezifischer Preis");
                return Sprachtools._S_spezifischerPreis;
            }
            set
            {
                Sprachtools._S_spezifischerPreis = value;
            }
        }
        public static string S_Strasse
        {
            get
            {
                // "Strasse" with ss and the "Straße" in S_LieferadStraße are different texts and
                // therefore different keys.
                _S_Strasse = Translate("Strasse");
                return Sprachtools._S_Strasse;
            }
            set
            {
                Sprachtools._S_Strasse = value;
            }
        }
        public static string S_StSchl1
        {
            get
            {
                _S_StSchl1 = Translate("Steuerschl.1");
                return Sprachtools._S_StSchl1;
            }
            set
            {
                Sprachtools._S_StSchl1 = value;
            }
        }
        public static string S_StSchl2
        {
            get
            {
                _S_StSchl2 = Translate("Steuerschl.2");
                return Sprachtools._S_StSchl2;
            }
            set
            {
                Sprachtools._S_StSchl2 = value;
            }
        }
        public static string S_StSchlSteuerbetrag1
        {
            get
            {
                // The three Steuerbetrag texts differ only in their last digit, which keeps their
                // keys apart.
                _S_StSchlSteuerbetrag1 = Translate("St.Schl.Steuerbetrag 1");
                return Sprachtools._S_StSchlSteuerbetrag1;
            }
            set
            {
                Sprachtools._S_StSchlSteuerbetrag1 = value;
            }
        }
        public static string S_StSchlSteuerbetrag2
        {
            get
            {
                _S_StSchlSteuerbetrag2 = Translate("St.Schl.Steuerbetrag 2");
                return Sprachtools._S_StSchlSteuerbetrag2;
            }
            set
            {
                Sprachtools._S_StSchlSteuerbetrag2 = value;
            }
        }
        public static string S_StSchlSteuerbetrag3
        {
            get
            {
                _S_StSchlSteuerbetrag3 = Translate("St.Schl.Steuerbetrag 3");
                return Sprachtools._S_StSchlSteuerbetrag3;
            }
            set
            {
                Sprachtools._S_StSchlSteuerbetrag3 = value;
            }
        }
        public static string S_StSchlEK
        {
            get
            {
                _S_StSchlEK = Translate("StSchl EK");
                return Sprachtools._S_StSchlEK;
            }
            set
            {
                Sprachtools._S_StSchlEK = value;
            }
        }
        public static string S_StSchlVK
        {
            get
            {
                _S_StSchlVK = Translate("StSchl VK");
                return Sprachtools._S_StSchlVK;
            }
            set
            {
                Sprachtools._S_StSchlVK = value;
            }
        }
        public static string S_Termindatum
        {
            get
            {
                _S_Termindatum = Translate("Termindatum");
                return Sprachtools._S_Termindatum;
            }
            set
            {
                Sprachtools._S_Termindatum = value;
            }
        }
        public static string S_VerfügtüberschreitenZulassen
        {
            get
            {
                // Converts to "verfügtüberschreitung Zulassen", 30 characters, just under the
                // limit.
                _S_VerfügtüberschreitenZulassen = Translate("Verfügtüberschreitung zulassen");
                return Sprachtools._S_VerfügtüberschreitenZulassen;
            }
            set
            {
                Sprachtools._S_VerfügtüberschreitenZulassen = value;
            }
        }
        public static string S_VerhältnisANAU
        {
            get
            {
                _S_VerhältnisANAU = Translate("Verhältnis AN/AU");
                return Sprachtools._S_VerhältnisANAU;
            }
            set
            {
                Sprachtools._S_VerhältnisANAU = value;
            }
        }
        public static string S_VKzuEK
        {
            get
            {
                _S_VKzuEK = Translate("VK zu EK");
                return Sprachtools._S_VKzuEK;
            }
            set
            {
                Sprachtools._S_VKzuEK = value;
            }
        }
        public static string S_Wareerhalten
        {
            get
            {
                _S_Wareerhalten = Translate("Ware erhalten");
                return Sprachtools._S_Wareerhalten;
            }
            set
            {
                Sprachtools._S_Wareerhalten = value;
            }
        }
        public static string S_Neujahrstag
        {
            get
            {
                // The text is the shorter "Neujahr", not the property name.
                _S_Neujahrstag = Translate("Neujahr");
                return Sprachtools._S_Neujahrstag;
            }
            set
            {
                Sprachtools._S_Neujahrstag = value;
            }
        }
        public static string S_Heilige_Drei_Koenige
        {
            get
            {
                _S_Heilige_Drei_Koenige = Translate("Heilige Drei Könige");
                return Sprachtools._S_Heilige_Drei_Koenige;
            }
            set
            {
                Sprachtools._S_Heilige_Drei_Koenige = value;
            }
        }
        public static string S_Frauentag
        {
            get
            {
                _S_Frauentag = Translate("Frauentag");
                return Sprachtools._S_Frauentag;
            }
            set
            {
                Sprachtools._S_Frauentag = value;
            }
        }
        public static string S_Erster_Mai
        {
            get
            {
                // The key text is "Tag der Arbeit", not the property name.
                _S_Erster_Mai = Translate("Tag der Arbeit");
                return Sprachtools._S_Erster_Mai;
            }
            set
            {
                Sprachtools._S_Erster_Mai = value;
            }
        }
        public static string S_Mariae_Himmelfahrt
        {
            get
            {
                _S_Mariae_Himmelfahrt = Translate("Mariä Himmelfahrt");
                return Sprachtools._S_Mariae_Himmelfahrt;
            }
            set
            {
                Sprachtools._S_Mariae_Himmelfahrt = value;
            }
        }
        public static string S_Tag_der_deutschen_Einheit
        {
            get
            {
                _S_Tag_der_deutschen_Einheit = Translate("Tag der deutschen Einheit");
                return Sprachtools._S_Tag_der_deutschen_Einheit;
            }
            set
            {
                Sprachtools._S_Tag_der_deutschen_Einheit = value;
            }
        }
        public static string S_Allerheiligen
        {
            get
            {
                _S_Allerheiligen = Translate("Allerheiligen");
                return Sprachtools._S_Allerheiligen;
            }
            set
            {
                Sprachtools._S_Allerheiligen = value;
            }
        }
        public static string S_Reformationstag
        {
            get
            {
                _S_Reformationstag = Translate("Reformationstag");
                return Sprachtools._S_Reformationstag;
            }
            set
            {
                Sprachtools._S_Reformationstag = value;
            }
        }
        public static string S_ErsterWeihnachtsfeiertag
        {
            get
            {
                // A leading digit is unaffected by lowering the first character, so the key is "1.
                // Weihnachtsfeiertag".
                _S_ErsterWeihnachtsfeiertag = Translate("1. Weihnachtsfeiertag");
                return Sprachtools._S_ErsterWeihnachtsfeiertag;
            }
            set
            {
                Sprachtools._S_ErsterWeihnachtsfeiertag = value;
            }
        }
        public static string S_ZweiterWeihnachtsfeiertag
        {
            get
            {
                _S_ZweiterWeihnachtsfeiertag = Translate("2. Weihnachtsfeiertag");
                return Sprachtools._S_ZweiterWeihnachtsfeiertag;
            }
            set
            {
                Sprachtools._S_ZweiterWeihnachtsfeiertag = value;
            }
        }
        public static string S_Weltkindertag
        {
            get
            {
                _S_Weltkindertag = Translate("Weltkindertag");
                return Sprachtools._S_Weltkindertag;
            }
            set
            {
                Sprachtools._S_Weltkindertag = value;
            }
        }
        public static string S_01
        {
            get
            {
                // The spaces in this text are non-breaking (U+00A0). Key conversion only trims and
                // collapses ordinary spaces, so this text and the same words with normal spaces
                // yield different keys.
                _S_01 = Translate("Fest des\u00A0heiligen\u00A0Josef");
                return Sprachtools._S_01;
            }
            set
            {
                Sprachtools._S_01 = value;
            }
        }
        public static string S_02
        {
            get
            {
                // 36 characters after conversion; the key is cut to "heiliges Herz St. Peter" plus
                // '|' and the hash.
                _S_02 = Translate("Heiliges Herz St. Peter und St. Paul");
                return Sprachtools._S_02;
            }
            set
            {
                Sprachtools._S_02 = value;
            }
        }
        public static string S_03
        {
            get
            {
                _S_03 = Translate("Kolumbus-Tag");
                return Sprachtools._S_03;
            }
            set
            {
                Sprachtools._S_03 = value;
            }
        }
        public static string S_04
        {
            get
            {
                // Keyed as "unabhängigkeit Von Cartagena", 28 characters.
                _S_04 = Translate("Unabhängigkeit von Cartagena");
                return Sprachtools._S_04;
            }
            set
            {
                Sprachtools._S_04 = value;
            }
        }
        public static string S_05
        {
            get
            {
                _S_05 = Translate("Unbefleckte Empfängnis");
                return Sprachtools._S_05;
            }
            set
            {
                Sprachtools._S_05 = value;
            }
        }
        public static string S_06
        {
            get
            {
                // The accented á is a letter and passes unchanged: "schlacht Von Boyacá".
                _S_06 = Translate("Schlacht von Boyacá");
                return Sprachtools._S_06;
            }
            set
            {
                Sprachtools._S_06 = value;
            }
        }
        public static string S_07
        {
            get
            {
                _S_07 = Translate("Unabhängigkeitstag");
                return Sprachtools._S_07;
            }
            set
            {
                Sprachtools._S_07 = value;
            }
        }
        public static string S_08
        {
            get
            {
                // "Heilige 3 Könige" and the "Heilige Drei Könige" of S_Heilige_Drei_Koenige are
                // different texts and so get different keys and translations.
                _S_08 = Translate("Heilige 3 Könige");
                return Sprachtools._S_08;
            }
            set
            {
                Sprachtools._S_08 = value;
            }
        }
        public static string S_09
        {
            get
            {
                // Last of the fixed texts; like all the others it is translated again on every
                // read.
                _S_09 = Translate("Weihnachten");
                return Sprachtools._S_09;
            }
            set
            {
                Sprachtools._S_09 = value;
            }
        }
        #endregion
    }
}

/*
 * Reserves the next free running number for a record. The constructor reads the counter row for a
 * designation from laufendenummern, or has Laufnummer create one if no row exists, then increments
 * the value until no row in the target table holds it. Save later checks the chosen number against
 * the row's maxlen and may advance the stored counter past it. Static helpers read column maxima
 * and the bAlpha flag, and SetAllowAlpha updates the flags. Every database call goes through
 * User.Current's connection, so a current user must be set.
 */
using System;
using System.Data;

using DatabaseLibrary;
using DatabaseLibrary.Base;
using Benutzerverwaltung;
using WindowsControlLibrary.Benutzerverwaltung;

using Fenvito.Globalization;
using System.Data.Common;

namespace WindowsControlLibrary {
    public class LaufnummerAlpha {
        private bool alpha;
        /// <summary>
        /// orignummer is the first free number found at construction and origlfdnr the counter
        /// value read then; Save compares against both to see whether anything changed since.
        /// </summary>
        private string nummernbez, tablename, fieldname, nummer, orignummer, origlfdnr;
        /// <summary>
        /// Set from the counter row's maxlen, so it stays 0 when no row was found.
        /// </summary>
        private int l = 0;
        public string Nummer {
            get {
                return nummer;
            }
            set {
                nummer = value;
            }
        }
        public bool IsAlpha {
            get {
                return alpha;
            }
        }

        public int LengthNummer {
            get { return l; }
        }

        /// <summary>
        /// Only stores the number: nothing is read from the database and IsAlpha stays false.
        /// </summary>
        public LaufnummerAlpha(string nummer) {
            this.nummer = nummer;
        }

        public LaufnummerAlpha(NummerTyp typ, string tablename, string fieldname) : this(typ.ToString(), tablename, fieldname, null) {}
        public LaufnummerAlpha(NummerTyp typ, string tablename, string fieldname, string cond)
            : this(typ.ToString(), tablename, fieldname, cond) {
        }

        [Obsolete("verwenden sie stattdessen den constructor mit NummerTyp als parameter")]
        public LaufnummerAlpha(string nummernbez, string tablename, string fieldname)
            : this(nummernbez, tablename, fieldname, null) {
        }

        public LaufnummerAlpha(string nummernbez, string tablename, string fieldname, string cond) {
            // Wrapped as and(...) so it can be appended right after the equality test in
            // NummerIstFrei; a null condition appends nothing.
            if (cond != null) {
                cond = "and(" + cond + ")";
            }
            this.nummernbez = nummernbez;
            this.tablename = tablename;
            this.fieldname = fieldname;

            Laufnummer lfdnr = null;
            using (IDataReaderEx reader = 
                User.Current.Datenbankverbindung.getResultReaderEx("select * from laufendenummern where aBez='" + DbTools.Escape(nummernbez) + "'"))
                if (reader.Read()) {
                    lfdnr = new Laufnummer(reader.GetString("aBez"),
                                           reader.GetString("aBeschreibung"),
                                           reader.GetString("aWert"),
                                             reader.GetBoolean("bAlpha"),
                                           reader.GetBoolean("bAllowAlpha"),
                                           reader.GetInt32("maxlen"),
                                           (NummernKategorie)reader.GetInt32("ekategorie"),
                                           reader.GetInt32("nummernindex"));
                    //wenn nicht Alpha, dann Numerisch pruefen lassen:
                    if (!lfdnr.Alpha) {
                        // Only non-alphanumeric counters get the numeric check.
                        lfdnr.EnsureNumerical();
                    }
                    l = reader.GetInt32("maxlen");
                }
            if (lfdnr == null) {
                // No row for the designation, so Laufnummer creates the counter; l keeps its
                // default.
                lfdnr = Laufnummer.CreateLaufendeNummer(nummernbez);
            }
            alpha = lfdnr.Alpha;
            nummer = lfdnr.Nummer;

            origlfdnr = nummer;
            //bis zur freien Nummer hochzaehlen
            while (!NummerIstFrei(tablename, fieldname, nummer, cond)) {
                nummer = Laufnummer.Increment(nummer);
            }
            orignummer = nummer;
        }
        private bool NummerIstFrei(string tablename, string fieldname, string nummer, string cond) {
            string found = User.Current.Datenbankverbindung.gettext(
                	"select count(*)from " + tablename + " where " + fieldname + "='" + DbTools.Escape(nummer) + "' " + cond);
            // A null result is treated the same as a count of zero, so the number counts as free.
            return found == null || found == "0";
        }

        public static string GetMaxValue(string tablename, string fieldname) {
            using (IDataReaderEx r = User.Current.Datenbankverbindung.getResultReaderEx("SELECT MAX(" + fieldname + ") AS maxvalue FROM " + tablename))
                if (r.Read()) {
                    return r.GetString("maxvalue");
                }
            // An empty string is returned when the query yields no row.
            return "";
        }

        public static string GetMaxValueIntFromVarchar(string tablename, string fieldname) {
            // Text MAX alone would rank "99" above "100"; limiting the rows to the longest length
            // makes "100" the result.
            using (IDataReaderEx r = User.Current.Datenbankverbindung.getResultReaderEx("SELECT MAX(" + fieldname + ") AS maxvalue FROM " + tablename + " WHERE LENGTH(" + fieldname + ") = (SELECT MAX(LENGTH(" + fieldname + ")) FROM " + tablename + ")"))
                if (r.Read()) {
                    return r.GetString("maxvalue");
                }
            return "";
        }

        public void Save(string newnummer) {
            nummer = newnummer.Trim();
            // The value is trimmed first, so input made only of spaces is rejected here too.
            if (nummer == "") {
                throw new FenvitoIllegalOperationException(Sprachtools.Translate("Die Nummer darf nicht leer sein"));
            }
            string lfdnr = "";
            using (IDataReaderEx reader = 
                User.Current.Datenbankverbindung.getResultReaderEx("select * from laufendenummern where aBez='" + DbTools.Escape(nummernbez) + "'")) {
                if (reader.Read()) {
                    lfdnr = reader.GetString("aWert");
                    int maxlen = reader.GetInt32("maxlen");
                    // A maxlen of 0 means no length limit; with maxlen 5, "123456" is rejected.
                    if (maxlen != 0 && nummer.Length > maxlen) {
                        throw new FenvitoIllegalOperationException(Sprachtools.Translate("Die Nummer darf maximal {0} Zeichen lang sein.", maxlen));
                    }
                }
            }
            // Alphanumeric counters always move past the saved number. Numeric ones move only if
            // the stored counter still equals origlfdnr and the user kept the proposed number;
            // otherwise the counter is left as it is.
            if (alpha || ((lfdnr == origlfdnr) && (nummer == orignummer))) {
                Laufnummer.SetNummer(Laufnummer.Increment(nummer), nummernbez);
            }
        }

        public void SetAllowAlpha(string Bez, bool allowAlpha) {
            User.Current.Datenbankverbindung.UpdateValues("laufendenummern", "aBez='" + DbTools.Escape(Bez) + "'", 
                new Parameter("bAllowAlpha", allowAlpha));
            // Turning alpha off also clears bAlpha; turning it on leaves bAlpha unchanged.
            if (!allowAlpha) {
                User.Current.Datenbankverbindung.UpdateValues("laufendenummern", "aBez='" + DbTools.Escape(Bez) + "'", new Parameter("bAlpha", false));
            }
        }

        /// <summary>
        /// The argument is matched against aBez, and the method returns false when no counter row
        /// exists.
        /// </summary>
        public static bool GetIsSetToAlphaFromDB(string tablename) {
            bool reval = false;
            using (IDataReaderEx reader = User.Current.Datenbankverbindung.getResultReaderEx("select bAlpha from laufendenummern where aBez='" + DbTools.Escape(tablename) + "'")) {
                if (reader.Read()) {
                    reval = reader.GetBoolean(0);
                }
            }

            return reval;
        }
    }
}

/*
 * Manages sequential numbers for records through two classes, both backed by the counter rows in
 * table laufendenummern (name aBez, value aWert, alpha flag bAlpha). LaufendeNummer builds a
 * proposal in one of several ways: from a counter, from the column maximum, from an old number or
 * from a gap search. It can write a changed number straight into a target row. LaufnummerAlpha
 * loads a counter through Laufnummer, honours a maximum length, and on save advances the counter
 * only when the proposal was used unchanged or the counter is alphanumeric. In both classes the
 * constructor proposes a free number, and Save writes the follow-up value back to the counter.
 */
using DatabaseLibrary;
using DatabaseLibrary.Base;
using System;
using System.Collections;
using System.Data;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.LaufendeNummern
{
    public class LaufendeNummer
    {
        DB_Connection dbConn;
        bool isAlphaNumeric;
        bool isnew;
        /// <summary>
        /// Static and shared by all instances. It only matters in the constructor that takes an old
        /// number, where it switches from plain incrementing to a gap search.
        /// </summary>
        public static bool Minimum = false;
        string column;
        string cond;
        string mandColumnName;
        string nummer;
        /// <summary>
        /// Set only by the counter-based constructor. It stays null everywhere else.
        /// </summary>
        string originalnummer;
        string table;

        /// <summary>
        /// No connection is set, so VersuchenummerÄnderung returns false and Save does nothing.
        /// </summary>
        public LaufendeNummer(string Nummer)
        {
            nummer = Nummer;
        }

        /// <summary>
        /// Loads the counter named MandColumnName, or creates it at "1", then steps past numbers
        /// already present in the column. Example: counter 7 with 7 and 8 taken gives 9.
        /// </summary>
        public LaufendeNummer(DB_Connection DBConn, string MandColumnName, string Table, string Column)
        {
            dbConn = DBConn;
            mandColumnName = MandColumnName;
            table = Table;
            column = Column;

            GetNummer(mandColumnName);
            while (!NummerIstFrei(table, column, nummer))
            {
                nummer = Laufnummer.Increment(nummer);
            }

            // Only this constructor sets isnew, so only objects built here update the counter in
            // Save.
            isnew = true;
            originalnummer = nummer;
        }

        /// <summary>
        /// "1=1" makes the maximum lookup cover the whole table.
        /// </summary>
        public LaufendeNummer(DB_Connection DBConn,
            bool ISAlphaNumeric, string Table, string Column,
            bool Nummernprüfung) :
            this(DBConn, ISAlphaNumeric, Table, Column, "1=1", Nummernprüfung)
        { }

        /// <summary>
        /// GetNummer runs only to create a missing counter row and to load isAlphaNumeric. The
        /// given number then replaces the counter value, and isnew stays false.
        /// </summary>
        public LaufendeNummer(DB_Connection DBConn, string MandColumnName,
            string Table, string Column, string Nummer)
        {
            dbConn = DBConn;
            mandColumnName = MandColumnName;
            table = Table;
            column = Column;

            GetNummer(MandColumnName);
            nummer = Nummer;
        }

        public LaufendeNummer(DB_Connection DBConn,
            bool ISAlphaNumeric, string Table, string Column,
            string Cond, bool Nummernprüfung) :
            this (DBConn, ISAlphaNumeric, Table, Column, Cond, Nummernprüfung, "")
        { }

        /// <summary>
        /// Assigns fields only. No database access happens here.
        /// </summary>
        public LaufendeNummer(DB_Connection DBConn,
            bool ISAlphaNumeric, string Table, string Column, string Cond, string Nummer)
        {
            dbConn = DBConn;
            isAlphaNumeric = ISAlphaNumeric;
            nummer = Nummer;
            table = Table;
            column = Column;
            cond = Cond;
        }

        /// <summary>
        /// With no old number, the proposal is the column maximum under Cond, plus one step. With
        /// an old number, it is either the end of its block plus one, when Minimum is set, or the
        /// old number plus one step.
        /// </summary>
        public LaufendeNummer(DB_Connection DBConn,
            bool ISAlphaNumeric, string Table, string Column,
            string Cond, bool Nummernprüfung, string Altenummer)
        {
            dbConn = DBConn;
            isAlphaNumeric = ISAlphaNumeric;
            if (string.IsNullOrEmpty( Altenummer))
            {
                // For alphanumeric columns the values are cast to integers, so MAX compares them
                // as numbers rather than as text.
                string sql = "SELECT MAX(" + (ISAlphaNumeric ? "CAST(" + Column + " AS SIGNED INTEGER)" : Column) + ") FROM " + Table;
                nummer = Laufnummer.Increment(dbConn.gettext(sql + " WHERE " + Cond));
            }
            else if(Minimum)
            {
                    // Finds the first block end at or above Altenummer and adds one. For example,
                    // 10, 11 and 12 taken gives 13. Cond is appended as it stands after the
                    // comparison.
                    string Rangefound = dbConn.gettext("SELECT MIN(t1." + Column + ") +1 FROM " + Table + " AS t1 LEFT JOIN " + Table + " AS t2 ON t2."+Column+"=t1."+Column+"+1  " +
                                                            "WHERE t1." + Column + ">=" + DbTools.ValueToDBValue(Altenummer) + " " + Cond + " AND  t2." + Column + " IS NULL");
                        nummer = Rangefound;
            }
            else
            {
                nummer = Laufnummer.Increment(Altenummer);
            }
            // The free check compares only the column value and ignores Cond.
            if (Nummernprüfung){
                while (!NummerIstFrei(Table, Column, nummer))
                {
                    Nummer = Laufnummer.Increment(Nummer);
                }
            }

            table = Table;
            column = Column;
            cond = Cond;
        }

        public string Nummer
        {
            get { return nummer; }
            set { nummer = value; }
        }

        /// <summary>
        /// Returns true when Num differs from the current number.
        /// </summary>
        public bool Außerhalb(string Num)
        {
            return Num != nummer;
        }

        /// <summary>
        /// Reads the counter row named Bez. If it is missing, a numeric row starting at "1" is
        /// inserted, and the number and the alpha flag come from that new row.
        /// </summary>
        void GetNummer(string Bez)
        {
            IList temp = dbConn.getSingleRow("SELECT aWert,bAlpha FROM laufendenummern WHERE aBez=" + DbTools.ValueToDBValue(Bez));

            if (temp == null)
            {
                Nummer = "1";
                isAlphaNumeric = false;                         //neuer Eintrag kann somit nur NUmerisch sein.
                dbConn.nonquery("INSERT INTO laufendenummern (aBez,aWert,bAlpha) VALUES (?,?,?)", 
                    new Parameter("aBez", Bez), new Parameter("aWert", Nummer), new Parameter("bAlpha", isAlphaNumeric));
                return;
            }

            Nummer = temp[0].ToString();
            // This is true only when the field comes back as a boxed Int32 equal to 1.
            isAlphaNumeric = (temp[1].Equals(1) ? true : false  );
        }

        /// <summary>
        /// A null result from gettext means no row holds Num.
        /// </summary>
        bool NummerIstFrei(string Table, string Column, string Num)
        {
            return dbConn.gettext("SELECT " + Column + " FROM " + Table + " WHERE " + Column + "=" + DbTools.ValueToDBValue(Num)) == null;
        }

        /// <summary>
        /// Stores the number after the one used, then clears isnew, so later calls leave the
        /// counter alone.
        /// </summary>
        public void Save()
        {
            if (isnew)
            {
                SetNummer(Laufnummer.Increment(nummer));
                isnew = false;
            }
        }

        void SetNummer(string Nummer)
        {
            dbConn.nonquery("UPDATE laufendenummern SET aWert=? WHERE aBez=?", new Parameter("aWert", Nummer), new Parameter("aBez", mandColumnName));
        }

        public override string ToString()
        {
            return nummer;
        }

        /// <summary>
        /// Returns false without a connection and true when Num equals the current number. With a
        /// condition, Num is written into the rows matching cond, and a duplicate-entry error
        /// yields false with the number unchanged.
        /// </summary>
        public bool VersuchenummerÄnderung(string Num)
        {
            if (dbConn == null)
            {
                return false;
            }

            if (nummer == Num)
            {
                return true;
            }

            bool result;

            if (cond != null)
            {
                try
                {
                    dbConn.nonquery("UPDATE " + table + " SET " + column + "=" + DbTools.ValueToDBValue(Num) + " WHERE " + cond);
                    nummer = Num;
                    result = true;
                }
                catch (FenvitoDuplicateEntryException)
                {
                    result = false;
                }
            }
            else
            {
                // Without a condition the number field is not changed. Returning to the original
                // proposal triggers Save, which advances the counter only once.
                if (Num == originalnummer)
                {
                    Save();
                }
                return true;
            }

            return result;
        }

        /// <summary>
        /// Reads maxLen for the counter named Bezeichnung.
        /// </summary>
        public static int MaxLength(string Bezeichnung)
        {
            return Convert.ToInt32( User.Current.Datenbankverbindung.getScalar("SELECT maxLen FROM laufendenummern WHERE aBez=" + 
                DbTools.ValueToDBValue(Bezeichnung)));
        }
    }

    /// <summary>
    /// Holds a proposed number for a counter, its alpha flag and its maximum length. Save(string)
    /// decides whether the counter advances.
    /// </summary>
    public class LaufnummerAlpha
    {
        string fieldname;
        string nummernbez;
        string origlfdnr;
        string orignummer;
        string tablename;

        public LaufnummerAlpha(string Nummer)
        {
            this.Nummer = Nummer;
        }

        public LaufnummerAlpha(NummerTyp Typ, string Tablename, string Fieldname)
            : this(Typ.ToString(), Tablename, Fieldname, null, true)
        {
        }

        public LaufnummerAlpha(NummerTyp Typ, string Tablename, string Fieldname, bool Hochsetzen)
            : this(Typ.ToString(), Tablename, Fieldname, null, Hochsetzen)
        {
        }

        public LaufnummerAlpha(NummerTyp Typ, string Tablename, string Fieldname, string Cond)
            : this(Typ.ToString(), Tablename, Fieldname, Cond, true)
        {
        }

        public LaufnummerAlpha(string Nummernbez, string Tablename, string Fieldname, string Cond, bool Hochsetzen)
        {
            // The condition is wrapped with a leading AND, so NummerIstFrei can append it after
            // its own equality test.
            if (Cond != null)
            {
                Cond = "AND (" + Cond + ")";
            }

            nummernbez = Nummernbez;
            tablename = Tablename;
            fieldname = Fieldname;

            Laufnummer current = null;

            using (IDataReaderEx dr = User.Current.Datenbankverbindung.getResultReaderEx("SELECT * FROM laufendenummern WHERE aBez=" + DbTools.ValueToDBValue(nummernbez)))
            {
                if (dr.Read())
                {
                    current = new Laufnummer(dr.GetString("aBez"), dr.GetString("aBeschreibung"), dr.GetString("aWert"), dr.GetBoolean("bAlpha"),
                        dr.GetBoolean("bAllowAlpha"), dr.GetInt32("maxLen"), (NummernKategorie)dr.GetInt32("eKategorie"), dr.GetInt32("nummernindex"));
                    if (!current.Alpha)
                    {
                        current.EnsureNumerical();      //Nummer hochsetzen falls keine Nummer
                    }

                    // LengthNummer keeps its default of 0 when no counter row exists.
                    LengthNummer = dr.GetInt32("maxLen");
                }
            }

            // Laufnummer.CreateLaufendeNummer supplies the counter when none exists yet.
            if (current == null)                                    //falls gar kein Eintrag in laufendenummern vorhanden ist.
                current = Laufnummer.CreateLaufendeNummer(nummernbez);

            IsAlpha = current.Alpha;
            Nummer = current.Nummer;
            // origlfdnr is the counter value as read and is compared again in Save(string).
            origlfdnr = Nummer;

            // Without Hochsetzen, the counter value is proposed even if it is taken.
            if (Hochsetzen)
            {
                while (!NummerIstFrei(tablename, fieldname, Nummer, Cond))
                {
                    Nummer = Laufnummer.Increment(Nummer);
                }
            }

            // orignummer is the proposal after skipping taken numbers.
            orignummer = Nummer;
        }

        public bool IsAlpha { get; set; }
        public int LengthNummer { get; set; }
        public string Nummer { get; set; }

        private bool NummerIstFrei(string Tablename, string Fieldname, string Nummer, string Cond)
        {
            return Convert.ToInt32(User.Current.Datenbankverbindung.getScalar("SELECT COUNT(*) FROM " + Tablename + " WHERE " + Fieldname + "=" + 
                DbTools.ValueToDBValue(Nummer) + " " + Cond)) == 0;
        }

        /// <summary>
        /// Stores Nummer itself as the counter value, without stepping it.
        /// </summary>
        public void Save()
        {
            Laufnummer.SetNummer(Nummer, nummernbez);
        }

        /// <summary>
        /// Newnummer must not be null, because Trim is called on it. Blank input and input longer
        /// than a non-zero maxlen throw before anything is written.
        /// </summary>
        public void Save(string Newnummer)
        {
            Nummer = Newnummer.Trim();
            if (Nummer == "")
            {
                throw new FenvitoIllegalOperationException(Sprachtools.Translate("Die Nummer darf nicht leer sein"));
            }

            string oldnummer = "";

            using (IDataReaderEx dr = User.Current.Datenbankverbindung.getResultReaderEx("SELECT * FROM laufendenummern WHERE aBez=" + DbTools.ValueToDBValue(nummernbez)))
            {
                if (dr.Read())
                {
                    oldnummer = dr.GetString("aWert");

                    int maxlen = dr.GetInt32("maxlen");
                    if (maxlen != 0 && Nummer.Length > maxlen)
                    {
                        throw new FenvitoIllegalOperationException(Sprachtools.Translate("Die Nummer darf maximal {0} Zeichen lang sein.", maxlen));
                    }
                }
            }

            // && binds before ||, so the counter advances either when the counter is alphanumeric,
            // or when no one changed the counter meanwhile and the proposal was kept.
            if (IsAlpha || oldnummer == origlfdnr && Nummer == orignummer)
            {
                Laufnummer.SetNummer(Laufnummer.Increment(Nummer), nummernbez);
            }
        }

        /// <summary>
        /// Stores bAllowAlpha for the row Bez. Turning it off also clears bAlpha, and no instance
        /// fields are used.
        /// </summary>
        public void SetAllowAlpha(string Bez, bool AllowAlpha)
        {
            User.Current.Datenbankverbindung.UpdateValues("laufendenummern", "aBez='" + DbTools.Escape(Bez) + "'",
                new Parameter("bAllowAlpha", AllowAlpha));

            if (!AllowAlpha)
            {
                User.Current.Datenbankverbindung.UpdateValues("laufendenummern", "aBez='" + DbTools.Escape(Bez) + "'",
                    new Parameter("bAlpha", false));
            }
        }

        /// <summary>
        /// Tablename is matched against aBez. The result is false when there is no such row.
        /// </summary>
        public static bool GetIsSetToAlphaFromDB(string Tablename)
        {
            bool isset = false;
            using (IDataReaderEx dr = User.Current.Datenbankverbindung.getResultReaderEx("SELECT bAlpha FROM laufendenummern WHERE aBez=" + DbTools.ValueToDBValue(Tablename)))
                if (dr.Read())
                {
                    isset = dr.GetBoolean(0);
                }
            return isset;
        }

        /// <summary>
        /// The maximum compares values as the column type. An empty string is returned only when no
        /// row is read.
        /// </summary>
        public static string GetMaxValue(string Tablename, string Fieldname)
        {
            using (IDataReaderEx dr = User.Current.Datenbankverbindung.getResultReaderEx("SELECT MAX(" + Fieldname + ") AS maxvalue FROM " + Tablename))
                if(dr.Read()) return dr.GetString("maxvalue");
            return string.Empty;
        }
        /// <summary>
        /// Limits MAX to the longest values, so digit-only text compares like numbers. For example,
        /// "9" and "10" give "10", where plain MAX would give "9".
        /// </summary>
        public static string GetMaxValueIntFromVarchar(string Tablename, string Fieldname)
        {
            using (IDataReaderEx  dr = User.Current.Datenbankverbindung.getResultReaderEx("SELECT MAX(" +Fieldname +") AS MaxValue FROM "+Tablename +
                                        " WHERE LENGTH("+Fieldname + ")=(SELECT MAX(LENGTH(" +Fieldname + ")) FROM " +Tablename +")"))
                if (dr.Read()) return dr.GetString("MaxValue");
            return "";
            
        }
    }
}

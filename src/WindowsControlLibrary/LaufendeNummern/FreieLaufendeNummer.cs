/*
 * Finds the next free sequential number for a named counter and keeps that counter in step with a
 * data table. The counter lives in a row of table laufendenummern, keyed by aBez, with its value
 * in aWert. The constructor reads or creates that row inside a transaction and then searches the
 * target column for the first free number at or above the counter. Callers may override Nummer
 * before calling Save. Save repeats the search from Nummer and moves the stored counter up or
 * back, depending on where the next gap lies.
 */
using DatabaseLibrary;
using System;
using System.Collections;

namespace WindowsControlLibrary.LaufendeNummern
{
    public class FreieLaufendeNummer
    {
        string cond;
        string laufendenummer;
        string nummer;
        string nummernbez;
        string spalte;
        string tabelle;

        public FreieLaufendeNummer(string Nummerbezeichnung, string Table, string Column) : this(Nummerbezeichnung, Table, Column, null)
        {
        }

        /// <summary>
        /// Cond may be null. The counter row is read and possibly inserted under the transaction
        /// wrapper, so a failure in either query or in the gap search leaves no new row behind.
        /// </summary>
        public FreieLaufendeNummer(string Nummerbezeichnung, string Table, string Column, string Cond)
        {
            nummernbez = Nummerbezeichnung;
            tabelle = Table;
            spalte = Column;
            cond = Cond;
            // Any exception rolls back and is passed on to the caller.
            using (TransactionWrapper tw = TransactionWrapper.Wrap(Benutzerverwaltung.User.Current.Datenbankverbindung))
            {
                DB_Connection conn = Benutzerverwaltung.User.Current.Datenbankverbindung;
                try {
                    // A null result means no counter row exists for this name yet. In that case
                    // the counter starts at "1", and the description is filled with the name
                    // itself.
                    IList Res = conn.getSingleRow("select aWert from laufendenummern where abez=" + DbTools.ValueToDBValue(Nummerbezeichnung));
                    if (Res == null)
                    {
                        laufendenummer = "1";
                        conn.nonquery("insert into laufendenummern (aBez,aBeschreibung,aWert,bAlpha)values(?,?,?,?)", 
                           new Parameter("aBez", Nummerbezeichnung), new Parameter("aBeschreibung", Nummerbezeichnung), 
                           new Parameter("aWert", laufendenummer), new Parameter("bAlpha", 0));
                    }
                    else
                    {
                        laufendenummer = Res[0].ToString();
                    }
                    // The search starts at the stored counter value, not at 1, so gaps below the
                    // counter are never offered.
                    HoleFreieLaufendeNummer(nummernbez, tabelle, spalte, cond);
                    return;
                }
                catch { tw.Rollback(); throw; }
            }
        }

        /// <summary>
        /// The number is held as a string and parsed on every read. A value assigned here is what
        /// Save evaluates.
        /// </summary>
        public long Nummer
        {
            get { return long.Parse(nummer); }
            set { nummer = value.ToString(); }
        }


        void HoleFreieLaufendeNummer(string Nummernbezeichnung, string Table, string Column, string Cond)
        {
            string Von = laufendenummer;
            nummer = Convert.ToString(HoleFreieLaufendeNummer(Nummernbezeichnung, Table, Column, long.Parse(Von), Cond));
           }

        /// <summary>
        /// Save recomputes the free number starting at the current Nummer and uses the result to
        /// decide whether the stored counter moves. If Nummer is itself free, the search returns
        /// Nummer and neither branch fires. If the gap is exactly two above Nummer, neither branch
        /// fires either.
        /// </summary>
        public void Save()
        {
            string propvalue = nummer;
            long laufnummer_neu = HoleFreieLaufendeNummer(nummernbez, tabelle, spalte, long.Parse(propvalue), cond);

            // Example: Nummer 5 is now taken and 6 is free. The search returns 6, 5 == 6-1 holds,
            // and the counter is stored as 6.
            if (long.Parse(propvalue) == laufnummer_neu - 1)               //Nummern Hochsetzen 
            {
                SetzeLaufendeNummer(long.Parse(propvalue), nummernbez);
            }

            // Example: Nummer 5 with 5, 6 and 7 taken. The search returns 8, 5 < 6 holds, and
            // SetzeLaufendeNummer(7) stores 8.
            if (long.Parse(propvalue) < laufnummer_neu - 2)                //Nummer zurücknehmen 
            {
                SetzeLaufendeNummer(laufnummer_neu - 1, nummernbez);
            }
        }

        /// <summary>
        /// Returns Von if Von is free, otherwise one more than the end of the block of consecutive
        /// taken numbers that starts at Von. Example with values 1, 2, 3, 5: Von 1 gives 4, Von 4
        /// gives 4, and Von 5 gives 6.
        /// </summary>
        static long HoleFreieLaufendeNummer(string Nummernbezeichnung, string Table, string Column, long Von, string Cond)
        {
            string where = "";
            string und = "";

            // Cond is placed right after "t1." and "t2.", so it must be a single condition on an
            // unqualified column. For example, "mandant=3" becomes t1.mandant=3 AND t2.mandant=3
            // in the join.
            if (Cond != null)
            {
                where = Cond;                                               //ohne AND
                und = "AND (t1." + Cond + ")";                              //mit AND
                where = "AND (t1." + where + " AND t2." + where + ")";       //mit AND und Alias t1 / t2
            }

            DB_Connection conn = Benutzerverwaltung.User.Current.Datenbankverbindung;

            string res = "";
            // The self-join finds rows whose value plus one is absent. MIN over those rows at or
            // above Von is the end of the first block at or above Von.
            res = conn.gettext("SELECT MIN(t1." + Column + ") FROM " + Table + " AS t1 LEFT JOIN " + Table + " AS t2 ON t2." + Column + "=t1." + Column + "+1 " + where
                + " WHERE t1." + Column + ">=" + Von.ToString() + " " + und + " AND t2." + Column + " IS NULL");

            // No rows at or above Von, so Von can be used as is.
            if (res == null) return Von;                       //keine Nummer für den Mandanten in der Tabelle (leere Tabelle)

            // Since res is at least Von, this branch means the first block end lies above Von. Von
            // is then either free or the start of a longer block.
            if (Von < long.Parse(res))
            {
                string Von_variable;

                if (Cond != null)                                           //beim 1. Durchgang mit Cond
                {
                    // This query only tests whether Von itself is present, honouring Cond when it
                    // is given.
                    Von_variable = conn.gettext("SELECT " + Column + " FROM " + Table + " WHERE " + Von.ToString() + "=" + Column + " AND " + Cond + " LIMIT 1");
                }
                else
                {
                    Von_variable = conn.gettext("SELECT " + Column + " FROM " + Table + " WHERE " + Von.ToString() + "=" + Column + " LIMIT 1");
                }
                // Von is not taken, so it is returned unchanged.
                if (Von_variable == null) return Von;     //im 2. Durchgang gibt es keine Nummer


                string neue_Laufnummer;
                if (Cond != null)
                {
                    neue_Laufnummer = conn.gettext("SELECT MIN(t1." + Column + ") FROM " + Table + " AS t1 LEFT JOIN " + Table + " AS t2 ON t2." + Column + "=t1." + Column + "+1 " + where
                        + " WHERE t1." + Column + ">=" + Von_variable + " AND t1." + Cond + " AND t2." + Column + " IS NULL");
                    // With Cond, the block end is searched again from Von. A null result falls
                    // back to the number after Von.
                    if (neue_Laufnummer == null)
                        return (1 + long.Parse(Von_variable));                                         //wenn in der Tabelle ein Datensatz weniger als im MAX vorhanden ist
                    else
                        return (1 + long.Parse(neue_Laufnummer));                                      //normaler Nummernzugang
                }
                else
                {
                    neue_Laufnummer = conn.gettext("SELECT MIN(t1." + Column + ") FROM " + Table + " AS t1 LEFT JOIN " + Table + " AS t2 ON t2." + Column + "=t1." + Column + "+1"
                        + " WHERE t1." + Column + ">=" + Von_variable + " AND t2." + Column + " IS NULL");

                    return (1 + long.Parse(neue_Laufnummer));
                }
            }
            else
            {
                // Here res equals Von, so Von is taken and Von+1 is free.
                return (1 + long.Parse(res));
            }
        }



        /// <summary>
        /// The stored value is the number after the one passed in, meaning the counter always holds
        /// the next number to hand out.
        /// </summary>
        static void SetzeLaufendeNummer(long Nummer, string Nummerbezeichnung)
        {
            Nummer = Nummer + 1;
            Benutzerverwaltung.User.Current.Datenbankverbindung.nonquery("update laufendenummern set aWert=? where aBez=?", 
                                    new Parameter("aWert", Nummer), new Parameter("aBez", Nummerbezeichnung));
        }
    }
}

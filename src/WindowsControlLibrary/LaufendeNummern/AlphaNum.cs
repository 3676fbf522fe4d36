/*
 * Filters database rows by comparing text columns in natural order, so digit runs count as numbers
 * and "A9" comes before "A12". Each column value becomes an array of numeric sort keys, and these
 * key arrays are compared against optional lower and upper bounds. The shared private selector
 * builds a SELECT, reads every row, keeps those whose columns all fall inside their bounds, and
 * returns the kept rows. The two public methods only reshape that result, into a list of ids or a
 * comma-separated string of ids.
 */
using DatabaseLibrary;
using System;
using System.Collections.Generic;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary.LaufendeNummern
{
    public class AlphaNum
    {
        /// <summary>
        /// Holds a row id with its text turned into up to 50 keys. Unused keys stay 0.
        /// </summary>
        private class AlphaNumSortObject
        {
            private const int size = 50;
            /// <summary>
            /// Numbers are clamped below this value, and each non-digit character is stored as this
            /// value plus its char code, so every character sorts after every number.
            /// </summary>
            private const uint maxnum = 0xffff0000;
            public int id;
            public string sortString;
            public uint[] sortNummer = new uint[size];

            /// <summary>
            /// Example "A12b": 'A' gives maxnum+65, then "12" is gathered into current and stored
            /// as 12 when 'b' arrives, then 'b' gives maxnum+98. Leading zeros are lost, so "007"
            /// and "7" give the same key.
            /// </summary>
            public AlphaNumSortObject(int id, string sortString)
            {
                this.id = id;
                this.sortString = sortString;
                char[] helper = sortString.ToCharArray();
                Boolean num = false;
                int pos = 0;
                ulong current = 0;

                for (int i = 0; i < helper.Length && pos < size; i++)
                {
                    // Clamping before the multiply keeps current*10+9 well inside ulong. Very long
                    // digit runs all end up at maxnum-1.
                    current = Math.Min(current, maxnum - 1);
                    if (helper[i] == '0') {
                        current *= 10;
                        num = true;        
                    }
                    else if (helper[i] == '1')
                    {
                        current = current * 10 + 1;
                        num = true;
                    } 
                    else if (helper[i] == '2')
                    {
                        current = current * 10 + 2;
                        num = true;
                    }
                    else if (helper[i] == '3')
                    {
                        current = current * 10 + 3;
                        num = true;
                    }
                    else if (helper[i] == '4')
                    {
                        current = current * 10 + 4;
                        num = true;
                    }
                    else if (helper[i] == '5')
                    {
                        current = current * 10 + 5;
                        num = true;
                    }
                    else if (helper[i] == '6')
                    {
                        current = current * 10 + 6;
                        num = true;
                    }
                    else if (helper[i] == '7')
                    {
                        current = current * 10 + 7;
                        num = true;
                    }
                    else if (helper[i] == '8')
                    {
                        current = current * 10 + 8;
                        num = true;
                    }
                    else if (helper[i] == '9')
                    {
                        current = current * 10 + 9;
                        num = true;
                    }
                    else { 
                        // A finished digit run is stored before the character that ended it. If
                        // this fills the last slot, the loop stops and the character is dropped.
                        if (num) {
                            sortNummer[pos] = (uint)Math.Min(current, maxnum - 1);
                            current = 0;
                            pos++;
                            if (pos >= size) break;
                        }
                        sortNummer[pos] = maxnum + (uint)helper[i];
                        pos++;
                        num = false;
                    }
                }
                // Stores a digit run that reaches the end of the string.
                if (num && pos < size) sortNummer[pos] = (uint)Math.Min(current, maxnum - 1);
            }

            /// <summary>
            /// Compares the two key arrays element by element. Since empty slots are 0, a shorter
            /// string sorts before any longer string that it is a prefix of.
            /// </summary>
            public static int Compare(AlphaNumSortObject a, AlphaNumSortObject b)
            {
                for (int i = 0; i < size; i++)
                {
                    if (a.sortNummer[i] < b.sortNummer[i])
                        return -1;
                    if (a.sortNummer[i] > b.sortNummer[i])
                        return 1;
                }
                return 0;
            }
        }
        /// <summary>
        /// Only the first anr entries of the three arrays are used, and an empty result comes back
        /// if any of them is empty. Filtering happens here after reading, not in SQL, so the query
        /// returns every row that matches whereCondition.
        /// </summary>
        private static List<AlphaNumSortObject> SelectFromTillAsAlphaNumSortObjects(string tableName, string[] alphaNumRow, string intIDRow, string whereCondition, string[] from, string[] till)
        {
            List<AlphaNumSortObject> selection = new List<AlphaNumSortObject>();
            int anr = Math.Min(alphaNumRow.Length, Math.Min(from.Length, till.Length));
            if (anr > 0)
            {
                string query = "SELECT ";
                for (int i = 0; i < anr; i++)
                {
                    query += alphaNumRow[i] + ",";
                }
                query += intIDRow + " FROM " + tableName;
                if (whereCondition != null && whereCondition != "")
                    query += " WHERE " + whereCondition;

                List<AlphaNumSortObject> fromVals = new List<AlphaNumSortObject>(anr);
                List<AlphaNumSortObject> tillVals = new List<AlphaNumSortObject>(anr);
                AlphaNumSortObject current = null;
                for (int i = 0; i < anr; i++)
                {
                    // A null or empty bound becomes null, which leaves that side of the range
                    // open.
                    fromVals.Add(from[i] == null || from[i] == "" ? null : new AlphaNumSortObject(0, from[i]));
                    tillVals.Add(till[i] == null || till[i] == "" ? null : new AlphaNumSortObject(0, till[i]));
                }
                using (DatabaseLibrary.IDataReaderEx reader = User.Current.Datenbankverbindung.getResultReaderEx(query, new Parameter[0]))
                {
                    while (reader.Read())
                    {
                        bool add = true;
                        for (int i = 0; add && i < anr; i++)
                        {
                            // Bounds are inclusive. A row is rejected only if its value is below
                            // from or above till. The object kept for the row is the one built
                            // from the last column checked, which carries the same id.
                            current = new AlphaNumSortObject(reader.GetInt32(intIDRow), reader.GetString(alphaNumRow[i]));
                            if ((fromVals[i] != null && AlphaNumSortObject.Compare(fromVals[i], current) > 0)
                                || (tillVals[i] != null && AlphaNumSortObject.Compare(tillVals[i], current) < 0))
                            {
                                add = false;
                            }
                        }

                        if (add)
                            selection.Add(current);
                    }
                }
            }
            return selection;
        }
        /// <summary>
        /// Returns the ids of the matching rows in reader order.
        /// </summary>
        public static List<int> SelectFromTill(string tableName, string[] alphaNumRow, string intIDRow, string whereCondition, string[] from, string[] till)
        {
            List<int> intSelection;

            List<AlphaNumSortObject> selection = SelectFromTillAsAlphaNumSortObjects(tableName, alphaNumRow, intIDRow, whereCondition, from, till);

            intSelection = new List<int>(selection.Count);
            for (int i = 0; i < selection.Count; i++)
            {
                intSelection.Add(selection[i].id);
            }

            return intSelection;
        }
        /// <summary>
        /// Checks a single column and joins the matching ids with commas. An empty result gives "0"
        /// instead of an empty string.
        /// </summary>
        public static string SelectFromTillAsString(string tableName, string alphaNumRow, string intIDRow, string whereCondition, string from, string till)
        {
            List<AlphaNumSortObject> selection = SelectFromTillAsAlphaNumSortObjects(tableName, new string[] { alphaNumRow }, intIDRow, whereCondition, new string[] { from }, new string[] { till });
            if (selection.Count == 0) return "0";

            string strSelection = selection[0].id.ToString();
            for (int i = 1; i < selection.Count; i++)
            {
                strSelection += "," + selection[i].id;
            }

            return strSelection;
        }
    }
}

using System;
using System.Collections.Generic;

/// <summary>
/// Dieser Namespace hält ein paar Hilfsmethoden zum Sortieren alphanumerischer Werte in der Datenbank bereit.
/// </summary>
namespace WindowsControlLibrary
{
	/// <summary>
	/// Range selection that compares values in natural alphanumeric order, so "A9" lies below
	/// "A10".
	/// </summary>
	public class AlphaNum
	{
		/// <summary>
		/// Dieser private Supporter drückt eine alpha-numerische Zeichenfolge so aus, dass sie alphanumerisch sortiert werden kann
		/// (soll: die perfekte Sortierung ergeben).
		/// </summary>
		private class AlphaNumSortObject
		{
			/// <summary>
			/// Only the first 50 slots count; strings that agree in them compare equal. Unused
			/// slots stay 0.
			/// </summary>
			private const int size = 50;		// Höchste Anzahl von Zahlen oder anderer Abschnitte
			public int id;				// Datenbank-ID, speziell für SelectFromTill
			public string sortString;	// Wert, der per alphanumerischer Suche sortiert wurde
			public uint[] sortNummer = new uint[size];	// Die "Zahlendarstellung des alphanumerischen Werts"
			/// <summary>
			/// A char code (at most 0xFFFF) added to this cutoff still fits in a uint. It puts
			/// every non-digit above any digit run below the cutoff, so numbers sort before
			/// letters. Uppercase sorts before lowercase: 'Z' is 0x5A, 'a' is 0x61.
			/// </summary>
			private const uint maxnum = 0xffff0000;		// Cutoff-Wert für die Zahlendarstellung einzelner Ziffern

			/// <summary>
			/// Dieser Konstruktor wertet die Zeichenfolge in seinen Zahlensupporter aus.
			/// </summary>
			/// <param name="id">Datenbank-ID(, sofern von der Datenbankabfrage nicht ohnehin übermittelt)</param>
			/// <param name="sortString">Der alphanumerische Wert, der zu sortieren ist</param>
			public AlphaNumSortObject(int id, string sortString)
			{
				// Each maximal digit run becomes one slot holding its numeric value, capped just below
				// maxnum. Every other
				// character becomes one slot holding maxnum plus its char code. Example: "A10b"
				// gives 0xFFFF0041, 10, 0xFFFF0062, then zeros.
				this.id = id;
				this.sortString = sortString;
				char[] nochZuVerarbeiten = sortString.ToCharArray();	// Einzelwert

				// Hilfsvariablen für die Zahlenverarbeitung:
				bool sindWahrscheinlichNochZahlen = false;
				int bereitsVertretEnd = 0;	// Gesamtlänge des Abschnitts im "SortNummer"-Array, bereits bearbeitet
				ulong nochZuVerarbeiten2 = 0;	// Mehrziffriger Wert

				for (int i = 0; i < nochZuVerarbeiten.Length && bereitsVertretEnd < size; i++)	// bearbeitet die eingehenden Zeichen
				{
					nochZuVerarbeiten2 = Math.Min(nochZuVerarbeiten2, maxnum - 1);
					// Aufspaltung der eingehenden Ziffern (einzeln) und Zusammenfassung zu höherwertigen Ziffernabschnitten
					// (im "SortNummer"-Array
					// Außerdem: Speichere besondere Zeichen (scharfes S etc) nach der Zahlendarstellung

					if (nochZuVerarbeiten[i] == '0')
					{
						// Leading zeros add nothing to the value, so "007" and "7" fill the same
						// slot.
						nochZuVerarbeiten2 *= 10;
						sindWahrscheinlichNochZahlen = true;
					}
					else if (nochZuVerarbeiten[i] == '1')
					{
						nochZuVerarbeiten2 = nochZuVerarbeiten2 * 10 + 1;
						sindWahrscheinlichNochZahlen = true;
					}
					else if (nochZuVerarbeiten[i] == '2')
					{
						nochZuVerarbeiten2 = nochZuVerarbeiten2 * 10 + 2;
						sindWahrscheinlichNochZahlen = true;
					}
					else if (nochZuVerarbeiten[i] == '3')
					{
						nochZuVerarbeiten2 = nochZuVerarbeiten2 * 10 + 3;
						sindWahrscheinlichNochZahlen = true;
					}
					else if (nochZuVerarbeiten[i] == '4')
					{
						nochZuVerarbeiten2 = nochZuVerarbeiten2 * 10 + 4;
						sindWahrscheinlichNochZahlen = true;
					}
					else if (nochZuVerarbeiten[i] == '5')
					{
						nochZuVerarbeiten2 = nochZuVerarbeiten2 * 10 + 5;
						sindWahrscheinlichNochZahlen = true;
					}
					else if (nochZuVerarbeiten[i] == '6')
					{
						nochZuVerarbeiten2 = nochZuVerarbeiten2 * 10 + 6;
						sindWahrscheinlichNochZahlen = true;
					}
					else if (nochZuVerarbeiten[i] == '7')
					{
						nochZuVerarbeiten2 = nochZuVerarbeiten2 * 10 + 7;
						sindWahrscheinlichNochZahlen = true;
					}
					else if (nochZuVerarbeiten[i] == '8')
					{
						nochZuVerarbeiten2 = nochZuVerarbeiten2 * 10 + 8;
						sindWahrscheinlichNochZahlen = true;
					}
					else if (nochZuVerarbeiten[i] == '9')
					{
						nochZuVerarbeiten2 = nochZuVerarbeiten2 * 10 + 9;
						sindWahrscheinlichNochZahlen = true;
					}
					else
					{
                        // Zahlen sichern:
                        if (sindWahrscheinlichNochZahlen)
                        {
                            // A pending digit run is stored before the character that ends it.
                            sortNummer[bereitsVertretEnd] = (uint)Math.Min(nochZuVerarbeiten2, maxnum - 1);
                            nochZuVerarbeiten2 = 0;
                            bereitsVertretEnd++;
                            if (bereitsVertretEnd >= size)
                            {
                                // The array is full after the digit run, so the character that
                                // ended it is dropped.
                                break;
                            }
                        }

                        // Buchstaben etc sichern
                        sortNummer[bereitsVertretEnd] = (uint)(maxnum + nochZuVerarbeiten[i]);
						bereitsVertretEnd++;
                        sindWahrscheinlichNochZahlen = false;
					}
				}
                // A digit run at the end of the string has no terminating character and is stored
                // here.
                if(sindWahrscheinlichNochZahlen && bereitsVertretEnd < size)
                {
                    sortNummer[bereitsVertretEnd] = (uint)Math.Min(nochZuVerarbeiten2, maxnum - 1);
                }
            }

            /// <summary>
            /// Dieser Deligate vergleicht einen AlphaNumSortObject mit einem anderen
            /// </summary>
            /// <param name="a">AlphaNumSortObject</param>
            /// <param name="b">Das Vergleichsobjekt</param>
            /// <returns>Positiv, falls "a" größer ist wie "b", negativ, falls "b" größer ist wie "a" und 0, falls beide gleich sind</returns>
            public static int Compare(AlphaNumSortObject a, AlphaNumSortObject b)
            {
                // Slots are compared in order and the first difference decides; the result is only
                // -1, 0 or 1.
                for(int i = 0; i < size; i++)
                {
                    if(a.sortNummer[i] < b.sortNummer[i])
                    {
                        return -1;
                    }
                    else if(a.sortNummer[i] > b.sortNummer[i])
                    {
                        return 1;
                    }
                }

                return 0;
            }
        }

        /// <summary>
        /// Holt rergebnisse aus der Datenbank und konvertiert sie in AlphaNumSortObjects.
        /// Ist der Code hier in einer gemeinsame Methode zusammengefasst, um den Produktivcode neben den Hilfsmethoden nicht vorne weg aufzublähen.
        /// </summary>
        private static List<AlphaNumSortObject> SelectFromTillAsAlphaNumSortObjects(string tableName, string[] alphaNumRow, string intIDRow, string whereCondition, string[] from, string[] till)
        {
            List<AlphaNumSortObject> ret = new List<AlphaNumSortObject>();

            // Columns without matching from and till entries are ignored. With no column left, no
            // query runs and the list is empty.
            int numSelectCols = Math.Min(alphaNumRow.Length, Math.Min(from.Length, till.Length));
            if (numSelectCols > 0)
            {
                string sql = "SELECT ";

                // Erstellt ein SQL-Statement, welches alle sortierfähigen Spalten abfragt
                int i;
                for (i = 0; i < numSelectCols; i++)
                {
                    sql += alphaNumRow[i] + ",";
                }
                sql += intIDRow + " FROM " + tableName;
                // A null or empty condition adds no WHERE clause.
                if(whereCondition != null && whereCondition != "")
                {
                    sql += " WHERE " + whereCondition;
                }

                // Erstellt die zu vergleichenden Objekte
                List<AlphaNumSortObject> fromCmpArray = new List<AlphaNumSortObject>(numSelectCols);
                List<AlphaNumSortObject> tillCmpArray = new List<AlphaNumSortObject>(numSelectCols);
                for(i = 0; i < numSelectCols; i++)
                {
                    // A null or empty bound leaves that side of the range open.
                    fromCmpArray.Add(string.IsNullOrEmpty(from[i]) ? null : new AlphaNumSortObject(0, from[i]));
                    tillCmpArray.Add(string.IsNullOrEmpty(till[i]) ? null : new AlphaNumSortObject(0, till[i]));
                }

                // Liest den Datenbankinhalt aus und stellt ihn in die Ergebnisliste
                using (DatabaseLibrary.IDataReaderEx reader = Benutzerverwaltung.User.Current.Datenbankverbindung.getResultReaderEx(sql))
                {
                    bool selected;	// Hält einen Boolean dafür bereit, ob das Ergebnis aufgenommen wird oder nicht.
                    while (reader.Read())
                    {
                        AlphaNumSortObject curObj = null;
                        // A row is kept only if every column lies within its own range; checking
                        // stops at the first column outside.
                        selected = true;	// initialisiert den Boolean "Ergebnis wird aufgenommen"

                        // durchsucht die Datenbankspalten auf Suchwerte
                        for(i = 0; selected && i < numSelectCols; i++)
                        {
                            // Both bounds are inclusive: a value equal to from or till stays in.
                            // curObj ends up holding the row ID and the value of the last column
                            // checked.
                            curObj = new AlphaNumSortObject
                                (
                                reader.GetInt32(intIDRow),
                                reader.GetString(alphaNumRow[i])
                                );

                            // vgl, ob die Werte im Suchbereich liegen
                            if
                                (
                                    (fromCmpArray[i] != null && AlphaNumSortObject.Compare(fromCmpArray[i], curObj) > 0) ||
                                    (tillCmpArray[i] != null && AlphaNumSortObject.Compare(tillCmpArray[i], curObj) < 0)
                                )
                            {
                                selected = false;
                            }
                        }

                        // Setzt sortierte Zeile in den Ergebnisse-Array
                        if (selected)
                        {
                            ret.Add(curObj);
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Führt in einer Datenbank eine Range-Abfrage von einem sortierfähigen Objekt bis zu dem anderen durch.
        /// </summary>
        /// <param name="tableName">Name der Abfragetabelle (wichtig BD-Interaktion)</param>
        /// <param name="alphaNumRow">Array aus Auswerte- (sortierfähigen) Zeilen, die einander im Verhältnis zur IDRow zugeordnet sind</param>
        /// <param name="intIDRow">Die ID-Spalte</param>
        /// <param name="whereCondition">Where-Bedingung, der zusätzlich genügt werden muss</param>
        /// <param name="from">Anfangsbereich der zu suchenden Werte</param>
        /// <param name="till">Endbereich der zu suchenden Werte</param>
        /// <returns>IDs der Zeilen, deren Werte innerhalb des alphanumerischen Suchbereichs liegen</returns>
        public static List<int> SelectFromTill(string tableName, string[] alphaNumRow, string intIDRow, string whereCondition, string[] from, string[] till)
        {
            // IDs come in the order the reader delivers the rows; they are not sorted.
            List<AlphaNumSortObject> list = SelectFromTillAsAlphaNumSortObjects(tableName, alphaNumRow, intIDRow, whereCondition, from, till);
            List<int> ret = new List<int>(list.Count);
            for(int i = 0; i < list.Count; i++)
            {
                ret.Add(list[i].id);
            }
            return ret;
        }

        /// <summary>
        /// Dies ist eine vereinfachte Version der obigen Methode, der String-Werte künstlich in Arrays zerlegt.
        /// Die Rückgabe enthält die IDs als nach Komma separierten String.
        /// </summary>
        /// <example>
        /// SelectFromTillAsString("tblController","controllername","id","controllername LIKE '0%'","0","5") führt die selbe Abfrage aus wie
        /// SelectFromTill("tblController", new string[] {"controllername"},"id","controllername LIKE '0%'", new string[] {"0"}, new string[] {"5"});
        /// 
        /// Zur Datenbankinteraktion werden die beiden letzteren Parameter in Arrays der Länge 1 zerlegt. Zur Interaktion an sich: siehe oben
        /// </example>
        public static string SelectFromTillAsString(string tableName, string alphaNumRow, string intIDRow, string whereCondition, string from, string till)
        {
            List<AlphaNumSortObject> list = SelectFromTillAsAlphaNumSortObjects(tableName, new string[] { alphaNumRow }, intIDRow, whereCondition, new string[] { from }, new string[] { till });
            // An empty result yields "0", never an empty string. Otherwise IDs 4, 9, 12 give
            // "4,9,12".
            if (list.Count == 0) return "0";
            string ret = list[0].id.ToString();
            // Stellt einen alphanumerischen String des IDs zusammen
            for (int i = 1; i < list.Count; i++)
            {
                ret += "," + list[i].id;
            }
            return ret;
        }
	}
}

 /*
  * Represents a named number counter stored in the laufendenummern table and hands out the next
  * free number for a given table column. GetAll loads all counters, Save and SetNummer write
  * values back, and CreateLaufendeNummer adds a counter row. LöscheNummer steps a numeric counter
  * back when the most recently issued number is deleted. GetLaufendeNummer reads the counter's
  * value as a starting point and, inside one transaction, looks for the first value at or above it
  * that is not yet used in the column, with Increment producing the successor of a used value.
  */
 using System;
namespace WindowsControlLibrary
{
	public class Laufnummer
	{
		string bez;
		bool alpha;
		int maxlength;
		string nummer;
		string beschreibung;
		NummernKategorie kategorie;
		int index;
		bool allowalpha;
		public NummernKategorie Kategorie{
			get{
				return kategorie;
			}
			set{
				kategorie=value;
			}
		}

		public string Beschreibung{
			get 
			{
				// An empty description falls back to the name, so Save writes the name as the
				// description in that case.
				if(beschreibung=="")return bez;
				return beschreibung;
			}
			set{
				beschreibung=value;
			}
		}
		public string Bez{
			get {return bez;}
			set{bez=value;}
		}
		public int Index{
			get{
			return index;
			}
			set{
				index=value;
			}
		}
		public bool Alpha{
			get{return alpha;}
			set{alpha=value;}
		}
		public bool AllowAlpha
		{
			get 
			{
				return allowalpha;
			}
			set
			{
				allowalpha = value;
			}
		}

		public int MaxLength{
			get{return maxlength;}
			set{maxlength=value;}
		}
		public string Nummer{
			get{return nummer;}
			set{nummer=value;}
		}
		public Laufnummer(string bez,string beschreibung, string nummer, bool alpha, bool allowalpha, int maxlength,NummernKategorie kategorie,int index)
		{
			this.bez=bez;
			this.beschreibung = beschreibung;
			this.alpha=alpha;
			this.maxlength=maxlength;
			this.nummer=nummer;
			this.kategorie=kategorie;
			this.index=index;
			this.allowalpha=allowalpha;
		}
		/// <summary>
		/// Erstellt einen neuen Laufende-Nummer-Zähler
		/// </summary>
		/// <param name="laufendeNummerBez">Bezeichnung für den Zähler</param>
		/// <returns>Den angelegten Zähler</returns>
		static internal Laufnummer CreateLaufendeNummer(string laufendeNummerBez)
		{
			// Only name, description, value and alpha flag are inserted; max length 20, AllowAlpha
			// true, category Belege and index 0 exist only on the returned object.
			string Wert = "1";
			bool bAlpha = false;
			int maxlen = 20;
			Benutzerverwaltung.User.Current.Datenbankverbindung.InsertValues("laufendenummern", new DatabaseLibrary.Parameter("aBez", laufendeNummerBez), new DatabaseLibrary.Parameter("aBeschreibung", laufendeNummerBez), new DatabaseLibrary.Parameter("aWert", Wert), new DatabaseLibrary.Parameter("bAlpha", bAlpha));
			Laufnummer ln = new Laufnummer(laufendeNummerBez, laufendeNummerBez, Wert, bAlpha, true, maxlen, NummernKategorie.Belege, 0);
			return ln;
		}
		public static string GetLaufendeNummer(string laufendeNummerBez, DatabaseLibrary.Dal.Table table, DatabaseLibrary.Dal.TableColumn field)
		{
			return GetLaufendeNummer(laufendeNummerBez, table, field, null, 0);
		}

		public static string GetLaufendeNummer(string laufendeNummerBez, DatabaseLibrary.Dal.Table table, DatabaseLibrary.Dal.TableColumn field, DatabaseLibrary.Dal.TableColumn cond, int val)
		{
			DatabaseLibrary.DB_Connection con = Benutzerverwaltung.User.Current.Datenbankverbindung;
			con.BeginTransaction();
			try
			{
            // Null when no counter with this name exists.
            string laufendeNummer = con.gettext("select aWert from laufendenummern where abez=?", new DatabaseLibrary.Parameter("aBez", laufendeNummerBez));
			if(laufendeNummer == null)
			{
				string tbname = "laufendenummern";
				// For these six names a missing counter row is created with value "1"; for any
				// other name laufendeNummer stays null and is used as is in the queries below.
				switch (laufendeNummerBez)
				{
					case "Stornoauftrag":
						Benutzerverwaltung.User.Current.Datenbankverbindung.InsertValues(tbname, new DatabaseLibrary.Parameter("aBez", laufendeNummerBez), new DatabaseLibrary.Parameter("aBeschreibung", "Stornierung"), new DatabaseLibrary.Parameter("aWert", "1"), new DatabaseLibrary.Parameter("bAlpha", false), new DatabaseLibrary.Parameter("maxlen", 0), new DatabaseLibrary.Parameter("eTyp", 0), new DatabaseLibrary.Parameter("eKategorie", 6), new DatabaseLibrary.Parameter("nummernindex", 17), new DatabaseLibrary.Parameter("bAllowAlpha", false));
						laufendeNummer = "1";
						break;
					case "Stornobestellung":
						Benutzerverwaltung.User.Current.Datenbankverbindung.InsertValues(tbname, new DatabaseLibrary.Parameter("aBez", laufendeNummerBez), new DatabaseLibrary.Parameter("aBeschreibung", "Stornierung"), new DatabaseLibrary.Parameter("aWert", "1"), new DatabaseLibrary.Parameter("bAlpha", false), new DatabaseLibrary.Parameter("maxlen", 0), new DatabaseLibrary.Parameter("eTyp", 0), new DatabaseLibrary.Parameter("eKategorie", 0), new DatabaseLibrary.Parameter("nummernindex", 16), new DatabaseLibrary.Parameter("bAllowAlpha", false));
						laufendeNummer = "1";
						break;
					case "Stornorückgabe":
						Benutzerverwaltung.User.Current.Datenbankverbindung.InsertValues(tbname, new DatabaseLibrary.Parameter("aBez", laufendeNummerBez), new DatabaseLibrary.Parameter("aBeschreibung", "Stornierung RA"), new DatabaseLibrary.Parameter("aWert", "1"), new DatabaseLibrary.Parameter("bAlpha", false), new DatabaseLibrary.Parameter("maxlen", 0), new DatabaseLibrary.Parameter("eTyp", 0), new DatabaseLibrary.Parameter("eKategorie", 0), new DatabaseLibrary.Parameter("nummernindex", 17), new DatabaseLibrary.Parameter("bAllowAlpha", false));
						laufendeNummer = "1";
						break;
					case "Stornorücknahme":
						Benutzerverwaltung.User.Current.Datenbankverbindung.InsertValues(tbname, new DatabaseLibrary.Parameter("aBez", laufendeNummerBez), new DatabaseLibrary.Parameter("aBeschreibung", "Stornierung RA"), new DatabaseLibrary.Parameter("aWert", "1"), new DatabaseLibrary.Parameter("bAlpha", false), new DatabaseLibrary.Parameter("maxlen", 0), new DatabaseLibrary.Parameter("eTyp", 0), new DatabaseLibrary.Parameter("eKategorie", 6), new DatabaseLibrary.Parameter("nummernindex", 18), new DatabaseLibrary.Parameter("bAllowAlpha", false));
						laufendeNummer = "1";
						break;
					case "VerbrauchsmeldungKBS":
						Benutzerverwaltung.User.Current.Datenbankverbindung.InsertValues(tbname, new DatabaseLibrary.Parameter("aBez", laufendeNummerBez), new DatabaseLibrary.Parameter("aBeschreibung", "Verbrauchsmeldung KBS"), new DatabaseLibrary.Parameter("aWert", "1"), new DatabaseLibrary.Parameter("bAlpha", false), new DatabaseLibrary.Parameter("maxlen", 0), new DatabaseLibrary.Parameter("eTyp", 0), new DatabaseLibrary.Parameter("eKategorie", 6), new DatabaseLibrary.Parameter("nummernindex", 16), new DatabaseLibrary.Parameter("bAllowAlpha", false));
						laufendeNummer = "1";
						break;
					case "VerbrauchsmeldungLBS":
						Benutzerverwaltung.User.Current.Datenbankverbindung.InsertValues(tbname, new DatabaseLibrary.Parameter("aBez", laufendeNummerBez), new DatabaseLibrary.Parameter("aBeschreibung", "Verbrauchsmeldung LBS"), new DatabaseLibrary.Parameter("aWert", "1"), new DatabaseLibrary.Parameter("bAlpha", false), new DatabaseLibrary.Parameter("maxlen", 0), new DatabaseLibrary.Parameter("eTyp", 0), new DatabaseLibrary.Parameter("eKategorie", 0), new DatabaseLibrary.Parameter("nummernindex", 15), new DatabaseLibrary.Parameter("bAllowAlpha", false));
						laufendeNummer = "1";
						break;
				}
			}

			Fenvito.Dal.SelectQuery sel = new Fenvito.Dal.SelectQuery();
			sel.Select(field);
			sel.From(table);
			// Cast to object so the null test is a reference comparison; on TableColumn, == builds
			// a query condition, as on the next line.
			if ((object)cond != null)
			{
				sel.Where(field == laufendeNummer & cond == val);
			}
			else
			{
				sel.Where(field == laufendeNummer);
			}
			string curAuftragsnummer = con.gettext(sel.QueryString);

			string nextNummer;
			// The starting value is not used in the column yet, so it is issued unchanged.
			if (curAuftragsnummer == null)
			{
				nextNummer = laufendeNummer;
			}
			else
			{
				// berechne die nächste freie Nummer:
				string feldname = field.ColumnName;
				string tablename = table.TableName;
				string cond1 = "";
				string cond2 = "";
				if ((object)cond != null)
				{
					string condCol = cond.ColumnName + "=" + DatabaseLibrary.DbTools.ValueToDBValue(val);
					cond2 = "and (t1." + condCol + ")";
					cond1 = "and (t1." + condCol + " and t2." + condCol + ")";
				}
				// Finds the smallest used value at or above the counter whose successor is not
				// used, the top of the first run of consecutive numbers. Example: counter 5 and a
				// column holding 5, 6, 7, 9; the run 5..7 ends at 7 because 8 is missing, so 7 is
				// returned and Increment makes "8". With cond, both sides of the join are limited
				// to rows where cond equals val.
				string sql = "select min(t1." + feldname + ") from " + tablename + " as t1 left join " + tablename + " as t2 on t2." + feldname + "=t1." + feldname + "+1 " + cond1 + " where t1." + feldname + ">=? " + cond2 + " and t2." + feldname + " is null";
				nextNummer = con.gettext(sql, new DatabaseLibrary.Parameter(feldname, laufendeNummer));
				nextNummer = Increment(nextNummer);
			}

			// The counter row itself is not advanced here; only the new number is returned.
			con.Commit();
			return nextNummer;
			}
			catch (Exception)
			{
				// Any failure, including one in the inserts above, undoes the transaction before
				// the exception is rethrown.
				con.Rollback();
				throw;
			}
		}
		public void Save()
		{
			// Rows are matched by name; AllowAlpha, Kategorie and Index are not written.
			Benutzerverwaltung.User.Current.Datenbankverbindung.UpdateValues("laufendenummern", "aBez='" + DatabaseLibrary.DbTools.Escape(this.Bez) + "'", new DatabaseLibrary.Parameter("aWert", Nummer), new DatabaseLibrary.Parameter("aBeschreibung", Beschreibung), new DatabaseLibrary.Parameter("bAlpha", Alpha), new DatabaseLibrary.Parameter("maxlen", MaxLength));
		}
		/// <summary>
		/// Keeps only the ASCII digits: "AB-12x3" becomes "123", and a value without any digit
		/// becomes "1".
		/// </summary>
		public void EnsureNumerical()
		{
			string newstr="";
			for(int cpos=0;cpos<nummer.Length;cpos++)
			{
				if(nummer[cpos]>='0' && nummer[cpos]<='9')
				{
					newstr+=nummer[cpos];
				}
			}
			if(newstr=="")
				nummer="1";
			else
				nummer=newstr;
		}
		public static Laufnummer[] GetAll()
		{
			System.Collections.ArrayList list = new System.Collections.ArrayList();
			// Counters come back ordered by description.
			using(DatabaseLibrary.IDataReaderEx reader = Benutzerverwaltung.User.Current.Datenbankverbindung.getResultReaderEx("select * from laufendenummern order by abeschreibung"))
			{
				while(reader.Read())
				{
					Laufnummer lNr = new Laufnummer(reader.GetString("aBez"),reader.GetString("aBeschreibung"),reader.GetString("aWert"),reader.GetBoolean("bAlpha"), reader.GetBoolean("bAllowAlpha"), reader.GetInt32("maxlen"),(NummernKategorie)reader.GetInt32("ekategorie"),reader.GetInt32("nummernindex"));
					list.Add(lNr);
				}
			}
			return (Laufnummer[])list.ToArray(typeof(Laufnummer));
		}
		public static void SetNummer(string nummer, string laufendeNummerBez)
		{
			Benutzerverwaltung.User.Current.Datenbankverbindung.nonquery("update laufendenummern set aWert=? where aBez=?",new DatabaseLibrary.Parameter("aWert",nummer), new DatabaseLibrary.Parameter("aBez",laufendeNummerBez));
		}
		/// <summary>
		/// Adds one to the trailing digit run with decimal carry and leaves any prefix untouched:
		/// "129" gives "130", and "A99" gives "A100" because a carry past the last digit inserts a
		/// "1" before the run. "" gives "1", and "12A" gives "12A1" since no trailing digits exist.
		/// </summary>
		public static string Increment(string num)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(num);
			bool carry = true;
			int i;
			for (i = sb.Length - 1; i >= 0 && char.IsDigit(sb[i]); i--)
			{
				if (carry)
				{
					char c = (char)(++sb[i]);
					if (c > '9')
					{
						sb[i] = '0';
						carry = true;
						continue;
					}
				}
				// Once no carry remains, the rest of the loop only walks over the remaining digits
				// without changing them.
				carry = false;
			}
			if (carry)
			{
				sb.Insert(i + 1, "1");
			}
			return sb.ToString();
		}
		/// <summary>
		/// Lowers a numeric counter by one when the deleted number is the last one issued, that is
		/// when the stored value equals nummer + 1: stored "43" with nummer 42 gives "42". Any
		/// other number leaves the counter as it is.
		/// </summary>
		public static void LöscheNummer(string nummernbez, long nummer)
		{
			bool hasError = false;
			try
			{
				Benutzerverwaltung.User.Current.Datenbankverbindung.BeginTransaction();
				long aktuell;
				using (DatabaseLibrary.IDataReaderEx reader = Benutzerverwaltung.User.Current.Datenbankverbindung.getResultReaderEx("select aWert,bAlpha from laufendenummern where abez=?", new DatabaseLibrary.Parameter("aBez", nummernbez)))
				{
					if (reader.Read())
					{
						// Alpha counters, values that are not plain digit strings
						// (NumberStyles.None allows no sign, spaces or decimal point) and unknown
						// names end the method early; the finally block still commits.
						if (reader.GetBoolean("bAlpha")) return;
						double testnum;
						if(!double.TryParse(reader.GetString("aWert"),System.Globalization.NumberStyles.None,null,out testnum))
							return;
						aktuell = (long)testnum;
					}
					else
					{
						return;
					}
				}

				if (aktuell == nummer + 1)
				{
					aktuell--;
					SetNummer(aktuell.ToString(), nummernbez);
				}
			}
			catch (Exception)
			{
				hasError = true;
				Benutzerverwaltung.User.Current.Datenbankverbindung.Rollback();
				throw;
			}
			finally
			{
				// hasError keeps the finally block from committing after a rollback.
				if (!hasError)
				{
					Benutzerverwaltung.User.Current.Datenbankverbindung.Commit();
				}
			}
		}


	}
}

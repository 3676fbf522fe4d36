using System;
using System.Collections;
using Benutzerverwaltung;
using WindowsControlLibrary.Benutzerverwaltung;
using DatabaseLibrary;


namespace WindowsControlLibrary
{
	/// <summary>
	/// Summary description for FreieLaufendeNummer.
	/// </summary>
	public class FreieLaufendeNummer
	{
		string nummer;
		string nummernbez;
		string tabelle;
		string spalte;
		string cond;
		string laufendenummer;

		public long Nummer
		{
			get
			{
				return Int64.Parse(nummer);
			}
			set
			{
				nummer=value.ToString();
			}
		}

		public FreieLaufendeNummer(string Nummerbezeichnung,string table,string column) : this(Nummerbezeichnung, table, column, null)
		{}

		/// <summary>
		/// Reads this range's counter from laufendenummern, creating it with "1" if it is missing.
		/// Nummer then becomes the first free number at or after the counter.
		/// </summary>
		public FreieLaufendeNummer(string Nummerbezeichnung,string table,string column,string cond)
		{
			nummernbez=Nummerbezeichnung;
			tabelle=table;
			spalte=column;
			this.cond = cond;

			DB_Connection db=User.Current.Datenbankverbindung;
			db.BeginTransaction();
			try
			{
			IList l=db.getSingleRow("select aWert from laufendenummern where abez=?",
							new Parameter("abez",Nummerbezeichnung));
			if(l==null)
			{
				laufendenummer = "1";
				db.nonquery("insert into laufendenummern (aBez,aBeschreibung,aWert,bAlpha)values(?,?,?,?)",
							new Parameter("aBez",Nummerbezeichnung),
							new Parameter("aBeschreibung",Nummerbezeichnung),
							new Parameter("aWert",laufendenummer),
							new Parameter("bAlpha",0));
			}
			else
			{
				// The counter is the first column of the row, aWert.
				laufendenummer = l[0].ToString();
			}
			}
			catch
			{
				db.Rollback();
				throw;
			}
			db.Commit();
			HoleFreieLaufendeNummer(nummernbez, tabelle, spalte, cond);
		}

		/// <summary>
		/// n is the number being saved and t is the next free number from n. If n == t-1 the
		/// counter becomes n+1. If n &lt; t-2 it becomes t. Otherwise it stays as it is. Example:
		/// n=5, t=9 gives a counter of 9.
		/// </summary>
		public void Save()
		{
			string n = nummer;
			long testlaufendenr = HoleFreieLaufendeNummer(nummernbez, tabelle, spalte, Int64.Parse(n), cond);
			if(Int64.Parse(n) == testlaufendenr-1)
			{
				// Fall 2: nichts änderen
				SetzeLaufendeNummer(Int64.Parse(n), nummernbez);
			}
			if(Int64.Parse(n) < testlaufendenr-2)
			{
				// Fall 1: neue letzte
				SetzeLaufendeNummer(testlaufendenr-1, nummernbez);
			}
		}
		/// <summary>
		/// Ermittelt die nächste freie Nummer ab einer gegebenen Nummer und einer gegebenen Tabelle
		/// </summary>
		/// <param name="nummernbezeichnung">Die Bezeichnung des Nummernkreises. Soll erst wirklich eindeutig werden, wenn auch cond gesetzt ist.</param>
		/// <param name="table">Interne Datenbanktabelle, in der die Nummer benutzt wird</param>
		/// <param name="column">Interne Datenbankspalte, in der diese Nummer verwendet wird</param>
		/// <param name="von">Nummer, ab der gesucht wird</param>
		/// <param name="cond">Bezug auf eine bestimmte Spalte, hierbei wird nur nach einer freien Nummer gesucht,
		/// für die die Spalte "cond" 0 = false = abgeschaltet ist</param>
		/// <returns>Nächste freie Nummer</returns>
		private static long HoleFreieLaufendeNummer(string nummernbezeichnung, string table, string column, long von, string cond)
		{
			string condition = "";
			string condition2 = "";
			DB_Connection db=User.Current.Datenbankverbindung;
			// Condition klammern, um korrekte Abfrage-Wirkung zu erzielen
			if(cond != null)
			{
				// cond is put in parentheses. It applies to both join sides in ON and to t1 in
				// WHERE. cond, column and table are inserted into the SQL text as given.
				condition = cond;
				condition2 = "and (t1."+cond+")";
				condition="and (t1."+condition+" and t2."+condition+")";
			}
			db.BeginTransaction();
			// Alle nicht-abgeschalteten Nummern holen
			string s;
			try
			{
			s=db.gettext("select min(t1."+column+") from "+table+" as t1 left join "+table+" as t2 on t2."+column+"=t1."+column+"+1 "+condition+" where t1."+column+">="+von+" "+condition2+" and t2."+column+" is null");
			}
			catch
			{
				db.Rollback();
				throw;
			}
			db.Commit();
			// keine freie Nummer, zurückgeben 
			if(s==null)
				return von;
			
			// Wenn bereits in der Datenbank belegte Nummern vorkommen
			if(von < Int64.Parse(s))
			{
				// The first run ends above von. If von itself is not taken (matching cond), von is
				// free. Example: values 8,9 with von=5 return 5.
				string res;
				// Spalte der belegten Nummern auf sonstige Bedingungen abfragen (abgeschaltet?)
				if(cond != null)
					res=db.gettext("Select "+column+" from "+table+" where "+von+"="+column+" and "+cond);
				else
					res=db.gettext("Select "+column+" from "+table+" where "+von+"="+column);
				// Result empty, not occupied by something "off"
				if(res == null)
					return von;

				string sr;
				// With cond, only rows meeting cond count toward the run. If there is no run end,
				// res+1 is free.
				if(cond != null)
				{
					sr=db.gettext("select min(t1."+column+") from "+table+" as t1 left join "+table+" as t2 on t2."+column+"=t1."+column+"+1 "+condition+
						" where t1."+column+">="+res+" and t1."+cond+" and t2."+column+" is null");
					if(sr == null)
						return 1+Int64.Parse(res);
					return 1+Int64.Parse(sr);
				}
				// res exists here, so this minimum is never null.
				sr=db.gettext("select min(t1."+column+") from "+table+" as t1 left join "+table+" as t2 on t2."+column+"=t1."+column+"+1 "+
					"where t1."+column+">="+res+" and t2."+column+" is null");
				return 1+Int64.Parse(sr);
			}
			// The run ends at von itself. Example: values 5,9 with von=5 return 6.
			return 1+Int64.Parse(s);
		}
		private void HoleFreieLaufendeNummer(string nummernbezeichnung, string table, string column, string cond)
		{
			string n=laufendenummer;
			nummer = Convert.ToString(HoleFreieLaufendeNummer(nummernbezeichnung, table, column, Int64.Parse(n), cond));
		}


		/// <summary>
		/// Stores nummer+1, the value the next search starts from.
		/// </summary>
		private static void SetzeLaufendeNummer(long nummer, string Nummerbezeichnung)
		{
			nummer += 1;
			Benutzerverwaltung.User.Current.Datenbankverbindung.nonquery("update laufendenummern set aWert=? where aBez=?",
				new Parameter("aWert",nummer),
				new Parameter("aBez",Nummerbezeichnung));
		}

	}
}

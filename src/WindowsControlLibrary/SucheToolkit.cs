using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Frameworkhilfen für die Text-Suche.
	/// </summary>
	public sealed class SucheToolkit
	{
		private SucheToolkit()
		{
		}

		/// <summary>
		/// Das Timerinterwall, in dem gesucht werden soll
		/// </summary>
		public const int SuchTimerTimout = 1000;
		/// <summary>
		/// Default für bedingnis.Text
		/// </summary>
		private const string DefaultReturn="(1=1)";

		private static string GetCompString(string field, string val, bool exakt)
		{
			if(exakt) return field+"='"+val+"'";
			// A % or _ following any character other than a backslash counts as a user wildcard,
			// so the word is used as the whole pattern. Otherwise it is wrapped for a contains
			// match: abc gives like '%abc%', a%c gives like 'a%c'.
			if(!Regex.IsMatch(val, @"[^\\]%") && !Regex.IsMatch(val, @"[^\\]_"))
				return field+" like '%"+val+"%'";
			else
				return field+" like '"+val+"'";
		}

		/// <summary>
		/// Each word becomes one group, with its comparisons over all fields joined by OR. Fields
		/// A, B and words x, y with AND give (A like '%x%' OR B like '%x%')AND(A like '%y%' OR B
		/// like '%y%').
		/// </summary>
		private static string GetSuchString(string [] suchfelder, IList suchwörter, bool undverknüpfung)
		{
			string Ret="";
			string s1;

			foreach(string wort in suchwörter)
			{
				if(undverknüpfung) Ret+="("; else Ret+=" ";
				foreach(string s in suchfelder)
				{
					if(wort[0]=='+')
						Ret+=GetCompString(s, wort.Substring(1), true);
					else
					{
						Ret+=GetCompString(s, wort, false);
								
						// This also matches the spelling with ae, oe, ue and ss, so Müller finds
						// Mueller. Exact +words get no such variant.
						s1 = wort.Replace("ä", "ae")
							.Replace("ö", "oe")
							.Replace("ü", "ue")
							.Replace("ß", "ss");
						
						if(s1!=wort)
							Ret+=" or "+GetCompString(s, s1, false);
					}
					if(!object.ReferenceEquals(s, suchfelder[suchfelder.Length-1])) Ret+=" OR ";
				}
				if(undverknüpfung) Ret+=")"; else Ret+=" ";
				if(!object.ReferenceEquals(wort, suchwörter[suchwörter.Count-1])) Ret+=undverknüpfung?"AND":"OR";
			}
			return Ret;
		}

		/// <summary>
		/// Bildet aus der angegebenen Zeichenkette einen SUCHE FELD1 UND FELD2 ODER FELD3 ... String zur weiterverarbeitung mit dem SQL Server
		/// </summary>
		/// <param name="suchfelder">die zu durchsuchenden Felder</param>
		/// <param name="suchzeichenfolge">die Zeichenkette, die rausgesucht werden soll (unterstützte Wildcards: *,?) Die Suche nach einem Wort ohne Ris im DB-Feld kann mit -Wort initiiert werden. Die genaue Suche nach einem Wort beginnt mit +Wort.</param>
		/// <returns>{suchfelder}{suchzeichenfolge}</returns>
		public static string GetSuchString(string [] suchfelder, string suchzeichenfolge)
		{
			return GetSuchString(suchfelder, suchzeichenfolge, true);
		}

		/// <summary>
		/// Bildet aus der angegebenen Zeichenkette einen SUCHE FELD1 UND FELD2 ODER FELD3 ... String zur weiterverarbeitung mit dem SQL Server
		/// </summary>
		/// <param name="suchfelder">die zu durchsuchenden Felder</param>
		/// <param name="suchzeichenfolge">die Zeichenkette, die rausgesucht werden soll (unterstützte Wildcards: *,?) Die Suche nach einem Wort ohne Ris im DB-Feld kann mit -Wort initiiert werden. Die genaue Suche nach einem Wort beginnt mit +Wort.</param>
		/// <param name="undverknüpfung">true, wenn die Keywords mit UND und nicht mit ODER verknüpft sein sollen</param>
		/// <returns>{suchfelder}{suchzeichenfolge}</returns>
		public static string GetSuchString(string [] suchfelder, string suchzeichenfolge, bool undverknüpfung)
		{
			string eingabe;
			bool negativeingabe;
			bool maskiert;
			string result;

			string orig = suchzeichenfolge;
			orig = orig.Trim(' ', '*', '?');
			// Input made only of spaces, * and ? matches every row through (1=1). The untrimmed
			// text is still what gets parsed.
			if(orig=="") return DefaultReturn;

			// Maskierung der Escapezeichen
			suchzeichenfolge = suchzeichenfolge.Replace(@"\", @"\\\\").Replace(@"_", @"\_").Replace(@"%", @"\%").Replace("'", "''");

			IList Wörter = new ArrayList();
			IList NegativeWörter = new ArrayList();

			for(int i=0; i<suchzeichenfolge.Length; i++)
			{
				int l = 0;

				if(suchzeichenfolge[i]=='-')
				{
					if(i>=suchzeichenfolge.Length-1) continue;

					negativeingabe = true;
					i++;
				}
				else 
					negativeingabe = false;

				// Anfang bis Leerzeichenende extrahieren
				if(suchzeichenfolge[i]=='"')
				{
					i++;

					for(; i+l<suchzeichenfolge.Length && suchzeichenfolge[i+l]!='"'; l++)
						;

					maskiert = true;
				}
				else
				{
					while(i+l<suchzeichenfolge.Length && suchzeichenfolge[i+l]!=' ')
						l++;

					maskiert = false;
				}
					

				if(!maskiert)
				{
					// This runs after the escaping, so a typed % or _ stays literal while * and ?
					// become the LIKE wildcards % and _.
					suchzeichenfolge = suchzeichenfolge.Replace('*', '%');
					suchzeichenfolge = suchzeichenfolge.Replace('?', '_');
				}

				// extrahieren
				eingabe = suchzeichenfolge.Substring(i, l);
					
				if(eingabe.Length==0) 
					continue;

				if(negativeingabe)
					NegativeWörter.Add(eingabe);
				else 
					Wörter.Add(eingabe);

				// This leaves i on the closing space or quote, which the loop increment skips.
				i+=l;
			}

			if(Wörter.Count==0 && NegativeWörter.Count==0)
				return DefaultReturn;

			result="";

			// The result has the shape (positive groups)and not(negative groups). Negative words
			// are always joined by OR, so any one of them excludes the row.
			if(NegativeWörter.Count!=0 && Wörter.Count!=0) result+="(";
			result+=GetSuchString(suchfelder, Wörter, undverknüpfung);
			if(NegativeWörter.Count!=0 && Wörter.Count!=0) result+=")and";
			if(NegativeWörter.Count!=0) result+=" not("+GetSuchString(suchfelder, NegativeWörter, false)+")";

			return result;
		}
	}
}

/*
 * Runs SQL script files statement by statement against a database connection, either to create a
 * new database or to update an existing one. Start_Create first checks that the database named by
 * $DATABASE1$ does not yet exist on MySQL. It then, like Start_Update, passes the file list to
 * Parser, which hands each file to Parser2. Parser2 collects characters into sb, drops comments,
 * tracks string literals, and lets Add_Phrase move sb into sbSQL, handling $...$ markers, before
 * it runs the statement at each semicolon. The field sql_err carries the outcome between these
 * methods, and errors are shown in Abort/Retry/Ignore boxes.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;

using DatabaseLibrary;
using UpdateLibrary;
using CallaTia;
using Benutzerverwaltung;

namespace Mandanten
{
	public class Generator
	{
		#region Variablen und Deklarationen
		/// <summary>
		/// Outcome code shared by all methods: 0 success, 1 after $EXIT_SCRIPT$, -1 parse or
		/// execution error, -2 to -4 from CheckDB, -6 for a missing file.
		/// </summary>
		public int sql_err;
		/// <summary>
		/// Denominator for progress percentages; OnProgress compares line_count against it.
		/// </summary>
		public int max_lines = 61000;
		/// <summary>
		/// Return value of the last non-SELECT statement run by Parser2.
		/// </summary>
		public int res;
		/// <summary>
		/// Lines read so far; nothing in this class resets it, so it accumulates across files and
		/// runs.
		/// </summary>
		public int line_count;

		private DB_Connection dbConn;
		/// <summary>
		/// Current phrase: the text since the last flush, either one quoted literal or the code
		/// between literals.
		/// </summary>
		private StringBuilder sb = new StringBuilder(100);
		/// <summary>
		/// Statement under construction; Add_Phrase appends phrases here and Parser2 executes it at
		/// a semicolon.
		/// </summary>
		private StringBuilder sbSQL = new StringBuilder(100);
		/// <summary>
		/// Quote character that opened the current literal; bText is true while inside it.
		/// </summary>
		private char txtChr;
		private bool bText;
		/// <summary>
		/// Set by $VAR_ON$ and cleared by $VAR_OFF$; neither Parser2 nor the Start methods reset
		/// it, so it carries into later files.
		/// </summary>
		private bool bVarScan;
		/// <summary>
		/// Progress threshold in percent; it rises by 2 for each raised event.
		/// </summary>
		private int last_percent;
		/// <summary>
		/// Value passed to Parsing before each file; a $DLL_n$ marker sets it.
		/// </summary>
		private int parser_cnt;
		/// <summary>
		/// Variable map from the caller: in scanned phrases its keys are replaced by their values,
		/// and $DATABASE1$ names the database for CheckDB.
		/// </summary>
		private SortedList prv_sl;
		/// <summary>
		/// Static flag, set when the user picks Abort after a failed statement; nothing here clears
		/// it.
		/// </summary>
		public static bool Abort;
		#endregion

		#region Konstruktoren ...
		/// <summary>
		/// When a user is logged in, that user's role is checked for the create right before the
		/// connection is stored; without a current user no check is made.
		/// </summary>
		public Generator(DB_Connection DbConnection)
		{
			if (User.Current != null)
				User.Current.RolePermissionEx("43", RoleAccess.CreateX); 
			
			sql_err = 0;
			dbConn = DbConnection;
		}
		#endregion

		#region methoden
		/// <summary>
		/// Resets the per-run state, then runs the scripts only if CheckDB left sql_err at 0.
		/// Returns CheckDB's negative code or Parser's result.
		/// </summary>
		public int Start_Create(SortedList sl, string[] cleanup_files, string[] files) 
		{
			sql_err = 0;
			prv_sl = sl;
			last_percent = 2;
			parser_cnt = 0;
			
			CheckDB();
			if (sql_err == 0)
			{
				Parser(cleanup_files, files);
				switch (sql_err) 
				{
					case 0 :					// gesund
								break;
					case 1 :					// Exit
								break;
					default :					// Fehler...
						DB_TYPE tt = dbConn.getDB_Type;
						break;
				}
				// Switches the connection back to the logged-in user's database, whatever the
				// scripts selected with USE; backticks in the name are doubled so it stays one
				// quoted identifier.
				if (User.Current != null)
					dbConn.nonquery("USE `" + (User.Current.Datenbankverbindung.Database ?? "").Replace("`", "``") + "`");
			}

			return sql_err;                     
		}

		/// <summary>
		/// Same as Start_Create without the CheckDB step, so the scripts run against whatever
		/// database the connection or the scripts select.
		/// </summary>
		public int Start_Update(SortedList sl, string[] cleanup_files, string[] files) 
		{
			sql_err = 0;
			prv_sl = sl;
			last_percent = 2;
			parser_cnt = 0;
			
			Parser(cleanup_files, files);
			if (User.Current != null)
				dbConn.nonquery("USE `" + (User.Current.Datenbankverbindung.Database ?? "").Replace("`", "``") + "`");

			return sql_err;                     
		}

		/// <summary>
		/// First raises Progress with non-null args, which OnProgress passes on regardless of the
		/// percentage. Messages over 1000 characters are cut to the first 1000; with a filename,
		/// the file and the current line_count are appended.
		/// </summary>
		private DialogResult ShowMessageBox(string msg, string filename)
		{
			OnProgress(new System.EventArgs());

			string s;
			if (msg.Length > 1000) 
			{
				s = msg.Remove(1000, msg.Length -1000);
			}
			else
			{
				s = msg;
			}
			if (filename != null)
			{
				s += "\r\n\r\nDatei: " + filename + "\r\nZeile: " + line_count.ToString();
			}
			return MessageBox.Show(s, Fenvito.Globalization.Sprachtools.Translate(" Fehler"), MessageBoxButtons.AbortRetryIgnore);
		}

		/// <summary>
		/// Moves sb into sbSQL and clears sb. Markers are processed only with bScan and more than
		/// two characters. Returns true only for $EXIT_SCRIPT$, setting sql_err to 1 and leaving sb
		/// unflushed.
		/// </summary>
		private bool Add_Phrase(bool bScan)
		{
			if (sb.Length > 0)
			{
				if (bScan && sb.Length > 2) 
				{
					int i, j;

					string s =  sb.ToString();
					bool bNoVars = false;

					// Only the first '$' and the next one are examined; without such a pair
					// enclosing at least one character, the phrase counts as marker-free and is
					// appended unchanged. $VAR_ON$ and $VAR_OFF$ are stripped and the loop
					// repeats.
					while(true) 
					{
						i = s.IndexOf('$');
						if ((i > -1) && (i < s.Length -1))
						{
							j = s.IndexOf('$', i+1) - i;
							if (j > 1) 
							{
								if (s.IndexOf("$VAR_ON$") != -1) 
								{
									s = s.Replace("$VAR_ON$", "");
									bVarScan = true;
								}
								else if (s.IndexOf("$VAR_OFF$") != -1) 
								{
									s = s.Replace("$VAR_OFF$", "");
									bVarScan = false;
								}
								else
									break;
							}
							else
							{
								bNoVars = true;
								break;
							}
						}
						else
						{
							bNoVars = true;
							break;
						}
					} 

					if (!bNoVars)
					{
						if (s.IndexOf("$EXIT_SCRIPT$") != -1)
						{
							sql_err = 1;
							return true;
						}
						// $DLL_n$ takes one digit at j+5 followed by '$'; for example "$DLL_3$"
						// sets parser_cnt to 3, and the whole phrase is dropped rather than
						// executed.
						if (s.IndexOf("$DLL_") != -1) 
						{
							j = s.IndexOf("$DLL_");
							if (s[j+6] == '$') 
							{
								parser_cnt = int.Parse(s[j+5].ToString());
								sb.Length = 0;
								return false;
							}
						}


						// Each key of prv_sl is replaced by its value; with $DATABASE1$ mapped to
						// kunde, "CREATE DATABASE $DATABASE1$" becomes "CREATE DATABASE kunde".
						// Quoted literals never get here, because they are flushed with bScan
						// false.
						if (bVarScan) 
						{
							foreach (DictionaryEntry de in prv_sl)
							{
								string key = de.Key.ToString();
								if (s.IndexOf(key) > -1)
								{
									s = s.Replace(key, de.Value.ToString());
								}
							}
						}
					}

					sbSQL.Append(s);
					sb.Length = 0;
					return false;
				}
				else
				{
					sbSQL.Append(sb);
					sb.Length = 0;
				}
			}

			return false;
		}

		/// <summary>
		/// Parses and executes one file read as Windows-1252, returning 0, 1 for $EXIT_SCRIPT$, or
		/// -1 after an error shown to the user. Statements may span lines, which are joined with a
		/// space, and several may share a line. Text after the last semicolon in the file is not
		/// executed.
		/// </summary>
		private int Parser2(string filename)
		{
			bool bSemicolon		= false;
			bool bMulticomment	= false;

			char ch		= '\0';
			char prev	= '\0';
			string strStringChars = "'\"";
			string str	   = "";
			string next	   = "";
			string strm	   = "";

			StreamReader f = null;
			sql_err = 0;
			sb.Length = 0;
			sbSQL.Length = 0;
			bText = false;
			try 
			{
				f = new StreamReader(filename, System.Text.Encoding.GetEncoding(1252));
				str = f.ReadLine();
				if (str != null)
				{
					line_count += 1;
					OnProgress(null);
				}
				while ((str != null) && (sql_err == 0))
				{
					// iLenCnt is decremented at the top of each pass, so it equals str.Length - i:
					// above 1 means a next character exists, above 2 a second one.
					int iLenCnt = str.Length +1;
					for (int i = 0; i < str.Length; i++) 
					{
						iLenCnt -- ;
						ch = str[i];
						// A backslash and the character after it are copied as a pair (except
						// inside a comment), so an escaped quote does not end a literal. A
						// backslash as the last character of a line is an error, even inside a
						// comment.
						if (ch == '\\') 
						{
							if (iLenCnt > 1) 
							{
								if (!bMulticomment) 
								{
									sb.Append(ch);
									sb.Append(str[i+1]);
								}
								prev = '\0';
								iLenCnt -- ;
								i ++ ;
							}
							else 
							{
								string s = "Fehlerhafte Escape-Sequenz: ";
								s += sbSQL.ToString() + sb.ToString() + ch;
								ShowMessageBox(s, filename);
								sql_err = -1;
								break;
							}
						}
						else 
						{
							// Multicomment 1-3		(3 sollte hier so nie auftreten)
							if (!bText) 
							{
								if (ch == '/') 
								{
									if (bMulticomment) 
									{
										if ((i > 0) && (str[i-1] == '*')) 
										{
											bMulticomment = false;
											prev ='\0';
											continue;
										}
									}
									else 
									{
										if (iLenCnt > 1) 
										{		
											if (str[i+1] == '*') 
											{
												if (iLenCnt > 2)
												{
													if (str[i+2] == '!')
													{
														sb.Append("/*!");
														bMulticomment = false;
														iLenCnt -= 2;
														i += 2;
														continue;
													}
												}
												bMulticomment = true;
												iLenCnt -- ;
												i ++ ;
												continue;
											}
										}
									}
								}
							}
							// Multicomment 2-3		
							if (!bMulticomment) 
							{
								// Both quote types delimit literals. Inside one, a doubled quote
								// is copied as an escape and the other quote type is plain text.
								// The matching quote closes the literal and flushes it unscanned
								// with Add_Phrase(false).
								if (strStringChars.IndexOf(ch) > -1) 
								{
									if (bText) 
									{
										if (iLenCnt > 1) 
										{
											if (str[i+1] == ch) 
											{
												sb.Append(ch);
												sb.Append(ch);
												iLenCnt -- ;
												i ++ ;
											}
											else 
											{
												if (ch != txtChr) 
												{
													sb.Append(ch);
												}
												else 
												{
													if (txtChr == ch) 
													{
														bText = false;
														txtChr = '\0';
													}

													sb.Append(ch);

													if (!bText) 
														Add_Phrase(false);
												}
											}
										}
										else 
										{
											if (ch != txtChr) 
											{
												sb.Append(ch);
											}
											else 
											{
												if (txtChr == ch) 
												{
													bText = false;
													txtChr = '\0';
												}

												sb.Append(ch);

												if (!bText) 
													Add_Phrase(false);
											}
										}
									}
									else 
									{
										// At an opening quote, the code before it is flushed with
										// scanning first; a true result means $EXIT_SCRIPT$ and
										// stops the line.
										txtChr = ch;
										if (Add_Phrase(true))
											break;
										bText = true;
										sb.Append(ch);
									}
									prev = '\0';
								}
								else 
								{
									if (bText) 
									{
										sb.Append(ch);
										prev = '\0';
									}
									else 
									{
										// A line comment starts at '#', or at "--" followed by a
										// space, another '-' or the end of the line; "--x" stays
										// SQL. The rest of the line is dropped.
										if ((ch =='#') 
											|| (ch =='-' 
											&& ((iLenCnt ==2 
											&& str[i+1] =='-') 
											|| (iLenCnt >2 
											&& ((str.Substring(i, 3) =="---") 
											|| (str.Substring(i, 3) =="-- ")))))) 
										{
											next = "";
											break;
										}
										else 
										{
											// The remainder of the line goes to next, and the scan
											// stops so the statement runs before that remainder is
											// parsed.
											if ((ch == ';') && (bText == false)) 
											{
												if ((i+1) < str.Length) 
												{
													next = str.Substring(i+1);
												}
												else 
												{
													next = "";
												}
												bSemicolon = true;
												prev = ch;
												break;
											}
											else 
											{
												// Runs of spaces outside literals shrink to one;
												// prev holds the last kept character.
												if (ch != ' ' || prev != ' ') 
												{
													sb.Append(ch);
													prev = ch;
												}
											}
										}
									}
								}
							}
						}
						if (sql_err != 0)
							break;
					} 
					if (sql_err == 0) 
					{
						// Without a semicolon, the next line is joined on; if the line ended
						// inside a literal, the string is reported as broken across lines.
						if (!bSemicolon) 
						{
							if (next == "") 
							{
								if (!bText || bMulticomment) 
								{
									if ((str = f.ReadLine()) == null) 
										break;
									if (prev != ';')
									{
										str = ' ' + str;
									}
									line_count += 1;
									OnProgress(null);
									continue;
								}
							}

							f.Close();
							string s = "Zeilenumbruch in einem String: ";
							s += sbSQL.ToString() + sb.ToString();
							ShowMessageBox(s, filename);
							sql_err = -1;
							break;
						}
						else 
						{
							if (bText || bMulticomment) 
							{
								string s;
								f.Close();
								if (bMulticomment) 
								{
									s = "Kommentar (/*..*/) unvollständig: ";
								}	
								else 
								{
									s = "Zeilenumbruch in einem String";
								}
								s += sbSQL.ToString() + sb.ToString();
								ShowMessageBox(s, filename);
								sql_err = -1;
								break;
							}
							else 
							{
								// Flushes the last phrase with marker scanning, then executes the
								// trimmed statement; empty statements, such as the gap in ";;",
								// are skipped.
								if (Add_Phrase(true))
									break;

								strm = sbSQL.ToString().Trim();
								bSemicolon = false;
								sbSQL.Length = 0;
								sb.Length = 0;
								if (strm != "") 
								{	
									DialogResult rr;
									// Retry repeats the same statement, Ignore moves on to the
									// next one, and Abort sets the static Abort flag and ends the
									// file with -1. On success rr stays Ignore and the loop exits.
									do 
									{
										rr = DialogResult.Ignore;
										try 
										{
											dbConn.EnableExceptions();
											// Statements starting with SELECT in any case go
											// through getResultReader, all others through
											// nonquery.
											if (strm.Length >= 6 && strm.Substring(0, 6).ToUpper() == "SELECT")
											{
												dbConn.getResultReader(strm); 
											}
											else
											{
												res = dbConn.nonquery(strm); 
											}
										}
										catch (System.Exception ex) 
										{
											// The message holds the time, the exception text, the
											// statement and the foreign-key section from
											// InnoDB_Status.
											str = "Aktueller Zeitstempel: " + System.DateTime.Now.ToString() + "\r\r" + ex.Message + "\r\r" + strm + "\r\r**********************************\r\r" + InnoDB_Status(dbConn) + "\r\rHinweis: Der vollständige InnoDB-Status wurde im TEMP-Ordner gespeichert.";

											rr = ShowMessageBox(str, filename);
											if (rr == DialogResult.Abort) 
											{
												Abort = true;
												sql_err = -1;
												break;
											}	
										}

										if (rr == DialogResult.Retry) 
											continue;
										break;
									}
									while (true);

									if (sql_err != 0)
										break;

									sb.Length = 0;
									if (next != "") 
									{
										str = next;
										next = "";
										continue;
									}
								}
								if (next != "") 
								{
									str = next;
									next = "";
									continue;
								}
								if (next == "") 
								{
									if (!bText || bMulticomment) 
									{
										if ((str = f.ReadLine()) == null) 
											break;
										if (prev != ' ') 
										{
											str = ' ' + str;
										}
										line_count += 1;
										OnProgress(null);
										continue;
									}
								}
								string s;
								if (bMulticomment) 
								{
									s = "Kommentar (/*..*/) unvollständig: ";
								}	
								else 
								{
									s = "Zeilenumbruch in einem String";
								}

								s += next;
								ShowMessageBox(s, filename);
								sql_err = -1;
								break;
							}
						}
					}
				}
			}	
			finally 
			{
				Console.WriteLine("The end of the stream has been reached.");
				if (f != null) 
				{
					f.Close();
				}
			}
			return sql_err;
		}

		/// <summary>
		/// Reads SHOW INNODB STATUS, keeps the Status column of the first row, and returns only the
		/// lines from "LATEST FOREIGN KEY ERROR" up to the "TRANSACTIONS" header. The last 14
		/// collected characters are removed and trailing spaces and line breaks trimmed. The full
		/// text goes to Innodb_Status.txt in the temp folder. Without that section, or after an
		/// error shown in a box, the result is empty or partial.
		/// </summary>
		public static string InnoDB_Status(DB_Connection dbc)
		{
			StringBuilder sb = new StringBuilder(5000);
			try 
			{
				string strInno = "";

				using (DataReaderEx drr = dbc.getResultReaderEx("SHOW INNODB STATUS"))
				{	
					while (drr.Read()) 
					{
						strInno =  drr.GetString("Status");
						break;
					}
				}

				StringReader sr = new StringReader(strInno);
				{
					string str;

					bool bErrorFound = false;
					while ((str = sr.ReadLine()) != null) 
					{
						if (str == "LATEST FOREIGN KEY ERROR")
						{
							bErrorFound = true;
						}
						else if (str == "TRANSACTIONS") 
						{
							if (bErrorFound && sb.Length > 14) 
							{
								sb.Length = sb.Length -14;
							}
							break;
						}
						if (bErrorFound)
						{
							sb.Append(str);
							sb.Append("\r\n");
						}
					}

					{
						StreamWriter sw = new StreamWriter(Path.GetTempPath() +"Innodb_Status.txt");
						sw.Write(strInno);
						sw.Close();
					}
				}
			}
			catch (System.Exception ex) 
			{
				MessageBox.Show(Fenvito.Globalization.Sprachtools.Translate("Fehler bei 'InnoDB_Status'\r{0}", new object[] {ex.Message}));
			}
			return sb.ToString().TrimEnd(new char [] {' ', '\r', '\n'});
		}

		/// <summary>
		/// Sets sql_err to -2 when $DATABASE1$ is missing or empty, to -4 for any database type but
		/// MySQL, and to -3 when SHOW DATABASES matches the lower-cased name; each case shows a
		/// message.
		/// </summary>
		private void CheckDB()
		{
			string str_dbn = "";
			if (prv_sl.Count > 0 && prv_sl.ContainsKey("$DATABASE1$")) 
			{
				str_dbn = prv_sl["$DATABASE1$"].ToString();
			}

			if (str_dbn == "") 
			{
				sql_err = -2;
				ShowMessageBox("Die Variable $DATABASE1$ wurde nicht deklariert.", null);
				return;
			}
	
			if (dbConn.getDB_Type == DB_TYPE.MYSQL) 
			{
				// Backslashes and single quotes are doubled so the name stays one string literal.
				if (dbConn.gettext("SHOW DATABASES LIKE '" + str_dbn.ToLower().Replace("\\", "\\\\").Replace("'", "''") + "'" ) != null) 
				{
					sql_err = -3;
					ShowMessageBox("Es existiert bereits eine Datenbank unter diesem Namen.", null);
					return;
				}
			} 
			else 
			{
				sql_err = -4;
				ShowMessageBox("Dieser Datenbanktyp wird noch nicht unterstützt.", null);
				return;
			}
		}
		#endregion

		#region SuperOnEventsWithEventArgs

		public event ParserEventHandler Parsing;
		public event System.EventHandler Progress;
		
		private void OnParsing(ParserEventArgs e)
		{
			if (Parsing != null)
				Parsing(this, e);
		}

		/// <summary>
		/// Non-null args raise Progress at once. With null args the percentage is
		/// line_count*100/max_lines; for example, 1830 of 61000 lines gives 3, which is above the
		/// starting threshold of 2, so one event fires and the threshold becomes 4. The threshold
		/// rises by 2 per event, not to the new value.
		/// </summary>
		public virtual void OnProgress(System.EventArgs e)
		{
			if (Progress != null) 
			{
				if (e != null) 
				{
					Progress(null, e);
					return;
				}
				if (max_lines != 0) 
				{
					int i = (line_count * 100) / max_lines;
					if (i > last_percent && i <= 100) 
					{
						last_percent += 2;
						Progress(null, e);
					}
				
					Trace.WriteLine(line_count.ToString() + " / " + max_lines.ToString() + " / " + i + " / " + last_percent, "Progress B");
				}
			}
		}
		#endregion

		/// <summary>
		/// Raises Parsing with 0, then with the current parser_cnt before Parser2 runs each file.
		/// Stops at the first missing file (-6) or negative result; 1 from $EXIT_SCRIPT$ is not
		/// negative, so the next file still runs and its result replaces it.
		/// </summary>
		private void Parser(string[] cleanup_files, string[] files)
		{
			OnParsing(new ParserEventArgs(0));

			string filename;
			for (int i = 0; i < files.Length; i++)
			{
				filename = files[i];
				if (!File.Exists(filename))
				{
					sql_err = -6;
					ShowMessageBox("Die Datei " + filename + " konnte nicht gefunden werden.", null);
					break;
				}

				OnParsing(new ParserEventArgs(this.parser_cnt));

				sql_err = Parser2(filename);
				if (sql_err < 0)
					break;
			}

			// After a failure, the cleanup files run in order, stopping at a missing file or a
			// nonzero result, and the original code is restored, so a cleanup failure is not
			// returned. Otherwise Parsing is raised with 6.
			if (sql_err < 0)
			{
				int i2 = sql_err;
				for (int j = 0; j < cleanup_files.Length; j++)
				{
					filename = cleanup_files[j];
					if (!File.Exists(filename))
					{
						sql_err = -6;
						ShowMessageBox("Die Datei " + filename + " konnte nicht gefunden werden.", null);
						break;
					}
					if (Parser2(filename) != 0)
						break;
				}

				sql_err = i2;
			}
			else
			{
				OnParsing(new ParserEventArgs(6));
			}
		}
	}
}

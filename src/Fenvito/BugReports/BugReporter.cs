using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Data.Odbc;
using Benutzerverwaltung;
using WindowsControlLibrary.Benutzerverwaltung;
using DatabaseLibrary;
using System.Text;
using System.Drawing.Imaging;
using System.Drawing;
using DatabaseLibrary.Base;
using Fenvito.Mailing;
using CallaTia;

namespace Fenvito.BugReports
{
	/// <summary>
	/// Fehlermelder von FENVITO
	/// </summary>
	public class BugReporter
	{
		#region Enums, Structs, Declarations

		/// <summary>
		/// Sequential layout keeps the fields in declared order, so GlobalMemoryStatus can fill
		/// this struct through the reference parameter.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct MEMORYSTATUS
		{
			public UInt32 dwLength;
			public UInt32 dwMemoryLoad;
			public UInt32 dwTotalPhys;
			public UInt32 dwAvailPhys;
			public UInt32 dwTotalPageFile;
			public UInt32 dwAvailPageFile;
			public UInt32 dwTotalVirtual;
			public UInt32 dwAvailVirtual;
		}

		/// <summary>
		/// Called only from CreateBody, with a freshly initialized buffer; only the two
		/// physical-memory fields are read afterwards.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("KERNEL32.DLL")]
		private static extern void GlobalMemoryStatus(ref BugReporter.MEMORYSTATUS buf);
		#endregion

		#region Properties

		private string dateianhang;
		private ReportTyp reportTyp;
		private string kurzBeschreibung;
		private string beschreibung;
		/// <summary>
		/// Holds the temp path of the desktop capture, or stays null when the capture returned null
		/// or threw; Senden appends it to the attachment list.
		/// </summary>
		private string screenshot;
		
		public ReportTyp ReportTyp
		{
			get{return reportTyp;}
			set{reportTyp=value;}
		}

		public string Priority
		{
			get{return priority;}
			set{priority=value;}
		}
		

		public string KurzBeschreibung
		{
			get{return kurzBeschreibung;}
			set{kurzBeschreibung = value;}
		}

		public string Beschreibung
		{
			get{return beschreibung;}
			set{beschreibung = value;}
		}

		public string Dateianhang
		{
			get{return dateianhang;}
			set{dateianhang=value;}
		}
		#endregion

		/// <summary>
		/// Built once in the constructor; Priority, ReportTyp or KurzBeschreibung set later show in
		/// Senden's subject but not in this text.
		/// </summary>
		private string body="";
		/// <summary>
		/// Accumulates across AddException calls, so two calls give two exception sections in call
		/// order.
		/// </summary>
		private string exceptionInfo="";
		private string priority="";

		/// <summary>
		/// Appended verbatim to the body, between the process section and the program information.
		/// </summary>
		private string handleDiagnose="";

		/// <summary>
		/// Erstellt ein neues BugReporter-Objekt
		/// </summary>
		public BugReporter(string HandleDiagnose)
		{
            // A null or empty argument falls back to the handle counter from HC_Support.
            if (String.IsNullOrEmpty(HandleDiagnose))
            {
                handleDiagnose = WindowsControlLibrary.Misc.HC_Support.GetUserHandleCounter();
            }
            else
            {
                handleDiagnose = HandleDiagnose;
            }

			// The file name is fixed, so each report overwrites the previous capture in the temp
			// folder.
			string tempFile=Path.Combine(Path.GetTempPath(),"screenshot.png");
			// Capture errors are swallowed so the report can still be built without a screenshot.
			try
			{
				Bitmap bmp=CaptureScreen.ScreenCapturer.GetDesktopImage();
				if(bmp!=null)
				{
					using(FileStream fs=File.Create(tempFile))
					{
						bmp.Save(fs,ImageFormat.Png);
					}
					this.screenshot=tempFile;
				}
			}
			catch{}
			

			// A failure while collecting body data yields a one-line marker with the message
			// instead of an exception out of the constructor.
			try
			{
				body=CreateBody();
			}
			catch(Exception ex)
			{
				body="<<Int. Fehler: "+ex.Message+">>";
			}
		}

		private string CreateBody()
		{
			// u and dbCon stay null when no user is current or the user has no connection; later
			// sections test them to skip user and database details.
			User u=User.Current;
			DB_Connection dbCon=null;

			if(u!=null && u.Datenbankverbindung!=null)
			{
				dbCon=u.Datenbankverbindung;
			}

			StringBuilder body=new StringBuilder();
			// Runs from the constructor, so these lines show the values at that point: an empty
			// priority, the enum's default and an empty short description.
			body.AppendFormat("Priority: {0}\r\n",this.Priority);
			body.AppendFormat("Reporttyp: {0}\r\n",this.ReportTyp.ToString());
			body.AppendFormat("Kurzbeschr.: {0}\r\n\r\n",this.KurzBeschreibung);
			body.Append("Systeminformation:\r\n");

			string osname=OSDetect.OSName;
			body.AppendFormat("  Betriebssystem: {0} ( {1} )\r\n",osname,Environment.OSVersion);
			body.AppendFormat("  Anzahl CPUs: {0}\r\n",Environment.ProcessorCount);
			
			try
			{
				MEMORYSTATUS buf = new MEMORYSTATUS();
				GlobalMemoryStatus(ref buf);
				body.AppendFormat("  Realer Speicher (insg.): {0:N0}\r\n",buf.dwTotalPhys);
				body.AppendFormat("  Realer Speicher (frei): {0:N0}\r\n",buf.dwAvailPhys);
			}
			catch{}
			
			body.AppendFormat("  .NET Runtime: {0}\r\n",(Environment.Version));
			body.AppendFormat("  Computer: {0}\r\n",Environment.MachineName);
			body.AppendFormat("  Benutzer: {0}\r\n",Environment.UserName);
			
			
			
			
			if(dbCon==null)
			{
				body.AppendFormat("  Datum/Uhrzeit: {0} ({1})\r\n\r\n",DateTime.Now.ToString(),"Lokal");
			}
			else
			{
				// With a connection, the timestamp comes from GetDateTime and is labelled Server
				// or Lokal according to ServerZeitVerwenden.
				body.AppendFormat("  Datum/Uhrzeit: {0} ({1})\r\n\r\n",dbCon.GetDateTime().ToString(),(dbCon.ServerZeitVerwenden?"Server":"Lokal"));
			}

			body.Append("Prozessinformation:\r\n");
			// Any failure reading process data skips the rest of this section, including the
			// Laufzeit line.
			try
			{
				System.Diagnostics.Process p=System.Diagnostics.Process.GetCurrentProcess();
				TimeSpan ts=DateTime.Now.Subtract(p.StartTime);
				// Rebuilds the span from whole seconds, e.g. 3725.6 s rounds to 3726 s and prints
				// as 01:02:06.
				ts=new TimeSpan(0,0,Convert.ToInt32(ts.TotalSeconds));
				body.AppendFormat("  Handles: {0:N0}\r\n",p.HandleCount);
				body.AppendFormat("  WorkingSet: {0:N0}\r\n",p.WorkingSet64);
				body.AppendFormat("  PrivateMemorySize: {0:N0}\r\n",p.PrivateMemorySize64);
				body.AppendFormat("  PagedMemorySize: {0:N0}\r\n",p.PagedMemorySize64);
				body.AppendFormat("  PeakPagedMemorySize: {0:N0}\r\n",p.PeakPagedMemorySize64);
				body.AppendFormat("  VirtualMemorySize: {0:N0}\r\n",p.VirtualMemorySize64);
				body.AppendFormat("  PeakVirtualMemorySize: {0:N0}\r\n",p.PeakVirtualMemorySize64);
				body.AppendFormat("  PagedSystemMemorySize: {0:N0}\r\n",p.PagedSystemMemorySize64);
				body.AppendFormat("  NonpagedSystemMemorySize: {0:N0}\r\n",p.NonpagedSystemMemorySize64);

				if(SystemInformation.TerminalServerSession)
				{
					body.AppendFormat("  Terminalserver SessionID: {0:N0}\r\n",p.SessionId);
				}

				body.AppendFormat("  Laufzeit: {0}\r\n\r\n",ts.ToString());
			}
			catch {}




			body.Append(handleDiagnose);



			body.Append("Information über FENVITO Avenue:\r\n");
			
			Version v=Assembly.GetExecutingAssembly().GetName().Version;
			body.AppendFormat("  Version: {0}.{1}.{2:D2}.{3:D2}\r\n",v.Major,v.Minor,v.Build,v.Revision);
			try
			{
				// If a license lookup throws, the remaining license lines are left out.
				body.AppendFormat("  Lizenz: {0}\r\n",Lizenzen.LizenzNr);
				body.AppendFormat("  StationKey: {0}\r\n",Lizenzen.StationKey);
			}
			catch {}

			if(u!=null)
			{
				// The Mandant line needs only a user; the user, database and connection lines also
				// need a connection.
				body.AppendFormat("  Mandant: {0} {1}\r\n",u.Mandant.Firma1,u.Mandant.Firma2);		

				if(dbCon!=null)
				{
					body.AppendFormat("  Benutzer: {0} ({1}, E-Mail: {2})\r\n",u.VollName,u.Username,User.Current.Mail);
					body.AppendFormat("  Datenbank: {0}\r\n",dbCon.Database);
					body.AppendFormat("  Datenbanktyp: {0}\r\n",dbCon.getDB_Type.ToString());
					body.AppendFormat("  Server Version: {0}\r\n",dbCon.ServerInfo);
					body.AppendFormat("  Client Version: {0}\r\n",dbCon.ClientInfo);
					body.AppendFormat("  Transactionlevel: {0}\r\n",dbCon.TransactionLevel);
					// The connection string passes through Conv_Confidential_Msg before it is
					// written.
					body.AppendFormat("  Connectionstring: {0}\r\n",u.Conv_Confidential_Msg(dbCon.ConnectionString));
				}
			}
			
			body.Append("\r\n");
			
			// offene Fenster
			if(WindowsControlLibrary.FenvitoBaseForm.MainWindow!=null)
			{
				body.Append("Offene Fenster:\r\n");
				// Only MDI children of the main window are listed, one type/name/title line each.
				foreach(Form f in WindowsControlLibrary.FenvitoBaseForm.MainWindow.MdiChildren)
				{
                    body.AppendFormat("Typ: {0} Name: {1} Titel: {2}\r\n", f.GetType().FullName, f.Name, f.Text);
					
					WindowsControlLibrary.FenvitoBaseForm zForm=f as WindowsControlLibrary.FenvitoBaseForm;
					if(zForm!=null)
					{
						try
						{
							// For base forms, the record's ID, Modified and IsNew follow on one
							// line, plus Editiermodus when it is lockable; any error is replaced
							// by a fixed note, and the line is still ended.
							DatabaseLibrary.Base.IDatensatz ds= zForm.GetDatensatz();

							if(ds!=null)
							{
								body.AppendFormat("ID: {0} Modified: {1} IsNew: {2} ",((DatabaseLibrary.IDatabaseRow)ds).ID, ds.Modified,ds.IsNew);
							}

							DatabaseLibrary.Base.ILockableDatensatz lds=ds as DatabaseLibrary.Base.ILockableDatensatz;
							if(lds!=null)
							{
								body.AppendFormat("Editiermodus: {0}",lds.Editiermodus);
							}
						}
						catch(Exception )
						{
							body.Append("Fehler beim Auslesen der FenvitoBaseForm Informationen");
						}

						body.Append("\r\n");
					}			
				}
			}


			return body.ToString();
		}

		public void AddException(Exception e, string sql)
		{
			// Overwrites KurzBeschreibung with the outermost exception's message; a non-empty SQL
			// text is placed before the exception chain.
			this.KurzBeschreibung=e.Message;

			if(sql!=null && sql!="")
			{
				exceptionInfo+="SQL:\r\n\r\n"+sql;
				exceptionInfo+="\r\n\r\n";
			}

			exceptionInfo+=GetExceptionInfo(e);
		}

		/// <summary>
		/// Walks the InnerException chain from the outermost exception inward, separating levels
		/// with an InnerException header; a null input returns an empty string.
		/// </summary>
		public static string GetExceptionInfo(Exception e)
		{
			string exInfo="";
			while(e!=null)
			{
				exInfo+=GetInnerExceptionInfo(e);
				e=e.InnerException;
				
				if(e!=null)
				{
					exInfo+="\r\nInnerException:\r\n";
				}
			}
			return exInfo;
		}

		/// <summary>
		/// Writes type name, message, source and stack trace; for ODBC exceptions, each entry of
		/// Errors follows, numbered from zero.
		/// </summary>
		private static string GetInnerExceptionInfo(Exception e)
		{
			string exInfo="";

			exInfo+=e.GetType().Name+"\r\n";	
			exInfo+=e.Message+"\r\n";
			exInfo+="in "+e.Source+"\r\n\r\n";
			exInfo+=e.StackTrace;

			if(e is OdbcException)
			{
				exInfo+="\r\n\r\n";
				OdbcException ex=(OdbcException)e;
				for(int i=0;i<ex.Errors.Count;i++)
				{
					exInfo+="Index #" + i + "\r\n" +
						"Message: " + ex.Errors[i].Message + "\r\n" +
						"Native: " + ex.Errors[i].NativeError.ToString() + "\r\n" +
						"Source: " + ex.Errors[i].Source + "\r\n" +
						"SQL: " + ex.Errors[i].SQLState + "\r\n";
				}
			}
			return exInfo;
		}

		/// <summary>
		/// Mirrors letters and digits within their range as first+last−code, e.g. 'b' (98) becomes
		/// 97+122−98 = 121, 'y'. The pairs @ and /, . and ^, &lt; and ;, &gt; and $, and space and
		/// &amp; are swapped, and other characters pass through unchanged. Applying it twice
		/// returns the input.
		/// </summary>
		private static string Wurschdel(string email) 
		{
			StringBuilder sb=new StringBuilder();
			
			foreach(char c in email)
			{
				if(c>='A' && c<='Z')
				{
					sb.Append(Convert.ToChar(-Convert.ToByte(c) + 65 + 90));
				}
				else if(c>='a' && c<='z')
				{
					sb.Append(Convert.ToChar(-Convert.ToByte(c) + 97 + 122));
				}
				else if(c>='0' && c<='9')
				{
					sb.Append(Convert.ToChar(-Convert.ToByte(c) + 48 + 57));
				}
				else if(c=='@')
				{
					sb.Append('/');
				}
				else if(c=='/')
				{
					sb.Append('@');
				}
				else if(c=='.')
				{
					sb.Append('^');
				}
				else if(c=='^')
				{
					sb.Append('.');
				}
				else if(c=='<')
				{
					sb.Append(';');
				}
				else if(c==';')
				{
					sb.Append('<');
				}
				else if(c=='>')
				{
					sb.Append('$');
				}
				else if(c=='$')
				{
					sb.Append('>');
				}
				else if(c==' ')
				{
					sb.Append('&');
				}
				else if(c=='&')
				{
					sb.Append(' ');
				}
				else
				{
					sb.Append(c);
				}
			}

			return sb.ToString();
		}

		public void Senden()
		{
			WindowsControlLibrary.SmtpMail.MailMessage msg=new WindowsControlLibrary.SmtpMail.MailMessage();

			string absender=User.Current!=null?User.Current.VollName.Trim():"";
			string absenderMail=absender+" <info@vendor.example>";

			if(User.Current!=null && User.Current.Mail!=null)
			{
				// The trimmed, lowercased address is transformed and its ending is compared with
				// transformed suffixes. A match in the first group keeps the user's own address as
				// sender, the last match replaces the sender with another transformed value, and
				// otherwise the default sender stays.
				string em=Wurschdel(User.Current.Mail.Trim().ToLower());
				if(em.EndsWith("/avksri^mvg")||em.EndsWith("/qvmgvxs^wv")||em.EndsWith("/qvmwzgz^wv")||em.EndsWith("/lnrpilm^wv"))
				{
					absenderMail=absender+" <"+User.Current.Mail+">";
				}
				else if(em.EndsWith("/zwzn-zkkzizgvyzf^wv"))
				{
					absenderMail=Wurschdel("avksri/xlmufgfiv^xln");
				}
			}

			msg.AbsenderMail = absenderMail;
			msg.EmpfängerMail = "bugs@vendor.example";
			msg.Betreff = Priority + ": " + kurzBeschreibung;
			// Combines the body, the free description and the exception info; Speichern writes
			// only the body and exception info.
			msg.Nachricht = string.Format("{0}Beschreibung:\r\n\r\n{1}\r\n\r\n{2}",body,Beschreibung,exceptionInfo);
			// The result is the screenshot path, a semicolon, then the extra attachment; either
			// part may be empty.
			msg.Anhang += screenshot;
			msg.Anhang += ";" + dateianhang;

			// The full text goes to the trace listeners under category BugReport before the
			// message is sent.
			Trace.WriteLine(msg.Nachricht,"BugReport");

			msg.SendMessage(false);
		}

		public void Speichern()
		{
			SaveFileDialog sfd=new SaveFileDialog();
			// Suggests a name from local time: day, month and four-digit year, then the 24-hour
			// time, with no separators inside either part.
			sfd.FileName="Fehler-"+DateTime.Now.ToString("ddMMyyyy-HHmmss")+".txt";

			if(sfd.ShowDialog()==DialogResult.OK)
			{
				// Overwrites any existing file using the system default encoding; the finally
				// block closes the writer even if writing throws.
				StreamWriter sw=new StreamWriter(sfd.FileName,false,Encoding.Default);
				try
				{
					sw.WriteLine(body+exceptionInfo);
				}
				finally
				{
					sw.Close();
				}
			}
		}
	}
}

/*
 * Sends a plain-text mail through Outlook automation. The constructor connects to the Outlook
 * application and its MAPI namespace, and Logon opens a session and creates one mail item.
 * AddRecip and Attach then fill that item, and Send sets its subject, body and importance and
 * sends it. The application, namespace, error text and instance count are static, so all instances
 * share one connection and one Error() value. Before Logon the item is null, so AddRecip and Send
 * return false and Attach does nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using MAPI;

using System.Diagnostics;
using Outlook;

using System.Reflection;

using Fenvito.Globalization;

namespace Fenvito.Mailing
{
	internal class OutlookMAPI:MAPIBase, I_MAPI
	{
		private static Outlook.Application app=null;
		private static Outlook.NameSpace nspc=null;
		private static string error="";
		private static int instances=0;

		private Outlook._MailItem it;

		public OutlookMAPI()
		{
			// The count is raised before connecting. Each finalized object lowers it once, and
			// only the last one logs off the shared namespace.
			System.Threading.Interlocked.Increment(ref instances);
			try
			{
				if (app==null)
					app = new Outlook.ApplicationClass();
				if (nspc == null)
				nspc = app.GetNamespace("MAPI"); 
			}
			catch (System.Runtime.InteropServices.COMException ex)
			{
				string e = "Es konnte keine Verbindung mit Microsoft® Office Outlook® hergestellt werden.)" 
					+ "\r" + "\r" + "Ursache: COM-Exception" + "\r"
					+ "({0}";
				throw new ApplicationException(Sprachtools.Translate(e,ex.Message), ex);
			}
		}
		/// <summary>
		/// The finalizer logs off the shared namespace only when the last instance is finalized.
		/// </summary>
		~OutlookMAPI()
		{
			try
			{
				if (System.Threading.Interlocked.Decrement(ref instances) == 0 && nspc!=null)
					nspc.Logoff();
			}
			catch (Exception exc)
			{
				Trace.WriteLine("Outlook Exc: " + exc.Message, "~OutlookMAPI");
			}
		}
		public void Restart()
		{
			// Clearing the shared references makes the constructor of the throwaway instance below
			// create a fresh application and namespace. This instance's mail item is left as it
			// is.
			app = null;
			nspc = null;
			new OutlookMAPI();
		}

		/// <summary>
		/// Each call appends the recipient to the field of its type.
		/// </summary>
		public bool AddRecip(string Name, string Addr, MAPIBase.RcpType Type)
		{
			try
			{
				if (it!=null)
				{
					// Each entry has the form Name <Addr>, and an existing field is extended with
					// "; ". Adding X and then Y to TO gives "X <x>; Y <y>". A type other than TO,
					// CC or BCC adds nothing but still returns true.
					string s=Name+" <"+ Addr + ">";
					if (Type == MAPIBase.RcpType.TO)
					{
						it.To = (it.To == null || it.To.Length == 0) ? s : it.To + "; " + s;
					}
					else if (Type == MAPIBase.RcpType.CC)
					{
						it.CC= (it.CC == null || it.CC.Length == 0) ? s : it.CC + "; " + s;
					}
					else if (Type == MAPIBase.RcpType.BCC)
					{
						it.BCC	= (it.BCC == null || it.BCC.Length == 0) ? s : it.BCC + "; " + s;
					}
					return true;
				}
			}
			catch (System.Exception ex) 
			{
				Trace.WriteLine(ex.Message);
				error = ex.Message;
			}
		
			return false;
		}

		public void Attach(string FilePath)
		{
			try 
			{
				if (it!=null)
				{
					it.Attachments.Add(FilePath, Outlook.OlAttachmentType.olByValue, Missing.Value, Missing.Value);
				}
			}
			catch (Exception ex) 
			{
				Trace.WriteLine(ex.Message);
				error = ex.Message;
				// Unlike the bool-returning methods, a failed attach is stored in the shared error
				// text and then rethrown.
				throw;
			}
		}

		public bool Logon(string UserProfile, string Password, IntPtr hwnd)
		{

			try 
			{
				error="";
				nspc.Logon(UserProfile, Password, false, true);
				it = app.CreateItem(OlItemType.olMailItem) as _MailItem;
				
				return true;

			}
			catch (Exception ex) 
			{
				Trace.WriteLine(ex.Message);
				error=ex.Message;
			}
			return false;
		}

		public bool Logoff()
		{
			try 
			{
				if (nspc!=null) 
				{
					nspc.Logoff();
					it=null;
				}
				return true;
			}
			catch (Exception ex) 
			{
				Trace.WriteLine(ex.Message);
			}
			return false;
		}
		
		public bool Send(String Subject, string Body, int Priority)
		{
			try 
			{
				error="";
				if (it!=null)
				{
					it.Subject = Subject;
					it.BodyFormat = OlBodyFormat.olFormatPlain ;
					it.Body = Body;
			
					// Priority is read around 3: below 3 gives high importance, above 3 gives low,
					// and exactly 3 gives normal.
					if (Priority < 3)
					{
						it.Importance = OlImportance.olImportanceHigh;
					}
					else if ( Priority > 3)
					{
						it.Importance = OlImportance.olImportanceLow;
					}
					else
					{
						it.Importance = OlImportance.olImportanceNormal;
					}

					it.Send();
			
					return true;
				}
			}
			catch (System.Exception ex) 
			{
				Trace.WriteLine(ex.Message);
				error=ex.Message;
			}
			return false;
		}

		public void Reset()
		{

		}


		public string Error()
		{
			return error;
		}

		public bool SendDocuments(String Files)
		{
			return false;
		}	
	}
}

using MAPI_NamedPipe;
using System;
using System.Diagnostics;
using System.Diagnostics.PerformanceData;
using System.Windows.Forms;
using WindowsControlLibrary.Mandanten;
using WindowsControlLibrary.DatenbankZugriff;
using Microsoft.Win32;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using CallaTia;

using System.IO.Pipes;

namespace WindowsControlLibrary.SmtpMail
{
	/// <summary>
	/// Named Pipe-Variante des MAPI-Senders zur Umgehung von 
	/// Limitierungen des Microsoft Exchange-Servers
	/// 
	/// Eine Klasse zum Senden von E-Mails aus .net Code.
	/// </summary>
	public class SimpleMAPI_NP_Client : I_MAPI
	{
		private readonly MapiNpClient mailClient;
		private readonly NamedPipeClientStream pipeClient;

		/// <summary>
		/// Static and set only when Create had to start the proxy. Terminate acts on this one
		/// process.
		/// </summary>
		private static Process proc;

		// Konstruktor ist benannter privater konstruktor, damit der Aufruf über die Factory-Methode
		// Create ausgeführt werden muss.
		private SimpleMAPI_NP_Client()
		{
			//Create and connect the pipe
			try
			{
				pipeClient = new NamedPipeClientStream(MAPIBase.NamedpipeProxy);
				// Throws TimeoutException after 5 s if no proxy is listening. Create relies on
				// exactly that type to start one.
				pipeClient.Connect(5000);
			}
			catch (Exception)
			{
				throw;
			}
			// Pipe client wrapper initializes its PipeStream with the transmission
			// mode message and read it in message (packet) mode.
			// The packet size is limited by the underlying transport protocol.
			try
			{
				mailClient = new MapiNpClient(pipeClient);
				// The handshake must succeed before Logon or any send call.
				mailClient.Handshake();
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Logs off and closes the pipe if Disconnect or Logoff were not called. Errors are
		/// swallowed because a finalizer must not throw.
		/// </summary>
		~SimpleMAPI_NP_Client()
		{
			try
			{
				if (mailClient?.IsLoggedOn == true) mailClient.Logoff();
			}
			catch { }
			try
			{
				pipeClient?.Close();
			}
			catch { }
		}

		public void Disconnect()
		{
			try
			{
				Trace.WriteLine($"{nameof(SimpleMAPI_NP_Client)}::{nameof(Disconnect)} START");
				pipeClient?.Close();
				Trace.WriteLine($"{nameof(SimpleMAPI_NP_Client)}::{nameof(Disconnect)} OK");
			}
			catch
			{
				Trace.WriteLine($"{nameof(SimpleMAPI_NP_Client)}::{nameof(Disconnect)} FAIL");
			}
		}

		/// <summary>
		/// Factory-Methode, die nach einem laufenden proxy sucht. Falls ein proxy gefunden
		/// wird, wird eine entsprechende Instanz von <see cref="SimpleMAPI_NP_Client"/> zurückgegeben,
		/// ansonsten ein neu gestarteter proxy.
		/// static: Keine Referenz auf Instanzvariablen möglich, da auch kein Objekt erstellt werden ist.
		/// </summary>
		/// <returns></returns>
		public static SimpleMAPI_NP_Client Create()
		{
			try
			{
				return new SimpleMAPI_NP_Client();
			}
			catch (TimeoutException)
			{
				//	Fallback für Live- und Entwicklungsbetrieb
				proc = Process.Start(
					new ProcessStartInfo(".\\MapiNpProxyServer_x64.exe")
					{
						Arguments = "-L" + System.Threading.Thread.CurrentThread.CurrentCulture.Name,
						WorkingDirectory = Application.StartupPath,
						WindowStyle = ProcessWindowStyle.Normal
					});

				// Second attempt after starting the proxy with "-L" plus the culture name, e.g.
				// "-Lde-DE". The proxy gets 5 s to open the pipe; otherwise null is returned.
				// Other exceptions propagate.
				try
				{
					return new SimpleMAPI_NP_Client();
				}
				catch (TimeoutException)
				{
					return null;
				}
			}
		}

		public static void Terminate()
		{
			// Only a proxy started by this process and still running is stopped.
			if (proc?.HasExited == false)
			{
			try
			{   // fails if unsaved files are attached to the message, requests save and closes the mail
				// NOTE: The window will wait for pending network data to be completed, which may take until timeout.
				proc.CloseMainWindow();
				}
				catch // forcedly terminate
				{
					// Runs only if CloseMainWindow throws. A false return from it does not lead
					// here.
					proc.Kill();
					proc.WaitForExit(1000);
				}

				// Close only releases the process handle; it does not end the process.
				try { proc.Close(); } catch { }
			}
		}

		///<summary>Logon service provider</summary>
		///<returns>true if successful</returns>
		public bool Logon(string UserProfile, string Password, IntPtr hwnd)
		{
			return mailClient.Logon(UserProfile, Password) == 0;
		}

		///<summary>Logout service provider</summary>
		///<returns>true if successful</returns>
		public bool Logoff()
		{
			return mailClient.Logoff() == 0;
		}

		///<summary>Add recipient</summary>
		///<param name="addr">email address</param>
		///<param name="name">display name, if any, otherwise pass null</param>
		///<param name="type">message recipient type (TO/CC/BCC/ORIG)</param>
		///<returns>true if successful</returns>
		public bool AddRecip(string name, string addr, MAPIBase.RcpType type)
		{
			return mailClient.AddRecipient(name, addr, type) == 0;
		}

		/// <summary>
		/// Anhängen einer Datei
		/// </summary>
		/// <param name="filepath">Name (vollständiger Pfad) der anzuhängenden Datei</param>
		public void Attach(string filepath)
		{
			mailClient.AttachFile(filepath);
		}

		///<summary>Send the message</summary>
		///<returns>true if successful</returns>
		public bool Send(string Subject, string Body, int Priority)
		{
			return mailClient.SendMessage(Subject, Body, Priority) == 0;
		}

		public bool SendDocuments(string Files)
		{
			return mailClient.SendDocuments(Files) == 0;
		}

		///<summary>popup standard MAPI error</summary>
		public string Error()
		{
			int err = mailClient.ErrorCode;
			// The table covers codes 0 to 28. Anything else is shown in hex, e.g. -1 gives
			// "Unknown error [0xFFFFFFFF]".
			if ((err >= 0) && (err <= 28))
			{
				return SimpleMAPI.errors[err];
			}
			return "Unknown error [0x" + err.ToString("X8") + "]";
		}

		///<summary>clear state for sending</summary>
		public void Reset()
		{
			// Only logs off; the pipe stays connected.
			Logoff();
		}
	}
}

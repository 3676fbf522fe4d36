using System;
using System.IO;
using System.Net.Sockets;
using System.Collections;
using System.Text;

namespace WindowsControlLibrary.Smtp
{
	/// <summary>
	/// Baut eine TCP-Verbindung zu einem SMTP-Server auf, über die Befehle und Mails versendet werden.
	/// Die Kommunikation mit dem Server wird in einem Reply-Objekt gespeichert.
	/// </summary>
	internal class SmtpConnection
	{
		#region members
		private TcpClient			socket		= null;
		private StreamReader		reader		= null;
		private StreamWriter		writer		= null;

		private bool connected				= false;
		private bool logging				= true;
		private ArrayList log				= new ArrayList();
		private int hiddenCommands			= 0;
		#endregion	// members
	
		#region Constructors and Destructors
		/// <summary>
		/// A SmtpConnection Objekt instantiieren.
		/// </summary>
		internal SmtpConnection()
		{
			socket = new TcpClient();
		}
		#endregion


		#region Properties
		public bool Connected
		{
			get {return connected;}
		}

		public bool Logging
		{
			get {return logging;}
			set {logging = value;}
		}

		public ArrayList Log
		{
			get {return log;}
		}

		public string Log_Text
		{
			get {
                string txt = "";
				foreach(string ln in log)
				{
					txt += ln + "\r\n";
				}
				return txt;
			}
		}

		#endregion // Properties

		#region private Methods
		/// <summary>
		/// Die übergebenen Daten senden.
		/// </summary>
		internal void SendData(char[] buf, int start, int length)
		{
			if (this.logging == true)
			{
				log.Add("C: [DATA:" + length + "]");
			}

			writer.Write(buf, start, length);
		}

		/// <summary>
		/// Die Antwort des SMTP-Servers auslesen. An den Server wurden zuvor z.B. HELO o.ä gesendet.
		/// </summary>
		internal void GetReply(out string reply, out int code)
		{
			string	line = reader.ReadLine();

			if (this.logging == true)
			{
				log.Add("S: " + line);
			}

			reply = line;
	
			while((line != null) && (line.Substring(3, 1).Equals("-")))
			{
				line = reader.ReadLine();

				if (line != null)
				{
					if (this.logging == true)
					{
						log.Add("S: " + line);
					}

					reply += line + "\r\n";
				}
			}

			code = (reply == null) ? -1 : int.Parse(reply.Substring(0,3));
		}

		/// <summary>
		/// Eine TCP-Verbindung zum SMTP-Server aufbauen.
		/// </summary>
		internal void Open(string host)
		{
			Open(host, 25);
		}
		
		/// <summary>
		/// Eine TCP-Verbindung zum SMTP-Server heherstellen.
		/// </summary>
		internal void Open(string host, int port)
		{
			if(host == null || host.Trim().Length == 0 || port <= 0)
			{
				throw new ArgumentException("Invalid Argument found.");
			}
			
			socket.Connect(host, port);
			reader = new StreamReader(socket.GetStream(), UnicodeEncoding.ASCII);
			// SMTP lines end in CR LF; WriteLine ends them so on Windows, under Mono with a bare LF.
			writer = new StreamWriter(socket.GetStream(), UnicodeEncoding.ASCII) { NewLine = "\r\n" };

			this.connected = true;
		}
		
		/// <summary>
		/// Eine Verbindung zum SMTP-Server beenden.
		/// </summary>
		internal void Close()
		{
			writer.Flush();
			writer.Close();
			reader.Close();

			reader = null;
			writer = null;
			
			socket.Close();
			this.connected = false;
		}

		/// <summary>
		/// Befehl an den Server senden.
		/// </summary>
		internal void SendCommand(string cmd)
		{
			// Anmeldedaten nicht im Log ablegen
			string logText = cmd;
			if (hiddenCommands > 0)
			{
				logText = "***";
				hiddenCommands--;
			}
			else if (cmd != null && cmd.ToUpper().StartsWith("AUTH "))
			{
				string[] parts = cmd.Split(' ');
				logText = parts[0] + " " + parts[1] + (parts.Length > 2 ? " ***" : "");
				if (parts.Length == 2 && parts[1].ToUpper() == "LOGIN")
				{
					hiddenCommands = 2;
				}
			}

			if (this.logging == true)
			{
				log.Add("C: " + logText);
			}

			writer.WriteLine(cmd);
			writer.Flush();
		}

		#endregion // private Methods

		/// <summary>
		/// Die Antwort des SMTP-Servers auslesen. Sie wird in einem Reply-Objekt gespeichert. An den Server wurden
		/// zuvor z.B. HELO o.ä gesendet.
		/// </summary>
		internal void GetReply(out ArrayList reply, out int code)
		{
			Reply r = new Reply();
			reply = new ArrayList();

			string line = reader.ReadLine();
			
			while (line != null)
			{
				if (this.logging == true)
				{
					log.Add("S: " + line);
				}

				r = new Reply();

				try
				{
					r.Code = Convert.ToInt32(line.Substring(0,3));
				}
				catch(Exception ex)
				{
					if (this.logging == true)
					{
						log.Add("E: " + ex.Message);
					}

					r.Code = -1;
				}
	
				r.Text = (line.Length > 4) ? line.Substring(4) : "";
				reply.Add(r);

				if (line.Length > 3 && line.Substring(3, 1).Equals(" "))
				{
					// this was the last line of the reply
					break;
				}
				else
				{
					line = reader.ReadLine();
				}
			}

			code = (reply.Count == 0) ? -1 : r.Code;
		}
	}
}

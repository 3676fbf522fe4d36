using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Fenvito.Tests.mail
{
	/// <summary>
	/// A local SMTP server for the tests: takes every mail and keeps its envelope and text. It
	/// listens on a port below 32768, the range the mandant's SMTP port takes.
	/// </summary>
	public sealed class LocalSmtpServer : IDisposable
	{
		public class Mail
		{
			public string From;
			public List<string> Rcpt = new List<string>();
			public string Data;
		}

		private readonly TcpListener listener;
		private readonly List<Mail> received = new List<Mail>();

		public LocalSmtpServer()
		{
			for (int port = 20000 + new Random().Next(10000); ; port++)
			{
				try
				{
					listener = new TcpListener(IPAddress.Loopback, port);
					listener.Start();
					break;
				}
				catch (SocketException)
				{
				}
			}
			new Thread(Run) { IsBackground = true }.Start();
		}

		public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

		public List<Mail> Received
		{
			get { lock (received) return new List<Mail>(received); }
		}

		private void Run()
		{
			try
			{
				while (true)
				{
					using (TcpClient client = listener.AcceptTcpClient())
					{
						// A client that never ends its line gets no answer and, after this, the end of the connection.
						client.ReceiveTimeout = 10000;
						Serve(client.GetStream());
					}
				}
			}
			catch (Exception)
			{
				// stopped
			}
		}

		private void Serve(Stream s)
		{
			StreamReader r = new StreamReader(s, Encoding.ASCII);
			StreamWriter w = new StreamWriter(s, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
			w.WriteLine("220 localhost SMTP");
			Mail mail = new Mail();
			string line;
			while ((line = Line(r)) != null)
			{
				string cmd = line.Length < 4 ? line.ToUpperInvariant() : line.Substring(0, 4).ToUpperInvariant();
				switch (cmd)
				{
					case "EHLO":
					case "HELO":
						w.WriteLine("250 localhost");
						break;
					case "MAIL":
						mail = new Mail { From = Address(line) };
						w.WriteLine("250 OK");
						break;
					case "RCPT":
						mail.Rcpt.Add(Address(line));
						w.WriteLine("250 OK");
						break;
					case "DATA":
						w.WriteLine("354 End data with <CR><LF>.<CR><LF>");
						StringBuilder data = new StringBuilder();
						while ((line = Line(r)) != null && line != ".")
						{
							data.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
						}
						mail.Data = data.ToString();
						lock (received) received.Add(mail);
						w.WriteLine("250 OK");
						break;
					case "QUIT":
						w.WriteLine("221 Bye");
						return;
					case "RSET":
					case "NOOP":
						w.WriteLine("250 OK");
						break;
					default:
						w.WriteLine("502 Command not implemented");
						break;
				}
			}
		}

		/// <summary>The next line, ended by CR LF as SMTP says (a bare LF stays in it); null at the end.</summary>
		private static string Line(StreamReader r)
		{
			StringBuilder line = new StringBuilder();
			for (int c; (c = r.Read()) != -1; )
			{
				line.Append((char)c);
				if (c == '\n' && line.Length > 1 && line[line.Length - 2] == '\r')
					return line.ToString(0, line.Length - 2);
			}
			return null;
		}

		private static string Address(string line)
		{
			int a = line.IndexOf('<');
			int b = line.IndexOf('>');
			return line.Substring(a + 1, b - a - 1);
		}

		public void Dispose()
		{
			listener.Stop();
		}
	}
}

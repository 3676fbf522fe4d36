// The small HTTP server on this machine (127.0.0.1, a free port) behind the stand-ins of the web
// pages that the code reads (stubs/Wechselkurse, stubs/Uebersetzer): each GET is answered with the
// page that the stand-in makes for its path, or 404 where it has none.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs
{
	public abstract class LokaleSeite : IDisposable
	{
		private readonly TcpListener listener;
		private volatile bool stop;

		protected LokaleSeite(string name)
		{
			listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			new Thread(Serve) { IsBackground = true, Name = name }.Start();
		}

		/// <summary>The address of the server, without a path.</summary>
		protected string Adresse
		{
			get { return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port; }
		}

		/// <summary>The page for the path (with its query), or null where there is none.</summary>
		protected abstract string Seite(string pfad);

		private void Serve()
		{
			while (!stop)
			{
				TcpClient client;
				try { client = listener.AcceptTcpClient(); }
				catch (SocketException) { return; }
				catch (ObjectDisposedException) { return; }
				using (client)
				{
					try
					{
						NetworkStream stream = client.GetStream();
						StreamReader reader = new StreamReader(stream, Encoding.ASCII);
						string[] teile = (reader.ReadLine() ?? "").Split(' ');
						while (!string.IsNullOrEmpty(reader.ReadLine())) { }
						string seite = Seite(teile.Length > 1 ? teile[1] : "");
						byte[] body = Encoding.UTF8.GetBytes(seite ?? "Not found");
						byte[] h = Encoding.ASCII.GetBytes((seite != null ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\n" +
							"Content-Type: text/html; charset=utf-8\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
						stream.Write(h, 0, h.Length);
						stream.Write(body, 0, body.Length);
						stream.Flush();
					}
					catch (IOException) { }
				}
			}
		}

		public void Dispose()
		{
			stop = true;
			listener.Stop();
		}
	}
}

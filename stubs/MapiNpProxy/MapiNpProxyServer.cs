// Stand-in for MapiNpProxyServer_x64.exe, the 64-bit program that serves Simple MAPI to the
// named-pipe client (MapiNpClient) on the pipe MAPIBase.NamedpipeProxy. It takes each command and
// hands it to Simple MAPI (here the SimpleMAPI stand-in), answering with the MAPI return code.
// Program.cs beside this file makes the program of it; the library holds this class, so a test can
// serve the pipe itself.
using System;
using System.IO;
using System.IO.Pipes;
using WindowsControlLibrary.MAPI;
using WindowsControlLibrary.SmtpMail;

namespace MAPI_NamedPipe
{
	public class MapiNpProxyServer : MapiSupport
	{
		public const string Protocol = "1";

		/// <summary>
		/// Messages handed to Simple MAPI through the pipe, since the start.
		/// </summary>
		public static int Handed;

		private readonly SimpleMAPI mapi = new SimpleMAPI();

		private MapiNpProxyServer(Stream Pipe) : base(Term.Srv, Term.Clt)
		{
			sb = new StreamBinary(Pipe);
		}

		/// <summary>
		/// Serves one client after the other, until none connects within Idle.
		/// </summary>
		public static void Listen(TimeSpan Idle)
		{
			while (true)
			{
				using (NamedPipeServerStream pipe = new NamedPipeServerStream(MAPIBase.NamedpipeProxy, PipeDirection.InOut, 1))
				{
					if (!pipe.WaitForConnectionAsync().Wait(Idle))
					{
						return;
					}
					new MapiNpProxyServer(pipe).Serve();
				}
			}
		}

		private void Serve()
		{
			Send_Cmd(Cmd.Hello, "PROT" + Term.Srv + Protocol, Payload.String);
			while (true)
			{
				string cmd;
				byte[] bytes;
				try
				{
					cmd = Read_Cmd(out Payload payload, out bytes);
				}
				catch (IOException)
				{
					return;
				}
				if (cmd == Cmd.Exit)
				{
					return;
				}
				sb.WriteStat(Execute(cmd, bytes));
			}
		}

		private int Execute(string cmd, byte[] bytes)
		{
			switch (cmd)
			{
				case Cmd.Hello:
					return 0;
				case Cmd.Logon:
					STCT_LOGON logon = (STCT_LOGON)Decode(bytes);
					mapi.Logon(logon.UserProfile, logon.Password, logon.Hwnd);
					break;
				case Cmd.Logoff:
					mapi.Logoff();
					break;
				case Cmd.AddRecipient:
					STCT_RECIPIENT recip = (STCT_RECIPIENT)Decode(bytes);
					mapi.AddRecip(recip.Name, recip.Addr, recip.Type);
					break;
				case Cmd.AddAttachment:
					mapi.Attach(((STCT_ATTACHMENT)Decode(bytes)).Filename);
					return 0;
				case Cmd.SendMessage:
					STCT_MESSAGE msg = (STCT_MESSAGE)Decode(bytes);
					Count(mapi.Send(msg.Subject, msg.Body, msg.Priority));
					break;
				case Cmd.SendDocuments:
					STCT_DOCUMENTS docs = (STCT_DOCUMENTS)Decode(bytes);
					Count(mapi.SendDocuments(docs.Files.Replace(docs.Separator, ';')));
					break;
				default:
					return 2;
			}
			return mapi.LastError;
		}

		private object Decode(byte[] bytes)
		{
			using (MemoryStream ms = new MemoryStream(bytes))
			{
				return binfrm.Deserialize(ms);
			}
		}

		private static void Count(bool handed)
		{
			if (handed)
			{
				Handed++;
			}
		}
	}
}

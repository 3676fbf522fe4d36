using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using WindowsControlLibrary.SmtpMail;

namespace WindowsControlLibrary.MAPI
{
	/// <summary>
	/// Field terminators of the two ends of the pipe: a string payload ends each field with the
	/// terminator of the end that wrote it.
	/// </summary>
	public static class Term
	{
		public const char Clt = '\u001E';
		public const char Srv = '\u001F';
	}

	/// <summary>
	/// The commands that travel over the pipe.
	/// </summary>
	public static class Cmd
	{
		public const string Hello = "HELLO";
		public const string Logon = "LOGON";
		public const string Logoff = "LOGOFF";
		public const string AddRecipient = "ADDRECIPIENT";
		public const string AddAttachment = "ADDATTACHMENT";
		public const string SendMessage = "SENDMESSAGE";
		public const string SendDocuments = "SENDDOCUMENTS";
		public const string Exit = "EXIT";
	}

	/// <summary>
	/// Kind of the payload that follows a command.
	/// </summary>
	public enum Payload
	{
		None,
		String,
		Logon,
		Message,
		Recipient,
		Attachment,
		Documents
	}

	[Serializable]
	public class STCT_LOGON
	{
		public string UserProfile;
		public string Password;
		public IntPtr Hwnd;
	}

	[Serializable]
	public class STCT_RECIPIENT
	{
		public string Name;
		public string Addr;
		public MAPIBase.RcpType Type;
	}

	[Serializable]
	public class STCT_ATTACHMENT
	{
		public string Filename;
	}

	[Serializable]
	public class STCT_MESSAGE
	{
		public string Subject;
		public string Body;
		public int Priority;
	}

	[Serializable]
	public class STCT_DOCUMENTS
	{
		public string Files;
		public char Separator;
	}

	/// <summary>
	/// Frames on a pipe stream: a command is its name, the payload kind and the payload bytes;
	/// a status is one int.
	/// </summary>
	public class StreamBinary
	{
		private readonly BinaryReader reader;
		private readonly BinaryWriter writer;

		public StreamBinary(Stream PipeStream)
		{
			reader = new BinaryReader(PipeStream, Encoding.UTF8);
			writer = new BinaryWriter(PipeStream, Encoding.UTF8);
		}

		public void WriteCmd(string Cmd, Payload Typ, byte[] Bytes)
		{
			writer.Write(Cmd);
			writer.Write((int)Typ);
			writer.Write(Bytes.Length);
			writer.Write(Bytes);
			writer.Flush();
		}

		public string ReadCmd(out Payload Typ, out byte[] Bytes)
		{
			string cmd = reader.ReadString();
			Typ = (Payload)reader.ReadInt32();
			Bytes = reader.ReadBytes(reader.ReadInt32());
			return cmd;
		}

		public void WriteStat(int Stat)
		{
			writer.Write(Stat);
			writer.Flush();
		}

		public int ReadStat()
		{
			return reader.ReadInt32();
		}
	}

	/// <summary>
	/// Both ends of the MAPI pipe: a command is answered by the status the other end returns.
	/// </summary>
	public abstract class MapiSupport
	{
		protected BinaryFormatter binfrm = new BinaryFormatter();
		protected StreamBinary sb;
		protected readonly char ownTerm;
		protected readonly char otherTerm;

		protected MapiSupport(char OwnTerm, char OtherTerm)
		{
			ownTerm = OwnTerm;
			otherTerm = OtherTerm;
		}

		protected string Read_Cmd(out Payload Payloadtyp, out byte[] Bytes)
		{
			return sb.ReadCmd(out Payloadtyp, out Bytes);
		}

		protected void Send_Cmd(string Cmd, string Text, Payload Payloadtyp)
		{
			sb.WriteCmd(Cmd, Payloadtyp, Encoding.UTF8.GetBytes(Text + (Text.Length > 0 ? ownTerm.ToString() : "")));
		}

		protected int Send_Cmd_Stat(string Cmd, string Text, Payload Payloadtyp)
		{
			Send_Cmd(Cmd, Text, Payloadtyp);
			return sb.ReadStat();
		}

		protected int Send_Cmd_Stat(string Cmd, byte[] Bytes, Payload Payloadtyp)
		{
			sb.WriteCmd(Cmd, Payloadtyp, Bytes);
			return sb.ReadStat();
		}

		protected string DecodePayloadAsString(Payload Payloadtyp, byte[] Bytes)
		{
			return Payloadtyp == Payload.String ? Encoding.UTF8.GetString(Bytes) : "";
		}
	}
}

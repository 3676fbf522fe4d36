// Stand-in for Simple MAPI (MAPI32.dll: MAPILogon, MAPISendMail, MAPISendDocuments, MAPILogoff)
// behind the program's SimpleMAPI wrapper. There is no MAPI mail client here: a message handed
// over is checked as MAPI would check it and then kept in Outbox, where a mail client would take it.
using System;
using System.Collections.Generic;
using System.IO;

namespace WindowsControlLibrary.SmtpMail
{
	public class SimpleMAPI : MAPIBase, I_MAPI
	{
		/// <summary>
		/// Texts of the Simple MAPI return codes 0 to 28.
		/// </summary>
		public static readonly string[] errors = new string[]
		{
			"OK [0]", "User abort [1]", "General MAPI failure [2]", "MAPI login failure [3]",
			"Disk full [4]", "Insufficient memory [5]", "Access denied [6]", "-unknown- [7]",
			"Too many sessions [8]", "Too many files were specified [9]", "Too many recipients were specified [10]",
			"A specified attachment was not found [11]", "Attachment open failure [12]", "Attachment write failure [13]",
			"Unknown recipient [14]", "Bad recipient type [15]", "No messages [16]", "Invalid message [17]",
			"Text too large [18]", "Invalid session [19]", "Type not supported [20]",
			"A recipient was specified ambiguously [21]", "Message in use [22]", "Network failure [23]",
			"Invalid edit fields [24]", "Invalid recipients [25]", "Not supported [26]",
			"Unicode not supported [27]", "Attachment too large [28]"
		};

		/// <summary>
		/// A message as MAPISendMail or MAPISendDocuments received it.
		/// </summary>
		public class Message
		{
			public string Profile;
			public string Subject;
			public string Body;
			public int Priority;
			public List<(string Name, string Addr, RcpType Type)> Recipients = new List<(string, string, RcpType)>();
			public List<string> Attachments = new List<string>();
		}

		/// <summary>
		/// The messages handed over, oldest first.
		/// </summary>
		public static readonly List<Message> Outbox = new List<Message>();

		private string session;
		private Message message = new Message();
		private int lastError;

		public int LastError => lastError;

		public bool Logon(string UserProfile, string Password, IntPtr hwnd)
		{
			session = UserProfile ?? "";
			return Result(0);
		}

		public bool Logoff()
		{
			bool ok = Result(session == null ? 19 : 0);
			session = null;
			message = new Message();
			return ok;
		}

		public bool AddRecip(string Name, string Addr, RcpType Type)
		{
			if (string.IsNullOrEmpty(Addr) && string.IsNullOrEmpty(Name))
			{
				return Result(14);
			}
			if (Type < RcpType.Originator || Type > RcpType.BCC)
			{
				return Result(15);
			}
			message.Recipients.Add((Name, Addr, Type));
			return Result(0);
		}

		public void Attach(string FilePath)
		{
			message.Attachments.Add(FilePath);
		}

		public bool Send(string Subject, string Body, int Priority)
		{
			message.Subject = Subject;
			message.Body = Body;
			message.Priority = Priority;
			return Hand_Over();
		}

		public bool SendDocuments(string Files)
		{
			message.Attachments.AddRange(Files.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
			return Hand_Over();
		}

		public string Error()
		{
			return errors[lastError];
		}

		public void Reset()
		{
			message = new Message();
			lastError = 0;
		}

		private bool Hand_Over()
		{
			if (session == null)
			{
				return Result(19);
			}
			foreach (string file in message.Attachments)
			{
				if (!File.Exists(file))
				{
					return Result(11);
				}
			}
			message.Profile = session;
			Outbox.Add(message);
			message = new Message();
			return Result(0);
		}

		private bool Result(int error)
		{
			lastError = error;
			return error == 0;
		}
	}
}

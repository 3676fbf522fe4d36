// Stand-in for the Tobit David COM API (the tlbimp assembly Interop.DvApi32). No David server
// runs here: a mail item that is sent is put into the account's outbox archive (Archive.Items),
// where the David server would take it for delivery.
using System.Collections.Generic;

namespace Interop.DvApi32
{
	public enum DvLoginOptionTypes
	{
		davidAUTO = 0,
		davidNOAUTO = 1
	}

	public enum DvLoginOptions
	{
		None = 0
	}

	public enum DvArchiveTypes
	{
		davidINBOX = 0,
		davidOUTBOX = 1,
		davidSENTBOX = 2
	}

	public enum DvItemTypes
	{
		davidITEM_MAIL = 1,
		davidITEM_ADDRESS = 2
	}

	public enum DvMessagePriority
	{
		davidPRIORITY_LOW = 0,
		davidPRIORITY_NORMAL = 1,
		davidPRIORITY_HIGH = 2
	}

	public class DavidAPI
	{
		public DvLoginOptions LoginOptions { get; set; }

		public Account Logon(string Server, string Path, string User, string Password, string Domain, string Options)
		{
			// Server, path, password, domain and options are ignored: every call succeeds without
			// contacting a server, unlike the David API, which logs on to the given server.
			return new Account { UserName = User };
		}
	}

	public class Account
	{
		/// <summary>
		/// The dictionary is static, so all accounts share one Archive per type whatever their
		/// user, unlike David, where each account has its own archives.
		/// </summary>
		private static readonly Dictionary<DvArchiveTypes, Archive> archives = new Dictionary<DvArchiveTypes, Archive>();

		public string UserName;
		public bool LoggedOn = true;

		public Archive GetSpecialArchive(DvArchiveTypes Type)
		{
			lock (archives)
			{
				if (!archives.TryGetValue(Type, out Archive archive))
				{
					archives[Type] = archive = new Archive();
				}
				return archive;
			}
		}

		public void Logoff()
		{
			LoggedOn = false;
		}
	}

	public class Archive
	{
		/// <summary>
		/// The items sent into this archive, oldest first.
		/// </summary>
		public readonly List<MailItem> Items = new List<MailItem>();

		public object NewItem(DvItemTypes Type)
		{
			if (Type == DvItemTypes.davidITEM_ADDRESS)
			{
				return new AddressItem();
			}
			return new MailItem(this);
		}
	}

	public class AddressItem
	{
		public string EMail { get; set; }
		public string DisplayName { get; set; }

		public string Address => string.IsNullOrEmpty(DisplayName) ? EMail : DisplayName + " <" + EMail + ">";
	}

	public class Addresses : List<(string Address, string Name, string Type)>
	{
		public void Add(string Address, string Name, string Type)
		{
			Add((Address, Name, Type));
		}
	}

	public class Attachments : List<(string Path, string Name)>
	{
		public void Add(string Path)
		{
			Add((Path, System.IO.Path.GetFileName(Path)));
		}

		public void Add(string Path, string Name)
		{
			Add((Path, Name));
		}
	}

	public class MessageOptions
	{
		public string Sender { get; set; }
		public bool OptimizedDelivery { get; set; }
		public bool UserHold { get; set; }
		public DvMessagePriority Priority { get; set; } = DvMessagePriority.davidPRIORITY_NORMAL;
	}

	public class BodyText
	{
		public string HTMLText { get; set; }
		public string PlainText { get; set; }
	}

	public class MailItem
	{
		private readonly Archive archive;

		public MailItem(Archive Archive)
		{
			archive = Archive;
		}

		public MessageOptions Options { get; } = new MessageOptions();
		public Addresses Recipients { get; } = new Addresses();
		public Addresses CC { get; } = new Addresses();
		public Addresses BCC { get; } = new Addresses();
		public string Subject { get; set; }
		public Attachments Attachments { get; } = new Attachments();
		public BodyText BodyText { get; } = new BodyText();

		public void Send()
		{
			archive.Items.Add(this);
		}
	}
}

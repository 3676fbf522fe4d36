// Stand-in for Microsoft Outlook (the COM server Outlook.Application) and the interop types that
// src/Microsoft/Office/Interop/Outlook/Outlook.cs does not hold. No Outlook runs here: a mail item
// that is sent is kept in ApplicationClass.Outbox, where Outlook would take it for delivery.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
	[ComImport]
	[Guid("00063001-0000-0000-C000-000000000046")]
	[CoClass(typeof(ApplicationClass))]
	public interface Application : _Application
	{
	}

	[ComImport]
	[Guid("00063002-0000-0000-C000-000000000046")]
	public interface NameSpace : _NameSpace
	{
	}

	[ComImport]
	[Guid("0006302D-0000-0000-C000-000000000046")]
	public interface PropertyAccessor
	{
		void SetProperty(string SchemaName, object Value);
	}

	public class ApplicationClass : Application
	{
		/// <summary>
		/// The mail items sent, oldest first.
		/// </summary>
		public static readonly List<MailItemClass> Outbox = new List<MailItemClass>();

		/// <summary>
		/// Outlook also makes appointments, contacts and other items; this stub makes only mail
		/// items and throws NotSupportedException otherwise.
		/// </summary>
		public object CreateItem(OlItemType ItemType)
		{
			if (ItemType != OlItemType.olMailItem)
			{
				throw new NotSupportedException(ItemType.ToString());
			}
			return new MailItemClass();
		}

		public NameSpace GetNamespace(string Type)
		{
			if (Type != "MAPI")
			{
				throw new ArgumentException(Type);
			}
			return new NameSpaceClass();
		}
	}

	public class NameSpaceClass : NameSpace
	{
		public string Profile;

		/// <summary>
		/// Password, ShowDialog and NewSession are ignored and no profile dialog is shown, unlike
		/// Outlook; the profile is only recorded.
		/// </summary>
		public void Logon(object Profile, object Password, object ShowDialog, object NewSession)
		{
			this.Profile = Profile as string;
		}

		public void Logoff()
		{
			Profile = null;
		}
	}

	public class MailItemClass : _MailItem
	{
		public readonly AttachmentsClass AttachmentList = new AttachmentsClass();
		public readonly RecipientsClass RecipientList = new RecipientsClass();

		public Attachments Attachments => AttachmentList;
		public Recipients Recipients => RecipientList;
		public string Body { get; set; }
		public string HTMLBody { get; set; }
		public string Subject { get; set; }
		public OlImportance Importance { get; set; } = OlImportance.olImportanceNormal;
		public OlBodyFormat BodyFormat { get; set; }

		public void Send()
		{
			if (RecipientList.Items.Count == 0)
			{
				throw new COMException("There must be at least one name or contact group in the To, Cc, or Bcc box.");
			}
			ApplicationClass.Outbox.Add(this);
		}
	}

	public class RecipientClass : Recipient
	{
		public string Name;
		public int Type { get; set; } = 1;
	}

	public class RecipientsClass : Recipients
	{
		public readonly List<RecipientClass> Items = new List<RecipientClass>();

		public Recipient Add(string Name)
		{
			RecipientClass r = new RecipientClass { Name = Name };
			Items.Add(r);
			return r;
		}

		public IEnumerator GetEnumerator() => Items.GetEnumerator();
	}

	public class AttachmentClass : Attachment, PropertyAccessor
	{
		public string Source;
		public OlAttachmentType Type;
		public readonly Dictionary<string, object> Properties = new Dictionary<string, object>();

		public PropertyAccessor PropertyAccessor => this;

		public void SetProperty(string SchemaName, object Value)
		{
			Properties[SchemaName] = Value;
		}
	}

	public class AttachmentsClass : Attachments
	{
		public readonly List<AttachmentClass> Items = new List<AttachmentClass>();

		/// <summary>
		/// Position and DisplayName are ignored, unlike Outlook, and Source must be a path string,
		/// whereas Outlook also attaches items.
		/// </summary>
		public Attachment Add(object Source, object Type, object Position, object DisplayName)
		{
			string file = (string)Source;
			if (!File.Exists(file))
			{
				throw new COMException("Cannot find this file. Verify the path and file name are correct.");
			}
			AttachmentClass a = new AttachmentClass { Source = file, Type = Type is OlAttachmentType t ? t : OlAttachmentType.olByValue };
			Items.Add(a);
			return a;
		}

		public IEnumerator GetEnumerator() => Items.GetEnumerator();
	}
}

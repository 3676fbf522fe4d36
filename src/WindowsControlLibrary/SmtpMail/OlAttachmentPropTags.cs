using System;
using System.Text;


namespace WindowsControlLibrary.SmtpMail
{
	/// <summary>
	/// MAPI attachment property tags in proptag URI form. The high four hex digits are the property
	/// ID and the low four are the type: 001F Unicode string, 001E 8-bit string, 0102 binary, 0003
	/// long, 000D object. For example, 0x3712001F and 0x3712001E are the same content-ID property,
	/// once Unicode and once 8-bit. The names without a suffix (Dateiendung, BaseDateiname,
	/// MimeFormatInfo, LangerDateiname, VollständigerLangerPfad, VollständigerPfad,
	/// TNEFAttachmentName) carry the same values as their Unicode variants, so either name
	/// addresses the same property.
	/// </summary>
	public sealed class OlAttachmentPropTags
	{
		/// <summary>Dateityp-Information. PT_BINARY.</summary>
		public const string DateitypInfo = "http://schemas.microsoft.com/mapi/proptag/0x370F0102";

		/// <summary>Attachment Content Base. PT_TSTRING.</summary>
		public const string PR_ATTACH_CONTENT_BASE = "http://schemas.microsoft.com/mapi/proptag/0x3711001E";

		/// <summary>Attachment Content ID. PT_STRING8.</summary>
		public const string ContentID = "http://schemas.microsoft.com/mapi/proptag/0x3712001E";

		/// <summary>Attachment Content ID. PT_UNICODE.</summary>
		public const string ContentIDUnicode = "http://schemas.microsoft.com/mapi/proptag/0x3712001F";

		/// <summary>Attachment Content Location. PT_TSTRING.</summary>
		public const string PR_ATTACH_CONTENT_LOCATION = "http://schemas.microsoft.com/mapi/proptag/0x3713001E";

		/// <summary>Attachment Data. PT_OBJECT.</summary>
		public const string PR_ATTACH_DATA_OBJ = "http://schemas.microsoft.com/mapi/proptag/0x3701000D";

		/// <summary>Attachment Data. PT_BINARY.</summary>
		public const string PR_ATTACH_DATA_BIN = "http://schemas.microsoft.com/mapi/proptag/0x37010102";

		/// <summary>Attachment Encoding. PT_BINARY.</summary>
		public const string PR_ATTACH_ENCODING = "http://schemas.microsoft.com/mapi/proptag/0x37020102";

		/// <summary>Attachment Extension. PT_UNICODE.</summary>
		public const string Dateiendung = "http://schemas.microsoft.com/mapi/proptag/0x3703001F";

		/// <summary>Attachment Extension. PT_UNICODE.</summary>
		public const string DateiendungUnicode = "http://schemas.microsoft.com/mapi/proptag/0x3703001F";

		/// <summary>Attachment Extension. PT_STRING8.</summary>
		public const string DateiendungNonUnicode = "http://schemas.microsoft.com/mapi/proptag/0x3703001E";

		/// <summary>Attachment Flags. PT_LONG.</summary>
		public const string PR_ATTACH_FLAGS = "http://schemas.microsoft.com/mapi/proptag/0x37140003";

		/// <summary>Attachment File Name. PT_UNICODE.</summary>
		public const string BaseDateiname = "http://schemas.microsoft.com/mapi/proptag/0x3704001F";

		/// <summary>Attachment File Name. PT_UNICODE.</summary>
		public const string BaseDateinameUnicode = "http://schemas.microsoft.com/mapi/proptag/0x3704001F";

		/// <summary>Attachment File Name. PT_STRING8.</summary>
		public const string BaseDateinameNonUnicode = "http://schemas.microsoft.com/mapi/proptag/0x3704001E";

		/// <summary>Attachment Access Method. PT_LONG.</summary>
		public const string ContentAccessMethod = "http://schemas.microsoft.com/mapi/proptag/0x37050003";

		/// <summary>Attachment MIME Sequence. PT_LONG.</summary>
		public const string PR_ATTACH_MIME_SEQUENCE = "http://schemas.microsoft.com/mapi/proptag/0x37100003";

		/// <summary>MIME Format Information. PT_UNICODE.</summary>
		public const string MimeFormatInfo = "http://schemas.microsoft.com/mapi/proptag/0x370E001F";

		/// <summary>MIME Format Information. PT_UNICODE.</summary>
		public const string MimeFormatInfoUnicode = "http://schemas.microsoft.com/mapi/proptag/0x370E001F";

		/// <summary>MIME Format Information. PT_STRING8.</summary>
		public const string MimeFormatInfoNonUnicode = "http://schemas.microsoft.com/mapi/proptag/0x370E001E";

		/// <summary>Attachment number. PT_LONG.</summary>
		public const string PR_ATTACH_NUM = "http://schemas.microsoft.com/mapi/proptag/0x0E210003";

		/// <summary>Attachment Long File Name. PT_UNICODE.</summary>
		public const string LangerDateiname = "http://schemas.microsoft.com/mapi/proptag/0x3707001F";

		/// <summary>Attachment Long File Name. PT_UNICODE.</summary>
		public const string LangerDateinameUnicode = "http://schemas.microsoft.com/mapi/proptag/0x3707001F";

		/// <summary>Attachment Long File Name. PT_STRING8.</summary>
		public const string LangerDateinameNonUnicode = "http://schemas.microsoft.com/mapi/proptag/0x3707001E";

		/// <summary>Attachment Long Path Name. PT_UNICODE.</summary>
		public const string VollständigerLangerPfad = "http://schemas.microsoft.com/mapi/proptag/0x370D001F";

		/// <summary>Attachment Long Path Name. PT_UNICODE.</summary>
		public const string VollständigerLangerPfadUnicode = "http://schemas.microsoft.com/mapi/proptag/0x370D001F";

		/// <summary>Attachment Long Path Name. PT_STRING8.</summary>
		public const string VollständigerLangerPfadNonUnicode = "http://schemas.microsoft.com/mapi/proptag/0x370D001E";

		/// <summary>Attachment Path Name. PT_UNICODE.</summary>
		public const string VollständigerPfad = "http://schemas.microsoft.com/mapi/proptag/0x3708001F";

		/// <summary>Attachment Path Name. PT_UNICODE.</summary>
		public const string VollständigerPfadUnicode = "http://schemas.microsoft.com/mapi/proptag/0x3708001F";

		/// <summary>Attachment Path Name. PT_STRING8.</summary>
		public const string VollständigerPfadNonUnicode = "http://schemas.microsoft.com/mapi/proptag/0x3708001E";

		/// <summary>Attachment Rendering. PT_BINARY.</summary>
		public const string RenderInfo = "http://schemas.microsoft.com/mapi/proptag/0x37090102";

		/// <summary>Attachment size. PT_LONG.</summary>
		public const string PR_ATTACH_SIZE = "http://schemas.microsoft.com/mapi/proptag/0x0E200003";

		/// <summary>Attachment ASN.1 Object Identifier. PT_BINARY.</summary>
		public const string ASNObjectIdentifier = "http://schemas.microsoft.com/mapi/proptag/0x370A0102";

		/// <summary>TNEF Attachment Name. PT_UNICODE.</summary>
		public const string TNEFAttachmentName = "http://schemas.microsoft.com/mapi/proptag/0x370C001F";

		/// <summary>TNEF Attachment Name. PT_UNICODE.</summary>
		public const string TNEFAttachmentNameUnicode = "http://schemas.microsoft.com/mapi/proptag/0x370C001F";

		/// <summary>TNEF Attachment Name. PT_STRING8.</summary>
		public const string TNEFAttachmentNameNonUnicode = "http://schemas.microsoft.com/mapi/proptag/0x370C001E";

		/// <summary>Attachment Rendering Position. PT_LONG.</summary>
		public const string RenderingOffset = "http://schemas.microsoft.com/mapi/proptag/0x370B0003";

		/// <summary>
		/// Private, so the class serves only as a holder for constants and cannot be instantiated.
		/// </summary>
		private OlAttachmentPropTags()
		{
		}
	}
}

/*
 * Holds one mail attachment's file name, MIME type and placement. Each Location assignment also
 * increments one of two static counters shared by all instances.
 */
using Fenvito.Globalization;

namespace WindowsControlLibrary.Smtp
{
	/// <summary>
	/// Summary description for MailAttachment.
	/// </summary>
	public class MailAttachment
	{
		#region Members

		/// <summary>
		/// Counted on every Location assignment and never decremented here, so reassigning an
		/// attachment counts it again.
		/// </summary>
		internal static int inlineCount;
		internal static int attachCount;
		internal AttachmentLocation location;
		

		public string FileName;
		public string ContentType;
		#endregion
	
		#region Constructors and Destructors

		/// <summary>
		/// Leaves location at its default and changes neither counter.
		/// </summary>
		public MailAttachment()
		{
		}
		
		public MailAttachment(string fileName, string contentType, AttachmentLocation location)
		{
			this.FileName = fileName;
			this.ContentType = contentType;
			this.Location = location;
		}
		
		public MailAttachment(string filename)
			: this(filename, "application/octet-stream", AttachmentLocation.Attachment)
		{
		}


        #region Properties

		public AttachmentLocation Location
		{
			get
			{
				return location;
			}
			set
			{
				// Any value other than Attachment or Inline throws before the field changes.
				if (value == AttachmentLocation.Attachment)
					attachCount++;
				else if (value == AttachmentLocation.Inline)
					inlineCount++;
				else
					throw new System.Exception(Sprachtools.Translate("Invalid location."));
                
				location = value;
			}
		}

		#endregion

		#endregion

		/// <summary>
		/// Returns the filename.
		/// </summary>
		public override string ToString()
		{
			return FileName;
		}

	}
}

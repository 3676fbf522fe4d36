/*
 * Enum with explicit int values: Attachment is 0 and Inline is 1.
 */
namespace WindowsControlLibrary.Smtp
{
	public enum AttachmentLocation:int
	{
		Attachment = 0,
		Inline = 1,
	}
}

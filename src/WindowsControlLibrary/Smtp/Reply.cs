/*
 * Mutable struct pairing an integer Code with its Text; its default value has Code 0 and Text
 * null.
 */
namespace WindowsControlLibrary.Smtp
{
	public struct Reply
	{
		public int Code;
		public string Text;
	}
}

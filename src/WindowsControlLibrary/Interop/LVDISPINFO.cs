/*
 * Native list-view display-info record: a notification header followed by an item.
 */
using System.Security.Permissions;

namespace WindowsControlLibrary.Interop
{
	public struct LVDISPINFO 
	{
		public NMHDR hdr;
		public LVITEM item;
	}
}

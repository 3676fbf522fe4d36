using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace WindowsControlLibrary.Interop
{
	/// <summary>
	/// Sequential layout with default packing and automatic charset, matching the native find-info
	/// record.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
	public struct LVFINDINFO 
	{
		public int flags;
		public string psz;
		public IntPtr lParam;
		public int ptX;
		public int ptY;
		public int vkDirection;
	}

}

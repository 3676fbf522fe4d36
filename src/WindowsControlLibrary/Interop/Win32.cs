using System;
using System.Runtime.InteropServices;

namespace WindowsControlLibrary.Interop
{
	/// <summary>
	/// user32 functions the forms and lists ask: the state of a key (e.g. 17 = Ctrl), the
	/// position of a scroll bar (0 = horizontal, 1 = vertical).
	/// </summary>
	public class Win32
	{
		[DllImport("user32.dll")]
		public static extern short GetKeyState(int nVirtKey);

		[DllImport("user32.dll")]
		public static extern int GetScrollPos(IntPtr hWnd, int nBar);
	}

	/// <summary>
	/// Notification header of a WM_NOTIFY message.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct NMHDR
	{
		public IntPtr hwndFrom;
		public int idFrom;
		public int code;
	}

	/// <summary>
	/// Notification of a list view header: the column concerned.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct NMHEADER
	{
		public NMHDR hdr;
		public int iItem;
		public int iButton;
		public IntPtr pitem;
	}

	/// <summary>
	/// A column of a list view header.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct HDITEM
	{
		public int mask;
		public int cxy;
		public IntPtr pszText;
		public IntPtr hbm;
		public int cchTextMax;
		public int fmt;
		public IntPtr lParam;
		public int iImage;
		public int iOrder;
	}
}

using System;
using System.Runtime.InteropServices;

namespace WindowsControlLibrary.Interop
{
	/// <summary>
	/// An item of a native list view, as the LVM_ messages and LVN_ notifications carry it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct LVITEM
	{
		public int mask;
		public int iItem;
		public int iSubItem;
		public int state;
		public int stateMask;
		public IntPtr pszText;
		public int cchTextMax;
		public int iImage;
		public IntPtr lParam;
		public int iIndent;
	}

	/// <summary>
	/// Notification of a changed list view item (LVN_ITEMCHANGED).
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct NMLISTVIEW
	{
		public NMHDR hdr;
		public int iItem;
		public int iSubItem;
		public uint uNewState;
		public uint uOldState;
		public int uChanged;
		public int ptActionX;
		public int ptActionY;
		public IntPtr lParam;
	}

	/// <summary>
	/// The rows a virtual list view is about to show (LVN_ODCACHEHINT).
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct NMLVCACHEHINT
	{
		public NMHDR hdr;
		public int iFrom;
		public int iTo;
	}

	/// <summary>
	/// List view messages.
	/// </summary>
	public static class LVM
	{
		public const int FIRST = 0x1000;
		public const int GETITEMA = FIRST + 5;
		public const int SETITEMA = FIRST + 6;
		public const int FINDITEMA = FIRST + 13;
		public const int GETITEMRECT = FIRST + 14;
		public const int SETITEMSTATE = FIRST + 43;
		public const int SETITEMTEXTA = FIRST + 46;
		public const int GETITEMW = FIRST + 75;
		public const int SETITEMW = FIRST + 76;
		public const int FINDITEMW = FIRST + 83;
		public const int SETITEMTEXTW = FIRST + 116;
	}

	/// <summary>
	/// List view messages of the virtual list view.
	/// </summary>
	public static class LVM2
	{
		public const int SETITEMSTATE = LVM.FIRST + 43;
		public const int SETITEMCOUNT = LVM.FIRST + 47;
	}

	/// <summary>
	/// List view messages of the visible range.
	/// </summary>
	public static class LVMCodes
	{
		public const int ENSUREVISIBLE = LVM.FIRST + 19;
		public const int GETCOUNTPERPAGE = LVM.FIRST + 40;
	}

	/// <summary>
	/// List view notifications.
	/// </summary>
	public static class LVN
	{
		public const int FIRST = -100;
		public const int ITEMCHANGED = FIRST - 1;
		public const int CACHEHINT = FIRST - 13;
		public const int ITEMACTIVATE = FIRST - 14;
		public const int GETDISPINFOA = FIRST - 50;
		public const int SETDISPINFOA = FIRST - 51;
		public const int GETDISPINFOW = FIRST - 77;
		public const int SETDISPINFOW = FIRST - 78;
	}

	/// <summary>
	/// Which rectangle LVM_GETITEMRECT gives.
	/// </summary>
	public enum LVIR
	{
		BOUNDS = 0,
		ICON = 1,
		LABEL = 2,
		SELECTBOUNDS = 3
	}

	/// <summary>
	/// List view window styles.
	/// </summary>
	public enum VirtualListViewStyles
	{
		LVS_OWNERDATA = 0x1000
	}

	/// <summary>
	/// Window messages.
	/// </summary>
	public static class WM
	{
		public const int NOTIFY = 0x004E;
		public const int REFLECT = 0x2000;
	}

	/// <summary>
	/// How the added items of a virtual list view changed (see ListViewItemCollection2): cleared,
	/// one added, one removed by index (delete) or by item (remove).
	/// </summary>
	public enum LVItemCollCodes
	{
		clear = 0,
		add = 1,
		delete = -1,
		remove = -2
	}

	/// <summary>
	/// user32 SendMessage with integer arguments.
	/// </summary>
	public static class WindowsFunction
	{
		[DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
	}
}

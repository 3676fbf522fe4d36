using System;
using System.Runtime.InteropServices;

namespace WindowsControlLibrary.APIs
{
	/// <summary>
	/// Diese Klasse enthält die Dll-Exports von user32.
	/// </summary>
	public class APIsUser32
	{
		[DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref APIsStructs.LVHITTESTINFO lParam);

		[DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

		[DllImport("user32.dll")]
		public static extern bool ShowScrollBar(IntPtr hWnd, int wBar, bool bShow);
	}

	/// <summary>
	/// Die Konstanten der Dll-Exports.
	/// </summary>
	public class APIsConstants
	{
		public const int LVM_FIRST = 0x1000;
		public const int LVM_SUBITEMHITTEST = LVM_FIRST + 57;
	}
}

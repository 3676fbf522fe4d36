using System.Drawing;
using System.Runtime.InteropServices;

namespace WindowsControlLibrary.APIs
{
	/// <summary>
	/// Die Strukturen der Dll-Exports (Windows API).
	/// </summary>
	public class APIsStructs
	{
		[StructLayout(LayoutKind.Sequential)]
		public struct POINTAPI
		{
			public int x;
			public int y;

			public POINTAPI(Point p)
			{
				x = p.X;
				y = p.Y;
			}
		}

		/// <summary>
		/// Hit test of a list view: the point in, the item and sub item under it out.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct LVHITTESTINFO
		{
			public POINTAPI pt;
			public int flags;
			public int iItem;
			public int iSubItem;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct DLLVERSIONINFO
		{
			public int cbSize;
			public int dwMajorVersion;
			public int dwMinorVersion;
			public int dwBuildNumber;
			public int dwPlatformID;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct DLLVERSIONINFO2
		{
			public DLLVERSIONINFO info1;
			public int dwFlags;
			public long ullVersion;
		}
	}
}

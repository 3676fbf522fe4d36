/*
 * Gets the 16×16 icon the shell shows for a file extension. SHGetFileInfo is asked about a made-up
 * file name, and the result is copied into a managed Icon before the native handle is freed. A
 * failed lookup or a missing shell DLL yields a blank icon instead. Callers share the single
 * Instance.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace WindowsControlLibrary.SpecialControls.Dokumentenverwaltung
{
    /// <summary>
    /// Reads the small icon that the shell shows for a file type (SHGetFileInfo by extension). Where
    /// the shell gives none, as under Mono, the icon is a blank placeholder.
    /// </summary>
    internal sealed class IconReader
    {
        public static readonly IconReader Instance = new IconReader();

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        private const uint SHGFI_ICON = 0x100, SHGFI_SMALLICON = 0x1, SHGFI_USEFILEATTRIBUTES = 0x10, FILE_ATTRIBUTE_NORMAL = 0x80;

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        [DllImport("user32.dll")]
        private static extern int DestroyIcon(IntPtr hIcon);

        public Icon GetSmallFileTypeIcon(string extension)
        {
            try
            {
                var info = new SHFILEINFO();
                // With SHGFI_USEFILEATTRIBUTES the shell judges only the name and
                // FILE_ATTRIBUTE_NORMAL, so no file has to exist; ".pdf" is asked about as
                // "x.pdf", while "pdf" without a dot gives "xpdf", a name with no extension.
                if (SHGetFileInfo("x" + extension, FILE_ATTRIBUTE_NORMAL, ref info, (uint)Marshal.SizeOf(info), SHGFI_ICON | SHGFI_SMALLICON | SHGFI_USEFILEATTRIBUTES) != IntPtr.Zero && info.hIcon != IntPtr.Zero)
                {
                    // FromHandle does not take ownership of the shell's handle, so the icon is
                    // cloned first and the handle is then released with DestroyIcon.
                    Icon icon = (Icon)Icon.FromHandle(info.hIcon).Clone();
                    DestroyIcon(info.hIcon);
                    return icon;
                }
            }
            catch (DllNotFoundException)
            {
            }
            catch (EntryPointNotFoundException)
            {
            }
            // This fallback is reached when no icon came back or a DLL or entry point was missing:
            // an empty 16×16 bitmap is turned into an icon.
            using (var blank = new Bitmap(16, 16))
                return Icon.FromHandle(blank.GetHicon());
        }
    }
}

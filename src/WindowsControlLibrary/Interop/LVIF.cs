/*
 * Bit values for the Win32 list-view item mask, combined with |; for example, TEXT | IMAGE gives
 * 0x0003. LVIF_NULL is a zero value marked as custom.
 */
using System;

namespace WindowsControlLibrary.Interop
{
    public static class LVIF
    {
        public const int LVIF_NULL = 0x0000;  // custom
        public const int TEXT = 0x0001;
        public const int IMAGE = 0x0002;
        public const int PARAM = 0x0004;
        public const int STATE = 0x0008;
        public const int INDENT = 0x0010;
        public const int NORECOMPUTE = 0x0800;
        public const int GROUPID = 0x0100;
        public const int COLUMNS = 0x0200;
        public const int DI_SETITEM = 0x1000;
    }
}

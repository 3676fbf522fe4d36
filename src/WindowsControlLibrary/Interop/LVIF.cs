using System;

namespace WindowsControlLibrary.Interop
{
    [Flags]
    public enum LVIF
    {
        /// <summary>
        /// Value 0 is a custom entry meaning no mask bits.
        /// </summary>
        LVIF_NULL = 0x0000,  // custom
        TEXT = 0x0001,
        IMAGE = 0x0002,
        PARAM = 0x0004,
        STATE = 0x0008,
        INDENT = 0x0010,
        NORECOMPUTE = 0x0800,
        GROUPID = 0x0100,
        COLUMNS = 0x0200,
        DI_SETITEM = 0x1000,
    }
}

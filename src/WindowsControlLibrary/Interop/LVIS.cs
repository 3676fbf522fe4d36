using System;

namespace WindowsControlLibrary.Interop
{
    [Flags]
    public enum LVIS
    {
        /// <summary>
        /// Value 0 is a custom entry; the mask values cover bit groups, not single flags.
        /// </summary>
        LVIS_NULL = 0x0000,     // custom
        FOCUSED = 0x0001,
        SELECTED = 0x0002,
        CUT = 0x0004,
        DROPHILITED = 0x0008,
        GLOW = 0x0010,
        ACTIVATING = 0x0020,
        OVERLAYMASK = 0x0F00,
        STATEIMAGEMASK = 0xF000
    }
}

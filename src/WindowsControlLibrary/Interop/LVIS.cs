/*
 * List-view item state bits. OVERLAYMASK 0x0F00 covers bits 8 to 11 and STATEIMAGEMASK 0xF000
 * covers bits 12 to 15, so each mask selects a four-bit field.
 */
using System;

namespace WindowsControlLibrary.Interop
{
    public static class LVIS
    {
        public const int LVIS_NULL = 0x0000;     // custom
        public const int FOCUSED = 0x0001;
        public const int SELECTED = 0x0002;
        public const int CUT = 0x0004;
        public const int DROPHILITED = 0x0008;
        public const int GLOW = 0x0010;
        public const int ACTIVATING = 0x0020;
        public const int OVERLAYMASK = 0x0F00;
        public const int STATEIMAGEMASK = 0xF000;
    }
}

/*
 * Flag bits combined with |; the values skip bits, for example Future is 64 and ReadOnly is 65536.
 */
using System;

namespace WindowsControlLibrary.Globalization
{
    [Flags]
    public enum FlagX
    {
        None = 0,
        User = 1,
        Developer = 2,
        Future = 64,
        Past2 = 256,
        Future2 = 512,
        ReadOnly = 65536,
        ProtectFormat = 131072,
        Special = 262144,
        Ignore = 524288
    };
}

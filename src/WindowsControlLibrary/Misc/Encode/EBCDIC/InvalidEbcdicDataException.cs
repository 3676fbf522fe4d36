/*
 * Exception raised with a reason message when EBCDIC data is invalid.
 */
using System;

namespace WindowsControlLibrary.Misc.Encode.EBCDIC;


internal class InvalidEbcdicDataException : Exception
{
    internal InvalidEbcdicDataException(string reason)
        : base(reason)
    {
    }
}

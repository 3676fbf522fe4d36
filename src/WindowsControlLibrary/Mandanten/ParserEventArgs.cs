/*
 * Event data that carries a single integer value.
 */
using System;

namespace WindowsControlLibrary.Mandanten;


public class ParserEventArgs : EventArgs
{
    public readonly int Wert;

    public ParserEventArgs(int wert)
    {
        this.Wert = wert;
    }
}

/*
 * Event data that carries one line of text for a tab-structure change.
 */
using System;

namespace WindowsControlLibrary.Mandanten;


public class TabStructChangedEventArgs : EventArgs
{
    public readonly string Line;

    public TabStructChangedEventArgs(string line)
    {
        this.Line = line;
    }
}

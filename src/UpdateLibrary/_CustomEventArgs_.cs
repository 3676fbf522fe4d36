/*
 * Event argument classes, each carrying one read-only value: an integer for Parsing events, or a
 * text line.
 */
using System;

namespace UpdateLibrary
{
	public class ParserEventArgs : System.EventArgs 
	{
		public readonly int Wert;  
		public ParserEventArgs(int wert)
		{
			this.Wert = wert;
		}
	}

	public class TabStructChangedEventArgs : System.EventArgs 
	{
		public readonly string Line;  
		public TabStructChangedEventArgs(string line)
		{
			this.Line = line;
		}
	}
}

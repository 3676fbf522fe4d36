/*
 * Carries the row, column and new bool value of a changed cell to event handlers; the constructor
 * takes row before column, and all three values stay settable after construction.
 */
using System;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Ereignisdaten für die Änderung eines Bool-Wertes in einer Zelle
	/// </summary>
	public class BoolValueChangedEventArgs : EventArgs
	{
		private int _column;
		private int _row;
		private bool _value;

		public BoolValueChangedEventArgs(int row, int col, bool val)
		{
			_row = row;
			_column = col;
			_value = val;
		}

		public int Column
		{
			get { return _column; }
			set { _column = value; }
		}

		public int Row
		{
			get { return _row; }
			set { _row = value; }
		}

		public bool BoolValue
		{
			get { return _value; }
			set { _value = value; }
		}
	}
}

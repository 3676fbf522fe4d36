using System;

namespace WindowsControlLibrary.Misc
{
	public static class ObjectExtensions
	{
		/// <summary>
		/// True when the value equals one of the given values, e.g. c.IsIn('.', '-').
		/// </summary>
		public static bool IsIn<T>(this T Value, params T[] Values)
		{
			return Array.IndexOf(Values, Value) != -1;
		}
	}
}

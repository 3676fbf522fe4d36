/*
 * Static logging entry points: exception overloads pass E.ToString(), and every overload ends in
 * Log(string, bool), with the debug-warning flag defaulting to false.
 */
using System;

namespace WindowsControlLibrary.Misc
{
	/// <summary>
	/// Summary description for Logger.
	/// </summary>
	public sealed class Logger
	{
		private Logger()
		{
		}
		 
		public static void Log(Exception E)
		{
			Log (E, false);
		}

		public static void Log(string S)
		{
			Log (S, false);
		}

        public static void Log(Exception E, bool WarnungInDebugMode)
		{
			Log(E.ToString(), WarnungInDebugMode);
		}

        public static void Log(string S, bool WarnungInDebugMode)
		{
			
		}
	}
}

using System;
using System.Diagnostics;

namespace DatabaseLibrary.Misc
{
	/// <summary>Marks a field or property that is not part of the record's serialised form.</summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class FenvitoNonSerialisableAttribute : Attribute
	{
	}

	public delegate string TranslateDelegate(string key);

	public delegate string TranslateParamDelegate(string key, params object[] args);

	public delegate string TranslateVarDelegate(string key);

	/// <summary>The program's translation functions, set at start, for the library's own texts.</summary>
	public static class Sprachtools2
	{
		public static TranslateDelegate translateDelegate;
		public static TranslateParamDelegate translateParamDelegate;
		public static TranslateVarDelegate translateVarDelegate;
	}

	/// <summary>The library's log (the trace listeners).</summary>
	public static class Log
	{
		public static void Logger(string text)
		{
			Trace.WriteLine(text, "Fenvito");
		}
	}
}

namespace WindowsControlLibrary
{
	/// <summary>
	/// "Text".Translate() for Sprachtools.Translate("Text"); in the root namespace, so that every
	/// WindowsControlLibrary namespace sees it without a using.
	/// </summary>
	public static class SprachtoolsExtensions
	{
		public static string Translate(this string Key)
		{
			return Globalization.Sprachtools.Translate(Key);
		}

		public static string Translate(this string Key, params object[] Variablen)
		{
			return Globalization.Sprachtools.Translate(Key, Variablen);
		}
	}
}

namespace WindowsControlLibrary.Globalization
{
	/// <summary>
	/// "Text".Translate() for Sprachtools.Translate("Text").
	/// </summary>
	public static class SprachtoolsExtensions
	{
		public static string Translate(this string Key)
		{
			return Sprachtools.Translate(Key);
		}
	}
}

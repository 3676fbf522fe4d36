namespace WindowsControlLibrary.Misc
{
	public static class StringExtensions
	{
		/// <summary>
		/// True for null, "" and text of blanks only.
		/// </summary>
		public static bool IsEmptyOrWhitespace(this string Text)
		{
			return string.IsNullOrWhiteSpace(Text);
		}
	}
}

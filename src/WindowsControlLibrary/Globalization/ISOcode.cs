namespace WindowsControlLibrary.Globalization
{
	/// <summary>
	/// A language code after ISO 639-2/B ("ger", "eng", …), the key of the texts of a ZJson.
	/// GER is the one shared instance for German; Invalid stands for a language not yet known.
	/// </summary>
	public class ISOcode
	{
		public static readonly ISOcode GER = new ISOcode("ger");
		public static readonly ISOcode Invalid = new ISOcode("");

		private readonly string code;

		public ISOcode(string Code)
		{
			code = Code ?? "";
		}

		public override string ToString()
		{
			return code;
		}
	}
}

namespace WindowsControlLibrary.SpecialControls
{
	/// <summary>
	/// How a MehrsprachenText keeps its texts: as RTF per language, as plain text, or as JSON (one
	/// text per language code in one value).
	/// </summary>
	public enum eMehrsprachenTextModus
	{
		Rtf,
		Text,
		Json
	}
}

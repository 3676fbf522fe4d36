namespace WindowsControlLibrary.Misc
{
	/// <summary>
	/// The colours of a profile's colour set (table farbtabelle, stored by name). The grid colours
	/// are the active/passive (A/P) dark/light (D/H) row colours of the first and second list.
	/// </summary>
	public enum eFenvitoColors
	{
		Scrollfarbe,
		GridColor_AD1,
		GridColor_AH1,
		GridColor_PD1,
		GridColor_PH1,
		GridColor_AD2,
		GridColor_AH2,
		GridColor_PD2,
		GridColor_PH2,
		FenvitoBackColor,
		DefaultBackText,
		DefaultBackColor,
		DefaultFontColor,
		ProtectedFontColor,
		TextBackgroundColor,
		ProtectedBackColor
	}
}

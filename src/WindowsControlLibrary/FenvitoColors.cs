namespace WindowsControlLibrary
{
	/// <summary>
	/// The colour table under the flat name the older controls use.
	/// </summary>
	public class FenvitoColors : Misc.FenvitoColors
	{
	}
}

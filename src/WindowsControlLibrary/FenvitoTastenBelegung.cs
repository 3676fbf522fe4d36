namespace WindowsControlLibrary
{
	/// <summary>
	/// The key assignment under the flat name the older forms use.
	/// </summary>
	public class FenvitoTastenBelegung : Misc.FenvitoTastenBelegung
	{
	}
}

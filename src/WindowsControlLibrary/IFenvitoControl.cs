namespace WindowsControlLibrary
{
	/// <summary>
	/// Marks the Fenvito input controls. It has no members: several controls that carry it define
	/// no common member beyond the other control interfaces.
	/// </summary>
	public interface IFenvitoControl
	{
	}
}

namespace WindowsControlLibrary
{
	/// <summary>
	/// The splitter under the flat name the older forms use.
	/// </summary>
	public class FenvitoSplitter : BaseControls.FenvitoSplitter
	{
	}
}

namespace WindowsControlLibrary
{
	/// <summary>
	/// The tool bar under the flat name the older forms use.
	/// </summary>
	public class FenvitoToolBar : BaseControls.FenvitoToolBar
	{
	}
}

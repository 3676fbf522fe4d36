namespace WindowsControlLibrary.SpecialControls
{
	/// <summary>
	/// The virtual list view under the name the newer controls use.
	/// </summary>
	public class FenvitoVirtualListView : WindowsControlLibrary.FenvitoVirtualListView
	{
	}
}

namespace WindowsControlLibrary.BaseControls.ListViewControl
{
	/// <summary>
	/// The list view under the name the newer forms use; fields typed with the flat name take it too.
	/// </summary>
	public class FenvitoListView : WindowsControlLibrary.FenvitoListView
	{
	}
}

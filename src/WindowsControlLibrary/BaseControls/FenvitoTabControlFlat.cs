namespace WindowsControlLibrary.BaseControls
{
	/// <summary>
	/// The tab control under the name the newer forms use; fields typed with the flat name take it too.
	/// </summary>
	public class FenvitoTabControl : WindowsControlLibrary.FenvitoTabControl
	{
	}
}

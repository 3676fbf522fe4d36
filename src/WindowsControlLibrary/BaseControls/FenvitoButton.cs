namespace WindowsControlLibrary.BaseControls
{
	/// <summary>
	/// The button under the name the newer forms use; fields typed with the flat name take it too.
	/// </summary>
	public class FenvitoButton : WindowsControlLibrary.FenvitoButton
	{
	}
}

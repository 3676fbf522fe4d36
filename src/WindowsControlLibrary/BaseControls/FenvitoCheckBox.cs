namespace WindowsControlLibrary.BaseControls
{
	/// <summary>
	/// The check box under the name the newer forms use; fields typed with the flat name take it too.
	/// </summary>
	public class FenvitoCheckBox : WindowsControlLibrary.FenvitoCheckBox
	{
	}
}

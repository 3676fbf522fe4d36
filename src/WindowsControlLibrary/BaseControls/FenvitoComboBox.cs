namespace WindowsControlLibrary.BaseControls
{
	/// <summary>
	/// The combo box under the name the newer forms use; fields typed with the flat name take it too.
	/// </summary>
	public class FenvitoComboBox : WindowsControlLibrary.FenvitoComboBox
	{
	}
}

namespace WindowsControlLibrary.BaseControls
{
	/// <summary>
	/// The label under the name the newer forms use; fields typed with the flat name take it too.
	/// </summary>
	public class FenvitoLabel : WindowsControlLibrary.FenvitoLabel
	{
	}
}

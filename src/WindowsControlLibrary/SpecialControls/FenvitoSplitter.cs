namespace WindowsControlLibrary.SpecialControls
{
	/// <summary>
	/// The splitter under the name the document controls use.
	/// </summary>
	public class FenvitoSplitter : BaseControls.FenvitoSplitter
	{
	}
}

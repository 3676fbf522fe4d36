namespace WindowsControlLibrary.BaseControls
{
	/// <summary>
	/// The marker under the name the BaseControls files use.
	/// </summary>
	public interface IFenvitoControl : WindowsControlLibrary.IFenvitoControl
	{
	}
}

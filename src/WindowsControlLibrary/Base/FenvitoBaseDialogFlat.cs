namespace WindowsControlLibrary.Base
{
	/// <summary>
	/// The dialog base under the name the newer dialogs use.
	/// </summary>
	public class FenvitoBaseDialog : WindowsControlLibrary.FenvitoBaseDialog
	{
	}
}

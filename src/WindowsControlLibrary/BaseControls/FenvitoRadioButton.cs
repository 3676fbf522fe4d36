namespace WindowsControlLibrary.BaseControls
{
	/// <summary>
	/// The radio button under the name the newer forms use.
	/// </summary>
	public class FenvitoRadioButton : WindowsControlLibrary.FenvitoRadioButton
	{
	}
}

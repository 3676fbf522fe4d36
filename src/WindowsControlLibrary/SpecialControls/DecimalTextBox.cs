namespace WindowsControlLibrary.SpecialControls
{
	/// <summary>
	/// The decimal text box under the name the newer forms use.
	/// </summary>
	public class DecimalTextBox : WindowsControlLibrary.DecimalTextBox
	{
	}
}

namespace WindowsControlLibrary
{
	/// <summary>
	/// The integer text box under the flat name the older forms use.
	/// </summary>
	public class IntegerTextBox : SpecialControls.IntegerTextBox
	{
	}
}

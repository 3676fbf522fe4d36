namespace WindowsControlLibrary.Base
{
	/// <summary>
	/// The user control base under the name the newer controls use.
	/// </summary>
	public class FenvitoUserControl : WindowsControlLibrary.FenvitoUserControl
	{
	}
}

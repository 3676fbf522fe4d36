namespace Fenvito.Globalization
{
	/// <summary>
	/// The translation tools under the name the older modules use; every member is the one of
	/// WindowsControlLibrary.Globalization.Sprachtools.
	/// </summary>
	public class Sprachtools : WindowsControlLibrary.Globalization.Sprachtools
	{
	}
}

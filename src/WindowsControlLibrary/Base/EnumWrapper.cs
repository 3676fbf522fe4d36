namespace WindowsControlLibrary.Base
{
	/// <summary>
	/// The enumeration base under the name the newer classes use.
	/// </summary>
	public class EnumWrapper : WindowsControlLibrary.EnumWrapper
	{
		protected EnumWrapper(int ID, string Bez) : base(ID, Bez)
		{
		}

		protected EnumWrapper(int ID, string Bez, bool autoAdd) : base(ID, Bez, autoAdd)
		{
		}
	}
}

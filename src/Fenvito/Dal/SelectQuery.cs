namespace Fenvito.Dal
{
	/// <summary>
	/// The query builder as the Fenvito classes name it; it is the one of WindowsControlLibrary.Dal.
	/// </summary>
	public class SelectQuery : WindowsControlLibrary.Dal.SelectQuery
	{
	}
}

namespace WindowsControlLibrary.Interfaces
{
	/// <summary>
	/// The calculation matrix a calculator fills; the calculation module implements it. No member
	/// is called through it here.
	/// </summary>
	public interface IKalkulationMatrix
	{
	}

	/// <summary>
	/// An organisational unit chosen by an IOrganisationseinheitPicker; the personnel module
	/// implements it. No member is called through it here.
	/// </summary>
	public interface IOrganisationseinheitInterface
	{
	}
}

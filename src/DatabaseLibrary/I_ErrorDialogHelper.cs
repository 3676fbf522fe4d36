using System;

namespace DatabaseLibrary
{
	/// <summary>
	/// Creates the dialog that DB_Connection shows for an SQL error (set through the static
	/// DB_Connection.ErrorDialogHelper).
	/// </summary>
	public interface I_ErrorDialogHelper
	{
		System.Windows.Forms.Form CreateErrorDialog(Exception e, string sqlStatement);
	}

	/// <summary>A row of a table that is known by its ID.</summary>
	public interface IDatabaseRow
	{
		int ID { get; }
	}
}

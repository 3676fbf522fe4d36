namespace DatabaseLibrary
{
	/// <summary>
	/// The database system behind a connection. The callers name MySQL in several spellings; they
	/// are one value, the MySQL/MariaDB server reached through ODBC.
	/// </summary>
	public enum DB_TYPE
	{
		MySQL = 1,
		MYSQL = MySQL,
		mysql = MySQL,
		MySql_ODBC = MySQL,
		POSTGRES = 2
	}

	/// <summary>The kind of a database error (FenvitoException.dbException); 0 is a denied access.</summary>
	public enum DB_EXCEPTIONS
	{
		E_ACCESS_DENIED = 0,
		ACCESS_DENIED = E_ACCESS_DENIED,
		PermissionDenied = E_ACCESS_DENIED,
		ELEMENT_NOT_FOUND = 1,
		NoSuchGrant = ELEMENT_NOT_FOUND,
		/// <summary>Any other error.</summary>
		UNKNOWN = 2
	}
}

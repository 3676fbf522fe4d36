using System;

namespace DatabaseLibrary
{
	/// <summary>
	/// An error of the data access library. DB_Connection throws it (or one of the typed
	/// exceptions in DatabaseLibrary.Base) for an SQL error, with the server's error number and the
	/// statement.
	/// </summary>
	public class FenvitoException : Exception
	{
		private readonly DB_EXCEPTIONS kind = DB_EXCEPTIONS.UNKNOWN;

		public FenvitoException()
		{
		}

		public FenvitoException(string message)
			: base(message)
		{
		}

		public FenvitoException(string message, Exception inner)
			: base(message, inner)
		{
		}

		public FenvitoException(string message, Exception inner, DB_EXCEPTIONS dbException, int nativeError, string sql)
			: base(message, inner)
		{
			this.kind = dbException;
			NativeError = nativeError;
			Sql = sql;
		}

		public DB_EXCEPTIONS dbException
		{
			get { return this.kind; }
		}

		/// <summary>The server's error number (0 when the error didn't come from the server).</summary>
		public int NativeError { get; private set; }

		/// <summary>The statement that failed.</summary>
		public string Sql { get; private set; }
	}
}

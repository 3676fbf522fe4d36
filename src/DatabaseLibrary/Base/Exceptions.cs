using System;

namespace DatabaseLibrary.Base
{
	/// <summary>An operation that the record's state doesn't allow.</summary>
	public class FenvitoIllegalOperationException : Exception
	{
		public FenvitoIllegalOperationException()
		{
		}

		public FenvitoIllegalOperationException(string message)
			: base(message)
		{
		}
	}

	/// <summary>A foreign key stops the statement (a row is still used, or a referenced row is missing).</summary>
	public class FenvitoConstraintException : FenvitoException
	{
		public FenvitoConstraintException(string message, Exception inner)
			: base(message, inner)
		{
		}

		internal FenvitoConstraintException(string message, Exception inner, int nativeError, string sql)
			: base(message, inner, DB_EXCEPTIONS.UNKNOWN, nativeError, sql)
		{
		}
	}

	/// <summary>A unique key already holds the value.</summary>
	public class FenvitoDuplicateEntryException : FenvitoConstraintException
	{
		public FenvitoDuplicateEntryException(string message, Exception inner)
			: base(message, inner)
		{
		}

		internal FenvitoDuplicateEntryException(string message, Exception inner, int nativeError, string sql)
			: base(message, inner, nativeError, sql)
		{
		}
	}

	/// <summary>A lock wait ran out of time, or the server broke a deadlock.</summary>
	public class FenvitoTimeoutException : FenvitoException
	{
		internal FenvitoTimeoutException(string message, Exception inner, int nativeError, string sql)
			: base(message, inner, DB_EXCEPTIONS.UNKNOWN, nativeError, sql)
		{
		}
	}

	/// <summary>The record isn't in the database.</summary>
	public class FenvitoRecordNotFoundException : FenvitoException
	{
		public FenvitoRecordNotFoundException()
		{
		}

		public FenvitoRecordNotFoundException(string message)
			: base(message)
		{
		}
	}
}

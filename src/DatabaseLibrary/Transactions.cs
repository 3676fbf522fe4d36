using System;
using System.Data;

namespace DatabaseLibrary
{
	/// <summary>A savepoint inside a transaction (DB_Connection.SetSavepoint).</summary>
	public class Savepoint
	{
		internal Savepoint(string name, int level)
		{
			Name = name;
			Level = level;
		}

		internal string Name { get; private set; }

		/// <summary>The transaction level at which it was set.</summary>
		internal int Level { get; private set; }
	}

	/// <summary>One level of a DB_Connection transaction; Commit and Rollback end that level.</summary>
	internal sealed class ConnectionTransaction : IDbTransaction
	{
		private readonly DB_Connection conn;
		private bool done;

		internal ConnectionTransaction(DB_Connection conn)
		{
			this.conn = conn;
		}

		public IDbConnection Connection
		{
			get { return null; }
		}

		public IsolationLevel IsolationLevel
		{
			get { return IsolationLevel.RepeatableRead; }
		}

		public void Commit()
		{
			if (!this.done)
			{
				this.done = true;
				this.conn.Commit();
			}
		}

		public void Rollback()
		{
			if (!this.done)
			{
				this.done = true;
				this.conn.Rollback();
			}
		}

		public void Dispose()
		{
		}
	}

	/// <summary>
	/// A transaction that does nothing: stands where code commits or rolls back without having
	/// begun one.
	/// </summary>
	public sealed class DummyTransaction : IDbTransaction
	{
		private static readonly DummyTransaction instance = new DummyTransaction();

		private DummyTransaction()
		{
		}

		public static IDbTransaction Instance
		{
			get { return instance; }
		}

		public IDbConnection Connection
		{
			get { return null; }
		}

		public IsolationLevel IsolationLevel
		{
			get { return IsolationLevel.Unspecified; }
		}

		public void Commit()
		{
		}

		public void Rollback()
		{
		}

		public void Dispose()
		{
		}
	}

	/// <summary>
	/// A transaction level for a using block: Isolate begins it, Dispose commits it unless
	/// Rollback was called.
	/// </summary>
	public sealed class TransactionWrapper : IDisposable
	{
		private readonly DB_Connection conn;
		private bool done;

		private TransactionWrapper(DB_Connection conn)
		{
			this.conn = conn;
			conn.BeginTransaction();
		}

		public static TransactionWrapper Isolate(DB_Connection conn)
		{
			return new TransactionWrapper(conn);
		}

		public void Rollback()
		{
			if (!this.done)
			{
				this.done = true;
				this.conn.Rollback();
			}
		}

		public void Dispose()
		{
			if (!this.done)
			{
				this.done = true;
				this.conn.Commit();
			}
		}
	}
}
